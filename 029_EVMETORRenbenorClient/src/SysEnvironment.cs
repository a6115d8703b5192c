/*
 * Lazily gathers the host name, the first IPv4 address, a start time and the startup path into
 * static fields. Each property getter runs InitEnvironment on first access, and calling
 * InitEnvironment directly reruns it and refreshes every value.
 */
using System;
using System.Windows.Forms;
using System.Net;

namespace EVMETOR.Renbenor.Client
{
	/// <summary>
	/// 本机环境类
	/// </summary>
	public static class SysEnvironment
	{
		private static string _machineIP;
		/// <summary>
		/// 本机IP
		/// </summary>
		public static string MachineIP
		{
			get
			{
				if(_isInit == false)InitEnvironment();
                return _machineIP;
			}
		}

		private static string _macAddr;
		/// <summary>
		/// 本机网卡MAC地址
		/// </summary>
		public static string MacAddr
		{
			get
			{
				if(_isInit == false)InitEnvironment();
                return _macAddr;
			}
		}

		private static string _computerName;
		/// <summary>
		/// 本机名
		/// </summary>
		public static string ComputerName
		{
			get
			{
				if(_isInit == false)InitEnvironment();
                return _computerName;
			}
		}

		private static DateTime _startUpTime;
		/// <summary>
		/// 启动时间
		/// </summary>
		public static DateTime StartUpTime
		{
			get
			{
				// This is the time of the first property read or explicit InitEnvironment call,
				// not necessarily the time the process started.
				if(_isInit == false)InitEnvironment();
                return _startUpTime;
			}
		}

		private static string _appPath;
		/// <summary>
		/// 应用程序路劲
		/// </summary>
		public static string AppPath
		{
			get
			{
				if(_isInit == false)InitEnvironment();
                return _appPath;
			}
		}

		//标识，初始化是否已经运行
		private static bool _isInit = false;
		/// <summary>
		/// 初始化本机环境
		/// </summary>
		public static void InitEnvironment()
		{
			try
			{
				//本机名
				_computerName = System.Net.Dns.GetHostName();
				//MAC地址
				_macAddr = "";
				//取本机名下的IP地址，可取得多个
                IPAddress[] AddressList = System.Net.Dns.GetHostAddresses(_computerName);
                // If no IPv4 address is found, MachineIP stays null.
                string strIP = "";
                // Pre-incrementing from -1 visits indexes 0 to Length-1; for three addresses the
                // body runs with i = 0, 1 and 2, stopping at the first InterNetwork one.
                int i = -1;
                while ((++i) < AddressList.Length)
				{
                    strIP = AddressList[i].ToString();
					//判断是否是合法IP
                    if (AddressList[i].AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
					{
                        _machineIP = strIP;
						break;
					}
				}
				//应用程序启动时间
				_startUpTime = System.DateTime.Now;
				//应用程序路径
                _appPath = Application.StartupPath;
                // Set last, so if any step throws, the flag stays false and the next property
                // access runs the whole initialization again.
                _isInit = true;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}
}
