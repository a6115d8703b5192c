using System.Net;
using System.Text;

namespace JalviNo.Dinner.MobileShop.ClientMiddleware.Common
{
    /// <summary>
    /// 调用云端 Web API（UTF-8 文本）
    /// </summary>
    public static class APIUtil
    {
        /// <summary>
        /// GET 请求，返回响应内容
        /// </summary>
        public static string GetRequest(string url)
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                return client.DownloadString(url);
            }
        }

        /// <summary>
        /// POST JSON，返回响应内容
        /// </summary>
        public static string PostRequest(string url, string json)
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                return client.UploadString(url, json);
            }
        }
    }
}
