/*
 * Reads local network identifiers: the first IPv4 address found for the host name, and the MAC
 * addresses of IP-enabled adapters from the WMI class Win32_NetworkAdapterConfiguration. Both
 * methods catch every exception and return an empty string, so callers cannot tell a failure from
 * a machine with no match.
 */
using System;
using System.Management;
using System.Net;

namespace EVMETOR.Renbenor.Util
{
    /// <summary>
    /// 获取安装ERP标识(取mac地址和IP地址)
    /// </summary>
    public static class SILocalSys
    {
        /// <summary>
        /// 获得本地IP
        /// </summary>
        /// <returns></returns>
        public static string GetLocalIp()
        {
            string ipaddr = string.Empty;
            try
            {
                string hostNameOrAddress = Dns.GetHostName();
                // Addresses are checked in the order DNS returns them, so that order picks the
                // result when several IPv4 addresses exist.
                foreach (IPAddress address in Dns.GetHostAddresses(hostNameOrAddress))
                {
                    string sIP = address.ToString();
                    // Only IPv4 addresses are taken; returns empty on failure or if none match.
                    if (address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                    {
                        ipaddr = sIP;
                        break;
                    }
                }
            }
            catch { }
            return ipaddr;
        }

        /// <summary>
        /// 获取本地MAC
        /// </summary>
        /// <param name="isAll">是否是全部，true为全部，false为第一个网卡</param>
        /// <returns></returns>
        public static string GetLocalMac(bool isAll)
        {
            string localMac = string.Empty;
            try
            {
                ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    if ((bool)mo["IPEnabled"] == true)
                    {
                        if (isAll)
                        {
                            // With isAll the MAC addresses are joined with no separator. For
                            // example, 00:11:22:33:44:55 and 66:77:88:99:AA:BB end up as
                            // 00112233445566778899AABB.
                            localMac += mo["MACAddress"].ToString();
                        }
                        else
                        {
                            localMac = mo["MACAddress"].ToString();
                            break;
                        }
                    }
                }
            }
            catch
            {
                // If any step throws, for example ToString on a missing MACAddress, every address
                // gathered so far is discarded.
                localMac = string.Empty;
            }
            localMac = SIString.TryStr(localMac).Trim();
            // Colons and hyphens are stripped, so 00-1A-2B-3C-4D-5E becomes 001A2B3C4D5E.
            return localMac.Trim().Replace(":", "").Replace("-", "");
        }
    }
}
