using System.Configuration;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;

namespace JalviNo.Dinner.WCT3.Client
{
    /// <summary>
    /// 配置: the addresses the helper's windows build their links from, from the host's
    /// appSettings; the console address falls back to the API address Bootup.Init set.
    /// </summary>
    public static class ConfigHelper
    {
        /// <summary>
        /// 管理后台地址
        /// </summary>
        public static string APIUrl
        {
            get
            {
                string url = ConfigurationManager.AppSettings["APIUrl"];
                return string.IsNullOrEmpty(url) ? (ClientContext.Current.APIUrl ?? "").TrimEnd('/') : url;
            }
        }

        /// <summary>
        /// 扫码点餐二维码地址 (the table's query is appended)
        /// </summary>
        public static string BarCode
        {
            get { return ConfigurationManager.AppSettings["BarCode"] ?? ""; }
        }
    }
}
