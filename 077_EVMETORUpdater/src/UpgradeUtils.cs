using System;
using System.IO;
using System.Net;

namespace EVMETOR.Updater
{
    /// <summary>
    /// Calls of the upgrade service (UpgradeService/... under UpdateBaseAddress) and of the
    /// branch server that the updater downloads through.
    /// </summary>
    public class UpgradeUtils
    {
        private const string Product = "client";

        /// <summary>
        /// 升级服务器的地址
        /// </summary>
        public static Uri UpdateBaseAddress { get; set; }

        private static HttpWebResponse Get(string relativeUrl)
        {
            if (!relativeUrl.StartsWith("UpgradeService", StringComparison.CurrentCultureIgnoreCase))
            {
                relativeUrl = string.Format("UpgradeService{0}{1}", relativeUrl.StartsWith("/") ? string.Empty : "/", relativeUrl);
            }
            if (UpdateBaseAddress == null)
            {
                UpdateBaseAddress = new Uri(ClientConfig.Current.UpdateServiceAddress);
            }
            HttpWebRequest request = WebRequest.Create(new Uri(UpdateBaseAddress, relativeUrl)) as HttpWebRequest;
            request.Method = "GET";
            request.KeepAlive = true;
            request.ContentType = "application/json";
            request.ContentLength = 0;
            return request.GetResponse() as HttpWebResponse;
        }

        private static string InovkeUpdateService(string relativeUrl)
        {
            using (HttpWebResponse response = Get(relativeUrl))
            using (StreamReader sr = new StreamReader(response.GetResponseStream()))
            {
                return sr.ReadToEnd();
            }
        }

        /// <summary>
        /// 服务器上门店程序的最新版本
        /// </summary>
        public static string CheckLastVersion()
        {
            return InovkeUpdateService(string.Format("CheckLastVersion?product={0}", Product));
        }

        /// <summary>
        /// 获取版本文件
        /// </summary>
        public static string GetVersionFile(string version, string product)
        {
            if (string.IsNullOrWhiteSpace(version))
            {
                throw new ArgumentException("参数:version非法");
            }
            if (string.IsNullOrWhiteSpace(product))
            {
                throw new ArgumentException("参数:product非法");
            }
            return InovkeUpdateService(string.Format("GetVersionFile?version={0}&product={1}", version, product));
        }

        /// <summary>
        /// 下载指定版本列表中的文件
        /// </summary>
        public static byte[] DownloadFile(string fileName, string version, string product)
        {
            if (string.IsNullOrWhiteSpace(version))
            {
                throw new ArgumentException("参数:version非法");
            }
            if (string.IsNullOrWhiteSpace(product))
            {
                throw new ArgumentException("参数:product非法");
            }
            string relativeUrl = string.Format("UpgradeService/DownloadFile?fileName={0}&product={1}&version={2}", fileName, product, version);
            using (HttpWebResponse response = Get(relativeUrl))
            using (Stream stream = response.GetResponseStream())
            using (MemoryStream ms = new MemoryStream())
            {
                stream.CopyTo(ms, 4096);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// 从门店服务器下载文件；返回下载后的本地路径，失败时返回出错信息
        /// </summary>
        public static string DownloadFileNew(string fileName)
        {
            return ServerBll.Current.GetVersionUpdateFile(fileName);
        }
    }
}
