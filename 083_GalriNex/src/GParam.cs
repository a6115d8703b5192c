using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using RenmeTo;

namespace GalriNex
{
    /// <summary>
    /// 扫码支付客户端的运行参数：文件名、超时、代理，以及支付服务器的地址（exe 配置 appSettings：
    /// zalreno_port 为 server_ip 上的端口，zalreno_api_schema/zalreno_api_host 为 V2/V3 接口的地址）
    /// </summary>
    internal static class GParam
    {
        public static string IniSectionName = "ZalreNo";
        public static string CfgIniName = "ZalreNoCfg.ini";
        public static string CfgIniFullName = "";
        public static string ZalreNoOtherIni = "ZalreNoOther.ini";
        public static string ZalreNoOtherIniFname = "";
        public static string InputIniName = "ZalreNoInput.ini";
        public static string InputIniFullName = "";
        public static string ResultIniName = "ZalreNoResult.ini";
        public static string ResultIniFullName = "";
        public static string InputTXTName = "ZalreNoInput.txt";
        public static string InputTXTFullName = "";
        public static string LastQueryOrderIni = "ZalreNoLastQueryOrder.ini";
        public static string LastQueryOrderIniFname = "";
        public static string ZalreNoLastQueryOrderIniFname = "";
        public static string HistoryOrderDirName = "ZalreNoHistory";
        public static string HistoryOrderTxtPrefix = "order_";

        public static string _zalreNoPort = ConfigurationManager.AppSettings["zalreno_port"] ?? "";
        public static string serverPort = _zalreNoPort;
        public static string ApiSchema = ConfigurationManager.AppSettings["zalreno_api_schema"] ?? "https";
        public static string ApiMainUrl = ConfigurationManager.AppSettings["zalreno_api_host"] ?? "";
        public static string domain_name = ApiMainUrl;

        public static int _randomNoLen = 6;
        public static int RandomNoLen { get { return _randomNoLen; } set { _randomNoLen = value; } }
        public static int CancelButtonEnableTrigger = 30;
        public static int EnableCancelBtnTimeOut = 30;
        public static int httpTimeOut = 29;
        public static string EnableQueryOrderBtn = "";
        public static string _MainEscCfm = "";
        public static string zalreno_channel = "";
        public static string _spay_sp = "|";
        public static bool proxy_usesystemdefault = true;
        public static string z_use_proxy = "";
        public static string z_proxy_ip = "";
        public static string z_proxy_port = "";

        public static PayClientOperType _curPayCliOperType = PayClientOperType.Common;
        public static bool EnableVoice;
        public static string WindowMax = "";
        public static string _payWayName = "";
        public static string cancel_err_msg = "";
        public static string gen_qrcode_img = "";
        public static int interface_type;
        public static string trade_status = "";
    }

    /// <summary>支付客户端日志：程序目录 Log\ZalreNo_yyyyMMdd.log（web 调用时为站点目录）</summary>
    internal static class GLog
    {
        public static bool _isWeb;
        private static readonly object _lock = new object();

        public static void WLog(string text)
        {
            string dir = _isWeb ? AppDomain.CurrentDomain.BaseDirectory
                : Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
            Write(Path.Combine(dir, "Log"), text);
        }

        /// <summary>写到“我的文档”下的日志</summary>
        public static void MyDocLog(string text)
        {
            Write(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "ZalreNoLog"), text);
        }

        private static void Write(string dir, string text)
        {
            try
            {
                lock (_lock)
                {
                    Directory.CreateDirectory(dir);
                    File.AppendAllText(Path.Combine(dir, "ZalreNo_" + DateTime.Now.ToString("yyyyMMdd") + ".log"),
                        DateTime.Now.ToString("HH:mm:ss.fff ") + text + Environment.NewLine, Encoding.UTF8);
                }
            }
            catch (Exception) { }
        }
    }

    /// <summary>支付客户端的通用方法：HTTP 请求、异常文本、北京时间、提示框、模型复制</summary>
    internal static class MU
    {
        public static string HttpReq(string url, string data, int timeOutSeconds = 30)
        {
            return Post(url, data, "application/json; charset=utf-8", timeOutSeconds);
        }

        public static string HttpReqXml(string url, string xml)
        {
            return Post(url, xml, "text/xml; charset=utf-8", GParam.httpTimeOut);
        }

        private static string Post(string url, string data, string contentType, int timeOutSeconds)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "POST";
            req.ContentType = contentType;
            req.Timeout = Math.Max(timeOutSeconds, 1) * 1000;
            if (GParam.z_use_proxy == "1" && !string.IsNullOrEmpty(GParam.z_proxy_ip))
            {
                req.Proxy = new WebProxy(GParam.z_proxy_ip, int.Parse(GParam.z_proxy_port));
            }
            else if (!GParam.proxy_usesystemdefault)
            {
                req.Proxy = null;
            }
            byte[] body = Encoding.UTF8.GetBytes(data ?? "");
            using (Stream s = req.GetRequestStream())
            {
                s.Write(body, 0, body.Length);
            }
            using (WebResponse rsp = req.GetResponse())
            using (StreamReader reader = new StreamReader(rsp.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        public static void DownLoadFile(string url, string fileName)
        {
            using (WebClient client = new WebClient())
            {
                client.DownloadFile(url, fileName);
            }
        }

        /// <summary>异常的完整文本</summary>
        public static string GED(Exception ex)
        {
            return ex == null ? "" : ex.ToString();
        }

        /// <summary>东八区时间</summary>
        public static DateTime GUTCA8(DateTime time)
        {
            return time.ToUniversalTime().AddHours(8);
        }

        public static string GetNstr()
        {
            return Guid.NewGuid().ToString("N");
        }

        /// <summary>同名可读写属性从 src 复制到 dst</summary>
        public static void CopyModel<TSrc, TDst>(TSrc src, TDst dst)
        {
            foreach (PropertyInfo p in typeof(TSrc).GetProperties())
            {
                PropertyInfo q = typeof(TDst).GetProperty(p.Name);
                if (p.CanRead && q != null && q.CanWrite && q.PropertyType.IsAssignableFrom(p.PropertyType))
                {
                    q.SetValue(dst, p.GetValue(src, null), null);
                }
            }
        }

        /// <summary>付款码里的全角数字字母转半角</summary>
        public static string ToBj(string text)
        {
            StringBuilder sb = new StringBuilder(text);
            for (int i = 0; i < sb.Length; i++)
            {
                if (sb[i] == '\u3000') sb[i] = ' ';
                else if (sb[i] > '\uFF00' && sb[i] < '\uFF5F') sb[i] = (char)(sb[i] - 0xFEE0);
            }
            return sb.ToString();
        }

        /// <summary>是否含全角字符</summary>
        public static bool HadQj(string text)
        {
            foreach (char c in text ?? "")
            {
                if (c == '\u3000' || (c > '\uFF00' && c < '\uFF5F')) return true;
            }
            return false;
        }

        public static void ShowOK_top(string msg)
        {
            MessageBox.Show(new Form { TopMost = true }, msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>线程池回调：HTTPS 证书检查交给系统</summary>
        public static void CheckAndSetupCA(object state)
        {
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
        }
    }
}
