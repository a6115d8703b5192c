using System;

namespace EVMETOR.Core.Utils
{
    /// <summary>
    /// 本机信息
    /// </summary>
    public class Computer
    {
        private static readonly Computer _instance = new Computer();

        public static Computer Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 计算机名
        /// </summary>
        public string ComputerName
        {
            get { return Environment.MachineName; }
        }

        /// <summary>
        /// 本机IPv4地址(无网卡地址时为127.0.0.1)
        /// </summary>
        public string IpAddress
        {
            get
            {
                foreach (var ip in System.Net.Dns.GetHostAddresses(System.Net.Dns.GetHostName()))
                {
                    if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork && !System.Net.IPAddress.IsLoopback(ip))
                        return ip.ToString();
                }
                return "127.0.0.1";
            }
        }
    }
}
