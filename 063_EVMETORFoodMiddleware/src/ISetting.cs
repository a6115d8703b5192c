/*
 * Declares one configuration entry as a read-only string key and value.
 */
namespace EVMETOR.Food.Middleware
{
    /// <summary>
    /// 配置项
    /// </summary>
    public interface ISetting
    {
        string Key { get; }

        string Value { get; }
    }
}
