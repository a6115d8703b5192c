using System.Runtime.Serialization;namespace SCM.MiddleWare.Models
{
    /// <summary>
    /// 获取消息基础类
    /// </summary>
    public interface IMessage 
    {
        /// <summary>
        /// 唯Id
        /// </summary>
        string UniqueId { get; set; }
    }
}
