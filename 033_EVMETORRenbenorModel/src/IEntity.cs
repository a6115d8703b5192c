namespace EVMETOR.Renbenor.Model 
{
    /// <summary>
    /// 基本数据对象接口
    /// </summary>
     public interface IEntity
    {
        /// <summary>
        /// 关键字
        /// </summary>
        object Key { get; }

    }
}
