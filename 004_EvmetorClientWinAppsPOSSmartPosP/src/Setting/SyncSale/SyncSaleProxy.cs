/*
 * Reads and writes sync-sale settings directly from system parameters on every property access,
 * and keeps no state of its own. Ports are stored as text, default to 9500 and are parsed with
 * int.Parse. The server role and the enabled flag are stored as "Y" or "N"; any stored value other
 * than exactly "Y" reads as Client or as false. LocalIP asks SysTool for the machine's address on
 * each read.
 */
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.SystemParm;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.SyncSale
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
                string val = SystemParmProxy.GetValue("LocalServerPort", "9500");
                // int.Parse throws when the stored text is not a whole number, so a bad
                // LocalServerPort entry shows up as an exception on read.
                return int.Parse(val);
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
                // The remote server settings are kept under keys that begin with Local, such as
                // LocalRemoteServerIP, and these exact keys must be used to read the values
                // already stored.
                string val = SystemParmProxy.GetValue("LocalRemoteServerIP", "");
                return val;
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
                string val = SystemParmProxy.GetValue("LocalRemoteServerPort", "9500");
                return int.Parse(val);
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
                string val = SystemParmProxy.GetValue("IsLocalServer", "N");
                // Equals compares case-sensitively here, so a stored lower-case "y" still reads as
                // Client.
                if (val.Equals("Y"))
                {
                    return SyncSaleType.Server;
                }
                else
                {
                    return SyncSaleType.Client;
                }
            }
            set
            {
                string isLocalServer = value == SyncSaleType.Server ? "Y" : "N";
                SystemParmProxy.SetValue("IsLocalServer", isLocalServer);
            }
        }

        public bool IsEnabled
        {
            get
            {
                string val = SystemParmProxy.GetValue("SyncIsEnabled", "N");
                return val.Equals("Y");
            }
            set
            {
                // The setter always writes an upper-case "Y" or "N", which matches the exact
                // comparison used in the getter.
                string svalue = value ? "Y" : "N";
                SystemParmProxy.SetValue("SyncIsEnabled", svalue);
            }
        }

    }
}
