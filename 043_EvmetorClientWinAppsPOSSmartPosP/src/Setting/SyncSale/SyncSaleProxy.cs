/*
 * Exposes the sale-sync settings as properties: local address and port, remote server address and
 * port, server or client role, and an on/off flag. LocalIP comes from SysTool. Every other getter
 * reads the system parameter store and every setter writes to it straight away, with nothing
 * cached.
 */
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.SyncSale
{
    public class SyncSaleProxy
    {
        public SyncSaleProxy()
        {
        }

        public string LocalIP
        {
            get
            {
                return SysTool.GetLocalIp();
            }
        }

        public int LocalServerPort
        {
            get
            {
                // The port defaults to 9500 when unset; int.Parse throws if the stored value is
                // not a number.
                string port = SystemParmProxy.GetValue("LocalServerPort", "9500");
                return int.Parse(port);
            }
            set
            {
                SystemParmProxy.SetValue("LocalServerPort", value.ToString());
            }
        }

        public string RemoteServerIp
        {
            get
            {
                return SystemParmProxy.GetValue("LocalRemoteServerIP", "");
            }
            set
            {
                SystemParmProxy.SetValue("LocalRemoteServerIP", value);
            }
        }

        public int RemoteServerPort
        {
            get
            {
                string port = SystemParmProxy.GetValue("LocalRemoteServerPort", "9500");
                // Same default and parsing rule as LocalServerPort.
                return int.Parse(port);
            }
            set
            {
                SystemParmProxy.SetValue("LocalRemoteServerPort", value.ToString());
            }
        }

        public SyncSaleType SyncSaleType
        {
            get
            {
                string result = SystemParmProxy.GetValue("IsLocalServer", "N");
                // Only an exact "Y" means Server; any other value, including the default N, means
                // Client.
                return result.Equals(Y_N.Y.ToString()) ? SyncSaleType.Server : SyncSaleType.Client;
            }
            set
            {
                // Writes Y only when value is the enum member with numeric value 0. Because the
                // getter maps Y to Server, a set followed by a get returns the same role only if
                // Server is that zero member.
                SystemParmProxy.SetValue("IsLocalServer", value == 0 ? Y_N.Y.ToString() : Y_N.N.ToString());
            }
        }

        public bool IsEnabled
        {
            get
            {
                // Stored as Y or N; anything other than an exact Y reads as disabled.
                return SystemParmProxy.GetValue("SyncIsEnabled", "N").Equals(Y_N.Y.ToString());
            }
            set
            {
                SystemParmProxy.SetValue("SyncIsEnabled", value ? Y_N.Y.ToString() : Y_N.N.ToString());
            }
        }
    }
}
