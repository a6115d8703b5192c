/*
 * Routes log messages to a set of storage sinks and, optionally, to a remote log server. The
 * static constructor reads the logging configuration once and fills a shared sink list with file
 * and/or SQLite sinks. WriteLog stamps a message and hands it to a background task, where
 * WriteLogProxy picks the sink method by category. MasterLog then forwards the same message over
 * HTTP when the forwarding flag, the remote IP and the port are all set. Special operation logs,
 * queries and status updates go only to SQLite sinks, and GetLocalIp finds and caches the IPv4
 * address that tags forwarded messages.
 */
using EasyConfig;
using EasyConfig.Model;
using Microsoft.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Evmetor.Client.WinApps.POS.SmartLog {
    public class GLog {
        /// <summary>
        /// The instance properties read and write these static fields, so every GLog object sees
        /// the same values.
        /// </summary>
        private static readonly GLog m_glog = null;
        private static readonly List<IGlog> m_igloglist = null;
        private static string m_LogFilePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "/log";
        /// <summary>
        /// Field initializers run before the static constructor body, so the value InitFace stores
        /// here is not reset to null afterwards.
        /// </summary>
        private static LogConfig m_logConfig = null;
        private static bool m_webServiceLog = false;
        private static string m_strIpV4 = string.Empty;
        private static string m_remoteServerIp = string.Empty;
        private static string m_localServerPort = string.Empty;

        /// <summary>
        /// Runs once before GLog is first used; if the configured log type adds no sink, the list
        /// stays empty and every write returns early.
        /// </summary>
        static GLog() {
            m_glog = new GLog();
            m_igloglist = new List<IGlog>();
            InitFace(m_igloglist);
        }

        public static GLog Instance {
            get { return m_glog; }
        }

        /// <summary>
        /// Must be true, together with a non-empty RemoteServerIp and LocalServerPort, before
        /// MasterLog forwards anything.
        /// </summary>
        public bool WebServiceLog {
            get { return m_webServiceLog; }
            set { m_webServiceLog = value; }
        }

        /// <summary>
        /// Setting this overrides the address GetLocalIp would look up, and the value is appended
        /// to the Mark of each forwarded message.
        /// </summary>
        public string LocalIp {
            get {
                return m_strIpV4;
            }
            set {
                m_strIpV4 = value;
            }
        }

        public string RemoteServerIp {
            get {
                return m_remoteServerIp;
            }
            set {
                m_remoteServerIp = value;
            }
        }

        public string LocalServerPort {
            get {
                return m_localServerPort;
            }
            set {
                m_localServerPort = value;
            }
        }

        /// <summary>
        /// 日志写入
        /// </summary>
        /// <param name="_message">Sting</param>
        /// <param name="_gLogEnum">GLogEnum</param>
        public void WriteLog(string _message, GLogEnum _gLogEnum = GLogEnum.Error) {
            // The directory is created on the caller's thread, and the timestamp is taken here, so
            // it records the call time rather than the write time.
            if (!System.IO.Directory.Exists(m_LogFilePath)) {
                System.IO.Directory.CreateDirectory(m_LogFilePath);
            }
            _message = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.ffff") + " " + _message;
            // The caller does not wait and sink errors are swallowed in WriteLogProxy; separate
            // tasks may reach the sinks in a different order than the calls were made.
            Task.Factory.StartNew(() => WriteLogProxy(_message, _gLogEnum));
        }

        public void WriteSpecialOperLog(long TenantId, long BranchId, long OperId, string OperName, string message, string BillNo, LogAction logAction, string VerityName = "", BillLogType billLogType = BillLogType.Sale, LogType logType = LogType.PC, string Version = "") {
            // Only GLogSQLite sinks get special operation logs; an empty VerityName falls back to
            // OperName, and any exception is discarded.
            Task.Factory.StartNew(() => {
                try {
                    if (m_igloglist == null || m_igloglist.Count < 1)
                        return;
                    if (string.IsNullOrEmpty(VerityName))
                        VerityName = OperName;
                    foreach (IGlog igloglist1 in m_igloglist) {
                        if (igloglist1 is GLogSQLite)
                            igloglist1.WriteSpecialOperLog(TenantId, BranchId, OperId, OperName, message, BillNo, logAction, VerityName, billLogType, logType, Version);
                    }
                } catch (Exception ex) {
                }
            });
        }

        /// <summary>
        /// 上传日志
        /// </summary>
        /// <param name="_url">The _url.</param>
        /// <param name="_httpQuery">The _http query.</param>
        /// <param name="_timefrom">The _timefrom.</param>
        /// <param name="_timeto">The _timeto.</param>
        public SQLResult<bool> UploadLogs(DateTime _timefrom, DateTime _timeto, string _url = null, JObject _httpQuery = null) {
            SQLResult<bool> _dbresult = new SQLResult<bool>();
            return _dbresult;
        }

        /// <summary>
        /// 获取所有附加日志
        /// </summary>
        /// <param name="gLogQuery"></param>
        /// <returns></returns>
        public SQLResult<List<JObject>> GetAllLogs(GLogQuery gLogQuery) {
            SQLResult<List<JObject>> _dbresult = new SQLResult<List<JObject>>();
            // The result mirrors the last GLogSQLite sink: its non-null Data replaces the value,
            // and its ErrMessage always does. With no SQLite sink (log type "-1", "1" or unknown),
            // Data and ErrMessage stay at their defaults.
            foreach (IGlog igloglist1 in m_igloglist) {
                if (igloglist1 is GLogSQLite) {
                    SQLResult<List<JObject>> _tmpresult = igloglist1.GetAllLogs(gLogQuery);
                    if (_tmpresult.Data != null)
                        _dbresult.Data = _tmpresult.Data;
                    _dbresult.ErrMessage = _tmpresult.ErrMessage;
                }
            }
            return _dbresult;
        }

        /// <summary>
        /// 取附加日志
        /// </summary>
        /// <param name="gLogQuery"></param>
        /// <returns></returns>
        public SQLResult<List<JObject>> GetSpecLogs(GLogQuery gLogQuery) {
            SQLResult<List<JObject>> _dbresult = new SQLResult<List<JObject>>();
            // Merges sink results the same way as GetAllLogs.
            foreach (IGlog igloglist1 in m_igloglist) {
                if (igloglist1 is GLogSQLite) {
                    SQLResult<List<JObject>> _tmpresult = igloglist1.GetSpecLogs(gLogQuery);
                    if (_tmpresult.Data != null)
                        _dbresult.Data = _tmpresult.Data;
                    _dbresult.ErrMessage = _tmpresult.ErrMessage;
                }
            }
            return _dbresult;
        }

        /// <summary>
        /// 更新附加日志状态
        /// </summary>
        /// <param name="gLogQuery"></param>
        /// <param name="start"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        public SQLResult<bool> UpdateSpecLogStatus(GLogQuery gLogQuery, int start, int num) {
            SQLResult<bool> _dbresult = new SQLResult<bool>();
            // Unlike the getters, Data is copied even when false, so the result matches the last
            // SQLite sink exactly.
            foreach (IGlog igloglist1 in m_igloglist) {
                if (igloglist1 is GLogSQLite) {
                    SQLResult<bool> _tmpresult = igloglist1.UpdateSpecLogStatus(gLogQuery, start, num);
                    _dbresult.Data = _tmpresult.Data;
                    _dbresult.ErrMessage = _tmpresult.ErrMessage;
                }
            }
            return _dbresult;
        }

        /// <summary>
        /// 初始化日志类文件
        /// </summary>
        /// <param name="glogs">List<Glog>.</param>
        private static void InitFace(List<IGlog> glogs) {
            // SaveDays starts at 7 and takes the configured value when a logConfig exists; the
            // sinks in the else branch use their own constructors and ignore it.
            glogs.Clear();
            double SaveDays = 7;
            Config config = EasyConfigCy.Instance.Config;
            if (config != null) {
                m_logConfig = config.logConfig;
                if (m_logConfig != null) {
                    SaveDays = m_logConfig.SaveDays;
                }
            }
            if (m_logConfig != null) {
                // "0" creates file and SQLite sinks, "1" only file, "2" only SQLite; "-1" and any
                // other string leave the list empty. For example LogType "2" with SaveDays 30
                // gives one SQLite sink keeping 30 days.
                switch (m_logConfig.LogType) {
                    case "-1":
                        break;
                    case "0":
                        glogs.Add(new GLogFile(SaveDays));
                        glogs.Add(new GLogSQLite(SaveDays));
                        break;
                    case "1":
                        glogs.Add(new GLogFile(SaveDays));
                        break;
                    case "2":
                        glogs.Add(new GLogSQLite(SaveDays));
                        break;
                    default:
                        break;
                }
            } else {
                // Reached when the configuration or its logConfig section is missing, so both
                // sinks are created.
                glogs.Add(new GLogFile());
                glogs.Add(new GLogSQLite());
            }
        }

        /// <summary>
        /// 写Log代理
        /// </summary>
        /// <param name="_message">string.</param>
        /// <param name="_gLogEnum">The _g log enum.</param>
        private void WriteLogProxy(string _message, GLogEnum _gLogEnum = GLogEnum.Error) {
            try {
                // With no sinks nothing is stored and MasterLog is not reached either.
                if (m_igloglist == null || m_igloglist.Count < 1)
                    return;
                switch (_gLogEnum) {
                    case GLogEnum.LocalOper:
                        foreach (IGlog glog in m_igloglist) {
                            glog.WriteLocalOperLog(_message);
                        }
                        break;
                    case GLogEnum.Error:
                        foreach (IGlog glog in m_igloglist) {
                            glog.WriteErrorLog(_message);
                        }
                        break;
                    case GLogEnum.Device:
                        foreach (IGlog glog in m_igloglist) {
                            glog.WriteDeviceLog(_message);
                        }
                        break;
                    case GLogEnum.Pay:
                        foreach (IGlog glog in m_igloglist) {
                            glog.WritePayLog(_message);
                        }
                        break;
                    case GLogEnum.Print:
                        foreach (IGlog glog in m_igloglist) {
                            glog.WritePrintLog(_message);
                        }
                        break;
                    case GLogEnum.Takeaway:
                        foreach (IGlog glog in m_igloglist) {
                            glog.WriteTakeawayLog(_message);
                        }
                        break;
                    case GLogEnum.Info:
                        foreach (IGlog glog in m_igloglist) {
                            glog.WriteInfoLog(_message);
                        }
                        break;
                    case GLogEnum.Debug:
                        // Debug, WebService, PrintContent and WebApi entries need their config
                        // flag to be exactly "1"; otherwise the method returns before MasterLog,
                        // so the message is neither stored nor forwarded.
                        if (m_logConfig == null || m_logConfig.LogDebug != "1")
                            return;
                        foreach (IGlog glog in m_igloglist) {
                            glog.WriteDebugLog(_message);
                        }
                        break;
                    case GLogEnum.Wct:
                        foreach (IGlog glog in m_igloglist) {
                            glog.WriteWctLog(_message);
                        }
                        break;
                    case GLogEnum.WebService:
                        if (m_logConfig == null || m_logConfig.LogWebService != "1")
                            return;
                        foreach (IGlog glog in m_igloglist) {
                            glog.WriteWebServiceLog(_message);
                        }
                        break;
                    case GLogEnum.PrintContent:
                        if (m_logConfig == null || m_logConfig.LogPrintContent != "1")
                            return;
                        foreach (IGlog glog in m_igloglist) {
                            glog.WritePrintContentLog(_message, true);
                        }
                        break;
                    case GLogEnum.WebApi:
                        if (m_logConfig == null || m_logConfig.LogWebApi != "1")
                            return;
                        foreach (IGlog glog in m_igloglist) {
                            glog.WriteWebApiLog(_message);
                        }
                        break;
                    // Push, PosOper and any category without its own case go to WriteOtherLog,
                    // which receives the category so it can tell them apart.
                    case GLogEnum.Push:
                        foreach (IGlog glog in m_igloglist) {
                            glog.WriteOtherLog(_message, _gLogEnum);
                        }
                        break;
                    case GLogEnum.Dcb:
                        foreach (IGlog glog in m_igloglist) {
                            glog.WriteDcbLog(_message);
                        }
                        break;
                    case GLogEnum.PosOper:
                        foreach (IGlog glog in m_igloglist) {
                            glog.WriteOtherLog(_message, _gLogEnum);
                        }
                        break;
                    default:
                        foreach (IGlog glog in m_igloglist) {
                            glog.WriteOtherLog(_message, _gLogEnum);
                        }
                        break;
                }
                // Forwarding happens only after every sink was called; an exception from a sink
                // skips it, and the outer catch discards the error.
                MasterLog(_message, _gLogEnum);
            } catch (Exception ex) { }
        }

        /// <summary>
        /// 上传日志数据
        /// </summary>
        /// <param name="_url">string.</param>
        /// <param name="_httpQuery">The _http query.</param>
        private JObject Post(string _url, JObject _httpQuery) {
            // On a network or JSON failure the exception message is stored under "Message" of a
            // new object instead of being thrown.
            JObject jobj = new JObject();
            try {
                WebClient webcl = new WebClient();

                webcl.Encoding = Encoding.UTF8;
                webcl.Headers.Add("Content-Type", "application/json");
                string _httpQueryStr = JsonConvert.SerializeObject(_httpQuery);
                jobj = JsonConvert.DeserializeObject<JObject>(webcl.UploadString(_url, _httpQueryStr));
            } catch (Exception ee) {
                jobj["Message"] = ee.Message;
            }
            return jobj;
        }

        /// <summary>
        /// 广播Log
        /// </summary>
        /// <param name="msg">string</param>
        /// <param name="gLogEnum"></param>
        private void MasterLog(string msg, GLogEnum gLogEnum = GLogEnum.Error) {
            // All three are required: the WebServiceLog flag, a remote IP and a port; missing any
            // one means nothing is sent.
            if (!m_webServiceLog || string.IsNullOrEmpty(m_remoteServerIp) || string.IsNullOrEmpty(m_localServerPort))
                return;
            SQLResult<JObject> _dbresult = new SQLResult<JObject>();
            JObject _httpQuery = new JObject();
            string _url = string.Empty;
            try {
                _url = string.Format("http://{0}:{1}/cy/MasterLog", m_remoteServerIp.Trim(), m_localServerPort);
                _httpQuery["GLogEnum"] = (int)gLogEnum;
                _httpQuery["Msg"] = msg;
                _httpQuery["Mark"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "-" + m_strIpV4;
                // The POST runs on its own task so a slow or unreachable server does not hold up
                // the logging task; its reply is ignored.
                Task.Factory.StartNew(() => {
                    try {
                        Post(_url, _httpQuery);
                    } catch (Exception ee) {
                    }
                });
            } catch (Exception ee) {
                _dbresult.ErrMessage = ee.Message;
            }
        }

        /// <summary>
        /// Returns the cached address once it is found. Otherwise it tries three sources in turn
        /// and stops at the first address that passes IPCheck: the host-name lookup, the host entry
        /// filtered to IPv4, then the IPv4 addresses of Ethernet adapters. IPCheck rejects IPv6
        /// text, so the first pass also yields only IPv4.
        /// </summary>
        public static string GetLocalIp() {
            try {
                if (!string.IsNullOrEmpty(m_strIpV4)) {
                    return m_strIpV4;
                }
                string _hostName = System.Net.Dns.GetHostName();
                string _address = string.Empty;
                System.Net.IPAddress[] addressList = System.Net.Dns.GetHostAddresses(_hostName);

                foreach (System.Net.IPAddress IpAddress in addressList) {
                    _address = IpAddress.ToString();
                    if (IPCheck(_address)) {
                        m_strIpV4 = _address;
                        break;
                    }
                }

                if (string.IsNullOrEmpty(m_strIpV4)) {
                    System.Net.IPHostEntry IpEntry = System.Net.Dns.GetHostEntry(_hostName);
                    for (int i = 0; i != IpEntry.AddressList.Length; ++i) {
                        _address = IpEntry.AddressList[i].ToString();
                        if (IPCheck(_address) && IpEntry.AddressList[i].AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork) {
                            m_strIpV4 = _address;
                            break;
                        }
                    }
                }

                if (string.IsNullOrEmpty(m_strIpV4)) {
                    // GetLocalIPV4 logs each address through WriteLog, which queues log tasks and
                    // may reach MasterLog while this lookup is still running.
                    List<string> localIps = GetLocalIPV4();
                    if (localIps != null) {
                        for (int i = 0; i < localIps.Count; ++i) {
                            _address = localIps[i].ToString();
                            if (IPCheck(_address)) {
                                m_strIpV4 = _address;
                                break;
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                // On failure the cache is left empty, so an empty string is returned and later
                // calls try the lookup again.
                m_strIpV4 = string.Empty;
            }
            return m_strIpV4;
        }

        public static bool IPCheck(string IP) {
            if (!string.IsNullOrEmpty(IP)) {
                string pattern = @"^((?:(?:25[0-5]|2[0-4]\d|((1\d{2})|([1-9]?\d)))\.){3}(?:25[0-5]|2[0-4]\d|((1\d{2})|([1-9]?\d))))$";
                return Regex.IsMatch(IP, pattern);
            }
            return false;
        }

        /// <summary>
        /// Collects the IPv4 unicast addresses of adapters typed Ethernet, so wireless adapters are
        /// skipped. Every address, IPv6 included, is still written to the LocalOper log, and each
        /// Ethernet adapter's MAC address is printed to the console.
        /// </summary>
        private static List<string> GetLocalIPV4() {
            List<string> ips = new List<string>();
            NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface adapter in adapters) {
                if (adapter.NetworkInterfaceType == NetworkInterfaceType.Ethernet) {
                    Console.WriteLine(adapter.GetPhysicalAddress());
                    foreach (UnicastIPAddressInformation ip in adapter.GetIPProperties().UnicastAddresses) {
                        if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                            ips.Add(ip.Address.ToString());

                        GLog.Instance.WriteLog(string.Format("第三种IP地址获取方式:{0} [{1}]", ip.Address.ToString(), ip.Address.AddressFamily), GLogEnum.LocalOper);
                    }
                }
            }
            return ips;
        }
    }
}
