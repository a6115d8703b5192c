/*
 * Settings for sales data sync: local and remote server address and port, a sync type and an
 * enable flag, all plain properties.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Setting.SyncSale
{
    /// <summary>
    /// 销售数据同步
    /// </summary>
    public class SyncSaleData
    {
        /// <summary>
        /// Addresses are strings kept as given, with no format check.
        /// </summary>
        private string localServerIp;

        public string LocalServerIp
        {
            get { return localServerIp; }
            set { localServerIp = value; }
        }

        /// <summary>
        /// Ports are int with no range check, so 0 or values above 65535 are stored as given.
        /// </summary>
        private int localServerPort;

        public int LocalServerPort
        {
            get { return localServerPort; }
            set { localServerPort = value; }
        }

        private string remoteServerIp;

        public string RemoteServerIp
        {
            get { return remoteServerIp; }
            set { remoteServerIp = value; }
        }

        private int remoteServerPort;

        public int RemoteServerPort
        {
            get { return remoteServerPort; }
            set { remoteServerPort = value; }
        }

        private SyncSaleType _syncSaleType;

        public SyncSaleType SyncSaleType
        {
            get { return _syncSaleType; }
            set { _syncSaleType = value; }
        }

        /// <summary>
        /// Defaults to false, so a new instance has sync turned off until it is enabled.
        /// </summary>
        private bool isEnabled;

        public bool IsEnabled
        {
            get { return isEnabled; }
            set { isEnabled = value; }
        }
    }
}
