using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace EVMETOR.Balance.AIBalance
{
    /// <summary>
    /// AI秤访问识别服务(HTTP)的帮助类:发送JSON、上传照片和重量,并序列化/反序列化应答。
    /// 地址与密钥来自aibalance.ini,请求头由调用方给出。
    /// </summary>
    public static class AIBalanceHelper
    {
        /// <summary>
        /// 发送JSON:isPost为真时以POST提交json,否则以GET请求url;返回应答正文
        /// </summary>
        public static string SendData(string url, string json, Dictionary<string, string> headers, bool isPost)
        {
            HttpWebRequest request = CreateRequest(url, headers, isPost ? "POST" : "GET");
            if (isPost)
            {
                request.ContentType = "application/json;charset=utf-8";
                byte[] body = Encoding.UTF8.GetBytes(json ?? string.Empty);
                using (Stream stream = request.GetRequestStream())
                    stream.Write(body, 0, body.Length);
            }
            return ReadResponse(request);
        }

        /// <summary>
        /// 以multipart/form-data上传照片文件(字段image)和重量(字段weight,克);返回应答正文
        /// </summary>
        public static string UploadImage(string url, Dictionary<string, string> headers, string imagePath, int weight)
        {
            string boundary = "----AIBalance" + DateTime.Now.Ticks.ToString("x");
            HttpWebRequest request = CreateRequest(url, headers, "POST");
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            using (MemoryStream body = new MemoryStream())
            {
                WriteText(body, string.Format("--{0}\r\nContent-Disposition: form-data; name=\"weight\"\r\n\r\n{1}\r\n", boundary, weight));
                WriteText(body, string.Format("--{0}\r\nContent-Disposition: form-data; name=\"image\"; filename=\"{1}\"\r\nContent-Type: image/jpeg\r\n\r\n", boundary, Path.GetFileName(imagePath)));
                byte[] image = File.ReadAllBytes(imagePath);
                body.Write(image, 0, image.Length);
                WriteText(body, string.Format("\r\n--{0}--\r\n", boundary));
                using (Stream stream = request.GetRequestStream())
                    body.WriteTo(stream);
            }
            return ReadResponse(request);
        }

        public static string SerializeObject(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        public static T DeserializeObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        private static HttpWebRequest CreateRequest(string url, Dictionary<string, string> headers, string method)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            request.Timeout = 30000;
            if (headers != null)
            {
                foreach (KeyValuePair<string, string> header in headers)
                    request.Headers[header.Key] = header.Value;
            }
            return request;
        }

        private static string ReadResponse(HttpWebRequest request)
        {
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                // 服务返回错误状态时,正文里仍是它的应答
                response = (HttpWebResponse)ex.Response;
            }
            using (response)
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                return reader.ReadToEnd();
        }

        private static void WriteText(Stream stream, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
