namespace SCM.MiddleWare.Models
{
    /// <summary>
    /// 返回枚举
    /// </summary>
    public enum EvmeTorCode
    {
        /// <summary>
        /// 处理成功 服务端再处理，客户端不会有异常
        /// </summary>
        Successd =200,
        /// <summary>
        /// 处理失败 服务端再处理，客户端会弹出异常和服务端返回的错误消息
        /// </summary>
        Failed = 503,
        /// <summary>
        /// 系统繁忙
        /// </summary>
        Busying = 500,
        /// <summary>
        /// 未知错误
        /// </summary>
        Fault = -1
    }
}
