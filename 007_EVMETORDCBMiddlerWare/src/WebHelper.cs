/*
 * Provides JSON conversion helpers and HTTP calls that send a body to a URL and return the
 * response text with its JSON string wrapping removed. InovkeQuery sends a string and InovkeQuery2
 * sends raw bytes. Both set the same headers and write a body for any method other than GET. When
 * getting or reading the response fails, they log through Logger and return an empty string.
 * Request creation and body writing happen before the try block, so failures there reach the
 * caller.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Text.RegularExpressions;

namespace EVMETOR.DCBMiddlerWare
{
    /// <summary>
    /// http请求调用
    /// </summary>
    public static class WebHelper
    {

        /// <summary>
        /// 对象转换为json字符串
        /// </summary>
        /// <param name="obj">对象</param>
        /// <returns>json字符串</returns>
        public static string ObjectToJsonString(Object obj)
        {
            // Uses Json.NET defaults, so byte arrays become base64 strings.
            return JsonConvert.SerializeObject(obj);
        }
        /// <summary>
        /// Turns a regex match of the form \/Date(milliseconds)\/ into a yyyy-MM-dd HH:mm:ss
        /// string; any parse failure yields an empty string.
        /// </summary>
        private static string GetDatetimeString2(Match m)
        {
            string result = "";
            try
            {
                string datetimeString = m.Groups[0].Value;
                datetimeString = datetimeString.Replace("\\/Date(", "");
                datetimeString = datetimeString.Replace(")\\/", "");

                DateTime baseDT = new DateTime(1970, 1, 1);
                baseDT = baseDT.AddMilliseconds(long.Parse(datetimeString));
                // The base date has unspecified kind, so ToUniversalTime treats the value as local
                // time and shifts it by the machine's offset.
                baseDT = baseDT.ToUniversalTime();
                result = baseDT.ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch
            {
            }
            return result;
        }
        /// <summary>
        /// 将 JSON 字符串转换为对象
        /// </summary>
        /// <param name="jsonString"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static object JsonToObject(string jsonString, object obj)
        {
            // obj only supplies the target type; a new object is read from the UTF-8 bytes and
            // returned, and obj itself is not filled.
            DataContractJsonSerializer json = new DataContractJsonSerializer(obj.GetType());
            MemoryStream stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(jsonString));
            return json.ReadObject(stream);
        }
        /// <summary>
        /// 远程调用
        /// </summary>
        /// <param name="argument"></param>
        /// <param name="url"></param>
        /// <param name="method"></param>
        /// <returns></returns>
        public static string InovkeQuery(string argument, string url, string method)
        {
            string strresult = argument;
            byte[] bs = Encoding.UTF8.GetBytes(strresult);

            HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
            request.Method = method;
            request.KeepAlive = true;
            request.Headers.Add("ContentLength", bs.Length.ToString());


            // GET sends no body, and both branches set the same content type.
            if (method.ToLower() == "get")
            {
                request.ContentType = "application/text";
            }
            else
            {
                request.ContentType = "application/text";
                // bs only feeds the header value, and the body itself is written as text through
                // this StreamWriter.
                using (StreamWriter writer = new StreamWriter(request.GetRequestStream()))
                {
                    writer.Write(strresult);
                }

            }
            try
            {
                // GetResponse throws WebException both for connection failures and for non-success
                // status codes, and the catch logs it and falls through to the empty return.
                Stream responseStream = (request.GetResponse() as HttpWebResponse).GetResponseStream();

                string result = "";
                using (StreamReader sr = new StreamReader(responseStream))
                {
                    result = sr.ReadToEnd();
                }


                // Unwraps a reply the server sent as a JSON string: a quoted body like
                // "{\"Code\":0}" becomes {"Code":0} once every backslash and one leading and one
                // trailing quote are removed. Backslashes inside values are removed as well.
                result = result.Replace("\\", "");
                if (result.StartsWith("\""))
                {
                    result = result.Substring(1);
                }

                if (result.EndsWith("\""))
                {
                    result = result.Substring(0, result.Length - 1);
                }
                return result;
            }
            catch (Exception ex)
            {
                Logger.Error("url:" + url + " 远程连接报错:" + ex.ToString());

            }
            return string.Empty;
        }
        /// <summary>
        /// 远程调用
        /// </summary>
        /// <param name="argument"></param>
        /// <param name="url"></param>
        /// <param name="method"></param>
        /// <returns></returns>
        public static string InovkeQuery2(byte[] argument, string url, string method)
        {
            byte[] bs = argument;


            HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
            request.Method = method;
            request.KeepAlive = true;
            request.Headers.Add("ContentLength", bs.Length.ToString());


            if (method.ToLower() == "get")
            {
                request.ContentType = "application/text";
            }
            else
            {
                request.ContentType = "application/text";
                using (Stream writer = request.GetRequestStream())
                {
                    // The bytes are written unchanged, so the caller decides their encoding.
                    writer.Write(bs, 0, bs.Length);
                }

            }
            try
            {
                Stream responseStream = (request.GetResponse() as HttpWebResponse).GetResponseStream();

                string result = "";
                using (StreamReader sr = new StreamReader(responseStream))
                {
                    result = sr.ReadToEnd();
                }


                // Same unwrapping of a JSON string reply as in InovkeQuery.
                result = result.Replace("\\", "");
                if (result.StartsWith("\""))
                {
                    result = result.Substring(1);
                }

                if (result.EndsWith("\""))
                {
                    result = result.Substring(0, result.Length - 1);
                }
                return result;
            }
            catch (Exception ex)
            {
                Logger.Error("url:" + url + " 远程连接报错:" + ex.ToString());

            }
            return string.Empty;
        }
    }
}
