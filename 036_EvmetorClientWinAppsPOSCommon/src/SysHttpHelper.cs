using Microsoft.Common;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace Evmetor.Client.WinApps.POS.Common
{
    /// <summary>
    /// 接口请求帮助类
    /// </summary>
    public static class SysHttpHelper
    {
        /// <summary>
        /// POST请求，正文按UTF-8发送；传输失败时ErrorMessage与Error有值，否则Data为响应正文
        /// </summary>
        /// <param name="url">绝对地址，或相对云端主机（SysConfig.WebApiHost）的路径</param>
        /// <param name="isJson">true时以application/json发送，否则以表单发送</param>
        /// <param name="isEncrypt">Marks requests whose money fields need the cloud encryption.
        /// No such encryption is available here, so the request is sent as a plain one.</param>
        public static HttpResult Post(string url, string postData, bool isJson = false, bool isEncrypt = false)
        {
            HttpResult result = new HttpResult();
            try
            {
                if (!Uri.IsWellFormedUriString(url, UriKind.Absolute))
                {
                    url = SysConfig.WebApiHost + url.TrimStart('/');
                }
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = isJson ? "application/json; charset=utf-8" : "application/x-www-form-urlencoded; charset=utf-8";
                byte[] body = Encoding.UTF8.GetBytes(postData ?? string.Empty);
                request.ContentLength = body.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    result.Data = reader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                result.Error = ex;
                result.ErrorMessage = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// POST请求（参数为字符串时原样发送，否则序列化为JSON），响应按T反序列化；请求失败时返回default(T)
        /// </summary>
        public static T Request<T>(string url, object param, bool isJson = false)
        {
            string body = param as string ?? JsonConvert.SerializeObject(param);
            HttpResult result = Post(url, body, isJson);
            if (result.Error != null)
            {
                return default(T);
            }
            return ToResult<T>(result.Data);
        }

        /// <summary>
        /// 以JSON POST请求（可附加请求头），响应按T反序列化；请求失败时抛出异常
        /// </summary>
        public static T HttpPost<T>(string url, object param, Dictionary<string, string> headers = null)
        {
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                client.Headers[HttpRequestHeader.ContentType] = "application/json; charset=utf-8";
                if (headers != null)
                {
                    foreach (KeyValuePair<string, string> header in headers)
                    {
                        client.Headers[header.Key] = header.Value;
                    }
                }
                string body = param as string ?? JsonConvert.SerializeObject(param);
                return ToResult<T>(client.UploadString(url, "POST", body));
            }
        }

        /// <summary>
        /// 以XML正文POST到第三方接口，响应按T反序列化；请求失败时抛出异常
        /// </summary>
        public static T RequestToThird<T>(string url, string xml)
        {
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                client.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
                return ToResult<T>(client.UploadString(url, "POST", xml));
            }
        }

        /// <summary>
        /// GET请求，响应按T反序列化；请求失败时抛出异常
        /// </summary>
        public static T Get<T>(string url)
        {
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                return ToResult<T>(client.DownloadString(url));
            }
        }

        private static T ToResult<T>(string data)
        {
            if (typeof(T) == typeof(string))
            {
                return (T)(object)data;
            }
            return JsonConvert.DeserializeObject<T>(data);
        }

        /// <summary>
        /// Unix时间戳（秒）
        /// </summary>
        public static string GetTimeStamp(DateTime time)
        {
            return ((long)(time.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds).ToString();
        }

        /// <summary>
        /// 下载图片，返回内存流
        /// </summary>
        public static Stream GetImgStream(string url)
        {
            using (WebClient client = new WebClient())
            {
                return new MemoryStream(client.DownloadData(url));
            }
        }
    }
}
