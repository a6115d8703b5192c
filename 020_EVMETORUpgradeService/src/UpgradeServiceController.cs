using System;
using System.Configuration;
using System.IO;
using System.ServiceModel.Web;

namespace EVMETOR.UpgradeService
{
    /// <summary>
    /// Host side of the upgrade service: its settings, its log, and the web host that serves
    /// UpgradeService at ServiceAddress. Patch files stand in UpgradeServiceWorkingDir beside the
    /// program.
    /// </summary>
    public class UpgradeServiceController
    {
        public const string UpgradeServiceWorkingDir = "Upgrade";

        private static readonly UpgradeServiceController _default = new UpgradeServiceController();
        private static readonly object _logLock = new object();
        private WebServiceHost _host;

        public static UpgradeServiceController Default
        {
            get { return _default; }
        }

        public UpgradeServiceController()
        {
            this.ClientTpye = ConfigurationManager.AppSettings["ClientType"] ?? "1";
            this.ServiceAddress = ConfigurationManager.AppSettings["UpgradeServiceAddress"] ?? "http://127.0.0.1:8190/UpgradeService/";
            this.UpdateBaseAddress = ConfigurationManager.AppSettings["UpdateBaseAddress"] ?? string.Empty;
        }

        /// <summary>
        /// 客户端类型 [0单机 1主料理口 2子料理口]
        /// </summary>
        public string ClientTpye { get; set; }

        /// <summary>
        /// Address this service listens on.
        /// </summary>
        public string ServiceAddress { get; set; }

        /// <summary>
        /// Address of the upgrade server that patches are downloaded from.
        /// </summary>
        public string UpdateBaseAddress { get; set; }

        public void Start()
        {
            _host = new WebServiceHost(typeof(UpgradeService), new Uri(this.ServiceAddress));
            _host.Open();
            Log("升级服务已启动:" + this.ServiceAddress);
        }

        public void Stop()
        {
            if (_host != null)
            {
                _host.Close();
                _host = null;
            }
        }

        /// <summary>
        /// Appends a line to Log\UpgradeService_yyyyMMdd.log beside the program.
        /// </summary>
        public void Log(string message)
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
            lock (_logLock)
            {
                Directory.CreateDirectory(dir);
                File.AppendAllText(Path.Combine(dir, "UpgradeService_" + DateTime.Now.ToString("yyyyMMdd") + ".log"),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + message + Environment.NewLine);
            }
        }
    }
}
