namespace EVMETOR.Mobile.Common
{
    /// <summary>
    /// 提醒信息类型
    /// </summary>
    public enum MsgType
    {
        /// <summary>
        /// 普通信息
        /// </summary>
        Info,
        /// <summary>
        /// 警告信息
        /// </summary>
        Warning,
        /// <summary>
        /// 错误信息
        /// </summary>
        Error
    }
}
