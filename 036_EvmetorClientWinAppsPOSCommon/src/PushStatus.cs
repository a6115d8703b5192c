using System.Net.Sockets;


namespace Evmetor.Client.WinApps.POS.Common
{
    /// <summary>
    /// Unconnect is 0, so an unset or default PushStatus reads as not connected.
    /// </summary>
    public enum PushStatus
    {
        /// <summary>
        ///  未连接
        /// </summary>
        Unconnect = 0,
        /// <summary>
        /// 已连接
        /// </summary>
        Connect = 1,
        /// <summary>
        /// 关闭
        /// </summary>
        Shutdown = 2
    }
}
