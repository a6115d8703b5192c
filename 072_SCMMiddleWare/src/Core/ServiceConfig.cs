using System.Configuration;

namespace SCM.Core.Base
{
    /// <summary>
    /// 服务端配置(程序配置文件appSettings)
    /// </summary>
    public class ServiceConfig
    {
        private static readonly ServiceConfig _current = new ServiceConfig();

        public static ServiceConfig Current
        {
            get { return _current; }
        }

        /// <summary>
        /// 产品名称(短信中称呼本系统),appSettings的ProductionName
        /// </summary>
        public string ProductionName
        {
            get { return ConfigurationManager.AppSettings["ProductionName"] ?? string.Empty; }
        }
    }
}
