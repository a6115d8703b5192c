using System.Configuration;

namespace JalviNo.Dinner.MobileShop.ClientMiddleware
{
    /// <summary>
    /// 移动POS客户端的运行环境：测试/调试开关和云端服务器地址（程序配置 appSettings）
    /// </summary>
    public static class ClientContext
    {
        static ClientContext()
        {
            Config = new ClientServerConfig
            {
                PublishServer = ServerAddress.FromSettings("Publish"),
                TestServer = ServerAddress.FromSettings("Test")
            };
        }

        /// <summary>
        /// 是否连接测试服务器（IsTest = 1 或 true）
        /// </summary>
        public static bool IsTest
        {
            get { return IsOn(ConfigurationManager.AppSettings["IsTest"]); }
        }

        /// <summary>
        /// 是否记录调试日志（IsDebug = 1 或 true）
        /// </summary>
        public static bool IsDebug
        {
            get { return IsOn(ConfigurationManager.AppSettings["IsDebug"]); }
        }

        /// <summary>
        /// 云端服务器地址
        /// </summary>
        public static ClientServerConfig Config { get; set; }

        private static bool IsOn(string value)
        {
            return value == "1" || string.Equals(value, "true", System.StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>
    /// 正式和测试服务器的地址
    /// </summary>
    public class ClientServerConfig
    {
        public ServerAddress PublishServer { get; set; }

        public ServerAddress TestServer { get; set; }
    }

    /// <summary>
    /// 一台云端服务器：网站根地址和 socket 地址
    /// </summary>
    public class ServerAddress
    {
        public string WWW { get; set; }

        public string SocketIP { get; set; }

        public int SocketPort { get; set; }

        /// <summary>
        /// 读取 appSettings 中 {prefix}WWW、{prefix}SocketIP、{prefix}SocketPort
        /// </summary>
        internal static ServerAddress FromSettings(string prefix)
        {
            int port;
            int.TryParse(ConfigurationManager.AppSettings[prefix + "SocketPort"], out port);
            return new ServerAddress
            {
                WWW = ConfigurationManager.AppSettings[prefix + "WWW"] ?? "",
                SocketIP = ConfigurationManager.AppSettings[prefix + "SocketIP"] ?? "",
                SocketPort = port
            };
        }
    }
}
