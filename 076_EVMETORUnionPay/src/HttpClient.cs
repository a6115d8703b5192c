using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Newtonsoft.Json;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 支付接口的 HTTP 与 JSON 工具
    /// </summary>
    public static class HttpClient
    {
        /// <summary>
        /// 超时或连接中断等通讯异常：此时交易结果不明，须查询确认
        /// </summary>
        public static bool ContainsSpecMsg(string message)
        {
            if (string.IsNullOrEmpty(message))
                return false;
            string[] marks = { "超时", "timed out", "timeout", "连接被关闭", "connection was closed", "无法连接", "Unable to connect", "基础连接已经关闭", "underlying connection was closed", "远程主机强迫关闭", "forcibly closed", "NameResolutionFailure", "无法解析" };
            return marks.Any(m => message.IndexOf(m, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        public static string SerializeObject(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        /// <summary>
        /// 序列化，值为 null 的成员不输出
        /// </summary>
        public static string SerializeObject_new(object obj)
        {
            return JsonConvert.SerializeObject(obj, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
        }

        /// <summary>
        /// 序列化（报文校验签名用），值为 null 的成员不输出
        /// </summary>
        public static string SerializeObject_check(object obj)
        {
            return SerializeObject_new(obj);
        }

        public static T DeserializeObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        /// <summary>
        /// \uXXXX 转为字符
        /// </summary>
        public static string Unicode2String(string source)
        {
            if (string.IsNullOrEmpty(source))
                return source;
            return Regex.Replace(source, @"\\u([0-9a-fA-F]{4})", m => ((char)Convert.ToInt32(m.Groups[1].Value, 16)).ToString());
        }

        public static string UrlEncode(string value, Encoding encoding)
        {
            return HttpUtility.UrlEncode(value, encoding);
        }

        private static string Send(string url, string method, byte[] body, string contentType, string accept, IDictionary<string, string> headers, int timeout, int readWriteTimeout, Encoding encoding)
        {
            if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
                ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            request.Timeout = timeout;
            request.ReadWriteTimeout = readWriteTimeout;
            if (!string.IsNullOrEmpty(accept))
                request.Accept = accept;
            if (headers != null)
                foreach (KeyValuePair<string, string> h in headers)
                    request.Headers[h.Key] = h.Value;
            if (body != null && method == "POST")
            {
                request.ContentType = contentType;
                request.ContentLength = body.Length;
                using (Stream s = request.GetRequestStream())
                    s.Write(body, 0, body.Length);
            }
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding))
                return reader.ReadToEnd();
        }

        /// <summary>
        /// POST JSON，超时以秒计
        /// </summary>
        public static string HttpReqJson(string url, string json, int timeoutSeconds, Encoding encoding = null)
        {
            encoding = encoding ?? Encoding.UTF8;
            return Send(url, "POST", encoding.GetBytes(json ?? string.Empty), "application/json;charset=" + encoding.WebName, "application/json", null, timeoutSeconds * 1000, timeoutSeconds * 1000, encoding);
        }

        /// <summary>
        /// POST JSON（TLS 1.2），超时以秒计
        /// </summary>
        public static string HttpReqJsontls12(string url, string json, int timeoutSeconds)
        {
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
            return HttpReqJson(url, json, timeoutSeconds);
        }

        /// <summary>
        /// POST 表单数据（已拼好的 key=value&amp;...）
        /// </summary>
        public static string Post(string url, string data)
        {
            return Send(url, "POST", Encoding.UTF8.GetBytes(data ?? string.Empty), "application/x-www-form-urlencoded;charset=utf-8", null, null, 60000, 60000, Encoding.UTF8);
        }

        /// <summary>
        /// POST 表单数据（键值对）
        /// </summary>
        public static string postwithmap(string url, Dictionary<string, string> map)
        {
            string data = string.Join("&", map.Select(kv => kv.Key + "=" + HttpUtility.UrlEncode(kv.Value ?? string.Empty, Encoding.UTF8)));
            return Post(url, data);
        }

        public static string SendData(string url, string data, IDictionary<string, string> headers, bool isPost, int timeout, int readWriteTimeout)
        {
            return SendData_Ex(url, data, headers, "application/json;charset=utf-8", "application/json", isPost, timeout, readWriteTimeout);
        }

        public static string SendData_Ex(string url, string data, IDictionary<string, string> headers, string contentType, string accept, bool isPost, int timeout, int readWriteTimeout)
        {
            return Send(url, isPost ? "POST" : "GET", isPost ? Encoding.UTF8.GetBytes(data ?? string.Empty) : null, contentType, accept, headers, timeout, readWriteTimeout, Encoding.UTF8);
        }

        public static string SendData_Ex2(string url, string data, IDictionary<string, string> headers, string contentType, string accept, bool isPost, int timeout, int readWriteTimeout)
        {
            return SendData_Ex(url, data, headers, contentType, accept, isPost, timeout, readWriteTimeout);
        }
    }
}
