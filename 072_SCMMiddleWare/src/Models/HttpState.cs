namespace SCM.MiddleWare.Models
{
    /// <summary>
    /// http 状态码
    /// </summary>
    public enum HttpState
    {
        /// <summary>
        /// 错误
        /// </summary>
        Error = -401,
        /// <summary>
        /// 正确
        /// </summary>
        OK = 200,
        /// <summary>
        /// 询问
        /// </summary>
        Question = -301
    }
}
