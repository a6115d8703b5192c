/*
 * Requires each implementing entity to expose a read-only Key object.
 */
namespace EVMETOR.ElectronicScale
{
    /// <summary>
    /// 实体类接口
    /// </summary>
    public interface IEntity
    {
        object Key
        {
            get;
        }
    }
}
