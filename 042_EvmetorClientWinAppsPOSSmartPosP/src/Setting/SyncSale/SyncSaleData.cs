/*
 * Stores the settings for syncing sales: the local and remote IP and port, the sync type and an
 * enabled flag.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.SyncSale
{
    public class SyncSaleData
    {
        /// <summary>
        /// IPs are plain strings and ports are plain ints. The setters store values as given, so
        /// whoever fills this object must check the address format and port range.
        /// </summary>
        private string localServerIp;
        /// <summary>
        /// 本机IP
        /// </summary>
        public string LocalServerIp
        {
            get { return localServerIp; }
            set { localServerIp = value; }

        }
        private int localServerPort;
        /// <summary>
        /// 本机端口
        /// </summary>
        public int LocalServerPort
        {
            get { return localServerPort; }
            set { localServerPort = value; }
        }
        private string remoteServerIp;
        /// <summary>
        /// 远端IP
        /// </summary>
        public string RemoteServerIp
        {
            get { return remoteServerIp; }
            set { remoteServerIp = value; }
        }
        private int remoteServerPort;
        /// <summary>
        /// 远端端口
        /// </summary>
        public int RemoteServerPort
        {
            get { return remoteServerPort; }
            set { remoteServerPort = value; }
        }
        private SyncSaleType _syncSaleType;
        /// <summary>
        /// 同步类型
        /// </summary>
        public SyncSaleType SyncSaleType
        {
            get { return _syncSaleType; }
            set { _syncSaleType = value; }
        }
        /// <summary>
        /// IsEnabled is false until it is set, because the field has no initializer.
        /// </summary>
        private bool isEnabled;
        /// <summary>
        /// 是否启用
        /// </summary>
        public bool IsEnabled
        {
            get { return isEnabled; }
            set { isEnabled = value; }
        }
    }
}
