/*
 * Collects host facts (computer name, first IPv4 address, start time and startup path) into static
 * fields that InitEnvironment fills in one pass. Each property getter runs InitEnvironment while
 * _isInit is still false, so the first read of any property loads all of them. If InitEnvironment
 * throws, _isInit stays false and the next read tries again.
 */
using System;
using System.Windows.Forms;
using System.Net;

namespace EVMETOR.FOOD.Common
{
    /// <summary>
    /// 系统环境类
    /// </summary>
    public static class SysEnvironment
    {
        /// <summary>
        /// IP地址
        /// </summary>
        private static string _machineIP = null;
        public static string MachineIP
        {
            get 
            {
                if (!_isInit)
                {
                    InitEnvironment();
                }
                return SysEnvironment._machineIP;
            }
        }

        /// <summary>
        /// MAC地址
        /// </summary>
        private static string _macAddr = null;
        public static string MacAddr
        {
            get 
            {
                if (!_isInit)
                {
                    InitEnvironment();
                }
                return _macAddr;
            }
        }

        /// <summary>
        /// 计算机名称
        /// </summary>
        private static string _computerName = null;
        public static string ComputerName
        {
            get 
            {
                if (!_isInit)
                {
                    InitEnvironment();
                }
                return _computerName;
            }
        }

        /// <summary>
        /// 系统启动时间
        /// </summary>
        private static DateTime _startUpTime;
        public static DateTime StartUpTime
        {
            get 
            {
                if (!_isInit)
                {
                    InitEnvironment();
                }
                return SysEnvironment._startUpTime;
            }
        }

        /// <summary>
        /// 应用程序路径
        /// </summary>
        private static string _appPath;
        public static string AppPath
        {
            get 
            {
                if (!_isInit)
                {
                    InitEnvironment();
                }
                return _appPath;
            }
        }

        /// <summary>
        /// 对系统环境进行初始化
        /// </summary>
        private static bool _isInit = false;
        public static void InitEnvironment()
        {
            try
            {
                _computerName = Dns.GetHostName();
                _macAddr = "";
                // The addresses are scanned in the order Dns returns them and the first IPv4 one
                // wins; if there is none, MachineIP keeps its previous value, which is null on the
                // first run.
                IPAddress[] myHostAddresses = Dns.GetHostAddresses(_computerName);
                string tmpAddr = "";
                int index = -1;
                while(++index < myHostAddresses.Length)
                {
                    tmpAddr = myHostAddresses[index].ToString();
                    //排除加入ipv6的情况，只取ipv4地址
                    if (myHostAddresses[index].AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                    {
                        _machineIP = tmpAddr;
                        break;
                    }
                }
                // StartUpTime is the moment of the first InitEnvironment call, not process start,
                // and a later explicit call moves it forward.
                _startUpTime = DateTime.Now;
                _appPath = Application.StartupPath;
                // Set last, so an exception in any step above leaves the flag false.
                _isInit = true;
            }
            catch (Exception err)
            {
                // Rethrowing here sends the failure to whichever property getter triggered the
                // load.
                throw err;
            }
        }

    }
}
