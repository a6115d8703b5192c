namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SQLite
{
    /// <summary>
    /// 收银流水同步到服务端枚举
    /// </summary>
    public enum SyncSaleType
    {
        /// <summary>
        /// 在后台服务上传收银流水
        /// </summary>
        Server = 1,
        /// <summary>
        /// 在客户端上传收银流水
        /// </summary>
        Client = 0
    }

}
