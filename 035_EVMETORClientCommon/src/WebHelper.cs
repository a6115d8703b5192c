/*
 * Serialises objects to JSON and sends string bodies over HTTP. ObjectToJsonString uses
 * DataContractJsonSerializer, then rewrites its date tokens through GetDatetimeString2 and drops
 * backslashes. The three request methods share one pattern. Each creates an HttpWebRequest, writes
 * the body for non-GET calls and reads the reply. It then removes every backslash, strips one
 * surrounding quote pair and turns response errors into a logged, prefixed failure string instead
 * of an exception. They differ in content type, method choice, headers and timeout.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization.Json;
using System.IO;
using EVMETOR.Middleware;
using System.Net;
using System.Text.RegularExpressions;

namespace EVMETOR.Client.Common
{
    /// <summary>
    /// WEB助手类
    /// </summary>
    public static class WebHelper
    {
       

        /// <summary>
        /// 对象转换成Jons序列化
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string ObjectToJsonString(object obj)
        {
            // Null yields an empty string, not "null".
            if (obj == null) return "";

            DataContractJsonSerializer json = new DataContractJsonSerializer(obj.GetType());//序列化对象
            using (MemoryStream stream = new MemoryStream())
            {
                json.WriteObject(stream, obj);
                stream.Flush();
                // The serializer escapes slashes, so dates appear as \/Date(ms)\/ and the pattern
                // below matches those backslashes literally.
                string jsonDateStr = Encoding.UTF8.GetString(stream.ToArray(), 0, (int)stream.Length);
                MatchEvaluator ConvertJsonDateToDateString = new MatchEvaluator(GetDatetimeString2);
                // A match needs the digits to be followed directly by the closing parenthesis, so
                // a value with a minus sign or a time-zone offset is left unchanged.
                string pattern = "\\\\/Date\\(\\d+\\)\\\\/";
                Regex reg = new Regex(pattern);
                jsonDateStr = reg.Replace(jsonDateStr, ConvertJsonDateToDateString);
               
                // Strips every remaining backslash, including those that escape quotes or other
                // characters inside string values.
                jsonDateStr = jsonDateStr.Replace("\\", "");
                return jsonDateStr;
            }
        }
        /// <summary>
        /// 将Json序列化的时间由/Date(1294499956278)转为字符串
        /// </summary>
        private static string GetDatetimeString2(Match m)
        {
            // If parsing fails the result is an empty string, so the matched date is replaced by
            // nothing.
            string result = "";
            try
            {
                string matchstr = m.Groups[0].Value;
                matchstr = matchstr.Replace("\\/Date(", "");
                matchstr = matchstr.Replace(")\\/", "");
                // Milliseconds are added to 1970-01-01 of unspecified kind, so \/Date(86400000)\/
                // gives 1970-01-02 00:00:00 here. ToUniversalTime then treats that value as local
                // time and shifts it by the machine's offset before formatting.
                DateTime dt = new DateTime(1970, 1, 1);
                dt = dt.AddMilliseconds(long.Parse(matchstr));
                dt = dt.ToUniversalTime();
                result = dt.ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch { }
            return result;
        }



        /// <summary>
        /// web调用 传入对象
        /// </summary>
        /// <param name="argument">传入对象</param>
        /// <param name="url"></param>
        /// <param name="method">请求类型</param>
        /// <returns></returns>
        public static string InovkeQuery(string argument, string url, string method)
        {
            // Sends argument as a UTF-8 body for any method other than GET, which is compared
            // case-insensitively. For GET the body is not sent. A null argument throws from
            // GetBytes.
            string arg = argument;
            byte[] btBodys = Encoding.UTF8.GetBytes(arg); 
            string arg1 = url;
            HttpWebRequest request = WebRequest.Create(arg1) as HttpWebRequest;
            request.Method = method;
            request.KeepAlive = true;
            // Adds a custom header named literally ContentLength that carries the UTF-8 byte
            // count. It is separate from the standard Content-Length header.
            request.Headers.Add("ContentLength", btBodys.Length.ToString());
            if (method.ToLower() == "get")
            {
                request.ContentType = "application/text";
            }
            else {
                request.ContentType = "application/text";
                // Opening and writing the request stream happen outside the try, so failures here
                // reach the caller as exceptions rather than as the failure string.
                Stream outStream = request.GetRequestStream();
                using (StreamWriter sw = new StreamWriter(outStream))
                {
                    sw.Write(arg);
                }
            }
            try
            {
                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                {
                    Stream resStream = response.GetResponseStream();
                    string strResult = "";
                    using (StreamReader sr = new StreamReader(resStream))
                    {
                        strResult = sr.ReadToEnd();
                    }
                    // Unwraps a JSON-encoded string reply, so "{\"k\":1}" becomes {"k":1}. Only
                    // one quote is removed from each end, and backslashes in the payload are lost
                    // too.
                    strResult = strResult.Replace("\\", "");
                    if (strResult.StartsWith("\""))
                    {
                        strResult = strResult.Substring(1);
                    }
                    if (strResult.EndsWith("\""))
                    {
                        strResult = strResult.Substring(0, strResult.Length - 1);
                    }
                    return strResult;
                }
            }
            catch (Exception e)
            {
                // The exception's own message goes only into the returned text. Callers detect
                // failure by the 调用失败： prefix.
                Logger.Error(new Exception("url:" + url + " 远程连接报错！"), true);
                return "调用失败：" + e.Message;
            }

        }

        /// <summary>
        /// web调用 传入对象(包头信息)
        /// </summary>
        /// <param name="headers">请求头信息</param>
        /// <param name="argument">传入对象</param>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string PostInovkeByKzYQuery(Dictionary<string,string> headers,string argument, string url)
        {
            // Always POSTs as text/plain with a 10-second timeout and copies each supplied header.
            // A null dictionary sends no extra headers. Headers.Add rejects restricted names such
            // as Content-Type with an ArgumentException.
            string arg = argument;
            byte[] btBodys = Encoding.UTF8.GetBytes(arg);
            string arg1 = url;
            HttpWebRequest request = WebRequest.Create(arg1) as HttpWebRequest;
            request.Method = "POST";
            request.KeepAlive = true;
            request.Headers.Add("ContentLength", btBodys.Length.ToString());
            request.Timeout = 10000;//设置10秒超时
            if (headers != null)  {
                foreach (var key in headers.Keys)
                {
                    string ovalue = "";
                    // The key comes from Keys, so TryGetValue always finds it.
                    headers.TryGetValue(key,out ovalue);
                    request.Headers.Add(key,ovalue);
                }
            }
            request.ContentType = "text/plain";
            
            // As in InovkeQuery, failures on the request stream are thrown rather than returned,
            // including a timeout while connecting.
            Stream outStream = request.GetRequestStream();
            using (StreamWriter sw = new StreamWriter(outStream))
            {
                sw.Write(arg);
            }
            try
            {
                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                {
                    Stream resStream = response.GetResponseStream();
                    string strResult = "";
                    using (StreamReader sr = new StreamReader(resStream))
                    {
                        strResult = sr.ReadToEnd();
                    }
                    // Uses the same unwrapping as InovkeQuery: all backslashes are removed, then
                    // one leading and one trailing quote.
                    strResult = strResult.Replace("\\", "");
                    if (strResult.StartsWith("\""))
                    {
                        strResult = strResult.Substring(1);
                    }
                    if (strResult.EndsWith("\""))
                    {
                        strResult = strResult.Substring(0, strResult.Length - 1);
                    }
                    return strResult;
                }
            }
            catch (Exception e)
            {
                // Only the URL is logged. The underlying message is returned after the 调用失败：
                // prefix.
                Logger.Error(new Exception("url:" + url + " 远程连接报错！"), true);
                return "调用失败：" + e.Message;
            }

        }
        /// <summary>
        /// web调用 传入xml形式的参数
        /// </summary>
        /// <param name="argument">传入对象</param>
        /// <param name="url"></param>
        /// <param name="method">请求类型</param>
        /// <returns></returns>
        public static string InovkeQueryByXml(string argument, string url, string method)
        {
            // Follows the same flow as InovkeQuery but declares XML with a UTF-8 charset. The
            // content type is set the same way for GET and other methods, and only non-GET calls
            // write the body.
            string arg = argument;
            byte[] btBodys = Encoding.UTF8.GetBytes(arg);
            string arg1 = url;
            HttpWebRequest request = WebRequest.Create(arg1) as HttpWebRequest;
            request.Method = method;
            request.KeepAlive = true;
            request.Headers.Add("ContentLength", btBodys.Length.ToString());
            if (method.ToLower() == "get")
            {
                request.ContentType = "application/xml;charset=utf-8";
            }
            else
            {
                request.ContentType = "application/xml;charset=utf-8";
                Stream outStream = request.GetRequestStream();
                using (StreamWriter sw = new StreamWriter(outStream))
                {
                    sw.Write(arg);
                }
            }
            try
            {
                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                {
                    Stream resStream = response.GetResponseStream();
                    string strResult = "";
                    using (StreamReader sr = new StreamReader(resStream))
                    {
                        strResult = sr.ReadToEnd();
                    }
                    // Backslash removal applies to XML replies as well, so any backslash in
                    // element text is dropped.
                    strResult = strResult.Replace("\\", "");
                    if (strResult.StartsWith("\""))
                    {
                        strResult = strResult.Substring(1);
                    }
                    if (strResult.EndsWith("\""))
                    {
                        strResult = strResult.Substring(0, strResult.Length - 1);
                    }
                    return strResult;
                }
            }
            catch (Exception e)
            {
                // Returns the failure string instead of throwing, like the other two request
                // methods.
                Logger.Error(new Exception("url:" + url + " 远程连接报错！"), true);
                return "调用失败：" + e.Message;
            }

        }


      
    }
}
