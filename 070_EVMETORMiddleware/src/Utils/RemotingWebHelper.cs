/*
 * Converts objects to and from JSON text, and sends string payloads over HTTP to return the reply
 * body as text. ObjectToJsonString serializes with DataContractJsonSerializer, then passes each
 * \/Date(...)\/ token to GetDatetimeString2, which rewrites it as "yyyy-MM-dd HH:mm:ss".
 * JsonToObject reads JSON back into a new object of a sample's runtime type. InovkeQuery and
 * InovkeQueryTypeJson build one request per call, write the argument as the body unless the method
 * is GET, and strip JSON string quoting from the reply. The class keeps no state between calls.
 */
using System.Net;
using System.IO;
using System;
using System.Data;
using System.Text;

using System.Reflection;
using System.Data.SqlClient;
using EVMETOR.Core;
using System.Data.OleDb;
using AutoMapper;
using EVMETOR.Win;
using Castle.Core.Interceptor;
using System.ServiceModel;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json.Converters;
using System.Text.RegularExpressions;
using Npgsql;

namespace EVMETOR.Middleware.Utils
{
    public static class RemotingWebHelper
    {
        #region obj transform

        /// <summary>
        /// For a value whose type implements IConvertible, returns its plain ToString text, except
        /// that DateTime is formatted as "yyyy-MM-dd HH:mm:ss". Any other object is serialized with
        /// Json.NET using the same date format. For example, the string abc comes back without
        /// quotes, while an array becomes JSON text. arg must not be null, since GetType is called
        /// on it.
        /// </summary>
        private static string GetJsonValue(object arg)
        {
            string tempJsonVal = string.Empty;
            // FindInterfaces calls MyInterfaceFilter once for each interface the type implements,
            // passing the criteria string, so a non-empty result means IConvertible was found by
            // full name.
            if (arg.GetType().FindInterfaces(new TypeFilter(MyInterfaceFilter), "System.IConvertible").Length > 0)
            {
                if (typeof(System.DateTime) == arg.GetType())
                {
                    tempJsonVal = System.Convert.ToDateTime(arg).ToString("yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    return arg.ToString();
                }
            }
            else
            {
                tempJsonVal = JsonConvert.SerializeObject(arg, new JsonConverter[]{new IsoDateTimeConverter() { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" } });
            }
            return tempJsonVal;
        }
        /// <summary>
        /// Matches by comparing the interface's full name text with the criteria's text, so only
        /// System.IConvertible matches, not another type with the same short name.
        /// </summary>
        private static bool MyInterfaceFilter(Type typeObj, Object criteriaObj)
        {
            if (typeObj.ToString() == criteriaObj.ToString())
                return true;
            else
                return false;
        }
        /// <summary>
        /// 将obj转化成Json
        /// </summary>
        /// <param name="obj">object to serialize</param>
        /// <returns></returns>
        public static string ObjectToJsonString(object obj)
        {
            // A null object gives an empty string rather than the JSON literal null, because the
            // serializer below needs the object's type.
            if (obj == null)
            {
                return "";
            }
            // The serializer is built for the runtime type, so that type's data contract
            // attributes decide which members appear.
            DataContractJsonSerializer jsonSerial = new DataContractJsonSerializer(obj.GetType());
            using (MemoryStream mStream = new MemoryStream())
            {
                jsonSerial.WriteObject(mStream, obj);
                mStream.Flush();

                // DataContractJsonSerializer writes UTF-8 by default, so the whole buffer is
                // decoded with the same encoding.
                string resultStr = Encoding.UTF8.GetString(mStream.ToArray(), 0, (int)mStream.Length);

                MatchEvaluator matchEvaluator = new MatchEvaluator(GetDatetimeString2);
                // This matches a non-negative millisecond count with an optional +hhmm or -hhmm
                // offset; any other date text is left as it is.
                Regex rep = new Regex(@"\\/Date\((\d+)([+-]\d{4})?\)\\/");
                // Only the token inside the quotes is replaced, so the quotes stay. For example,
                // "\/Date(1000)\/" with no offset becomes "1970-01-01 00:00:01".
                resultStr = rep.Replace(resultStr, matchEvaluator);

                return resultStr;
            }
        }

        /// <summary>
        /// Turns one regex match into formatted text. If parsing or adding fails, for example
        /// digits too large for a long, the empty result replaces the token with nothing.
        /// </summary>
        private static string GetDatetimeString2(Match m)
        {
            string res = "";
            try
            {
                string result = m.Groups[1].Value;
                // The count is milliseconds from the UTC epoch. A token with an offset came from a
                // local or unspecified-kind value, so it is shown in the machine's local time.
                DateTime time = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                time = time.AddMilliseconds(long.Parse(result));
                if (m.Groups[2].Success)
                {
                    // The offset in the token is used only as a flag. The shown time follows the
                    // time zone of the machine running this code, not the offset's value.
                    time = time.ToLocalTime();
                }
                res = time.ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch
            {
            }
            return res;
        }

        /// <summary>
        /// 将Json转化成obj
        /// </summary>
        /// <param name="jsonString"></param>
        /// <param name="obj">object class name</param>
        /// <returns></returns>
        public static object JsonToObject(string jsonString, object obj)
        {
            // obj only supplies the target type and its values are not read. The caller casts the
            // returned new instance.
            DataContractJsonSerializer datecon = new DataContractJsonSerializer(obj.GetType());

            MemoryStream mStream = new MemoryStream(Encoding.UTF8.GetBytes(jsonString));
            return datecon.ReadObject(mStream);
        }
        #endregion

        #region Act

        public static string InovkeQuery(string argument, string url, string method)
        {

            // The argument string is the request body, and btBodys is used only to measure its
            // byte length.
            string Url = argument;
            //将字符串转换为字节   
            byte[] btBodys = Encoding.UTF8.GetBytes(Url);
            HttpWebRequest httpWebRequest = WebRequest.Create(url)as HttpWebRequest;
            httpWebRequest.Method = method;
            httpWebRequest.KeepAlive = true;
            // This adds a custom header named "ContentLength", which is separate from the standard
            // Content-Length header.
            httpWebRequest.Headers.Add("ContentLength", btBodys.Length.ToString());
            if (method.ToLower() == "get")
            {
                httpWebRequest.ContentType = "application/text";
            }
            else
            {
                httpWebRequest.ContentType = "application/text";
                // The request stream is opened before the try block, so connection or write errors
                // here reach the caller instead of being logged.
                using (StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    streamWriter.Write(Url);
                }
            }
            //send it 
            try
            {
                //返回Response对象 		
                HttpWebResponse httpResponse = httpWebRequest.GetResponse() as HttpWebResponse;
                System.IO.Stream stream = null;
                //声明一个StreamReader读取HttpResponse的数据     
                stream = httpResponse.GetResponseStream();
                string responseText = "";
                using (StreamReader streamReader = new StreamReader(stream))
                {
                    responseText = streamReader.ReadToEnd();
                }
                // This unwraps a reply that is a JSON string: "{\"a\":1}" becomes {"a":1}.
                if (responseText.Length > 1 && responseText.StartsWith("\"") && responseText.EndsWith("\""))
                {
                    responseText = JsonConvert.DeserializeObject<string>(responseText);
                }
                // After unwrapping, any remaining leading or trailing quote is trimmed once. For
                // example, a reply "abc with only an opening quote becomes abc.
                if (responseText.StartsWith("\""))
                {
                    responseText = responseText.Substring(1);
                }
                if ( responseText.EndsWith ("\""))
                {
                    responseText = responseText.Substring (0, responseText.Length-1);
                }
                return responseText;
            }
            catch (Exception e)
            {
                // Errors from GetResponse, including WebException for non-success HTTP status, are
                // logged with the url. The empty result cannot be told apart from an empty reply
                // body.
                Logger.Error("url:" + url + " 远程连接报错:" + e.ToString());
                return  string.Empty;
            }
        }
        /// <summary>
        /// Behaves like InovkeQuery, except that non-GET bodies are labelled application/json and
        /// failures return the exception text.
        /// </summary>
        public static string InovkeQueryTypeJson(string argument, string url, string method)
        {
            string Url = argument;
            //将字符串转换为字节   
            byte[] btBodys = Encoding.UTF8.GetBytes(Url);
            HttpWebRequest httpWebRequest = WebRequest.Create(url) as HttpWebRequest;
            httpWebRequest.Method = method;
            httpWebRequest.KeepAlive = true;
            httpWebRequest.Headers.Add("ContentLength", btBodys.Length.ToString());
            if (method.ToLower() == "get")
            {
                httpWebRequest.ContentType = "application/text";
            }
            else
            {
                httpWebRequest.ContentType = "application/json";
                using (StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    streamWriter.Write(Url);
                }
            }
            //send it 
            try
            {
                //返回Response对象 		
                HttpWebResponse httpResponse = httpWebRequest.GetResponse() as HttpWebResponse;
                System.IO.Stream stream = null;
                //声明一个StreamReader读取HttpResponse的数据     
                stream = httpResponse.GetResponseStream();
                string responseText = "";
                using (StreamReader streamReader = new StreamReader(stream))
                {
                    responseText = streamReader.ReadToEnd();
                }
                if (responseText.Length > 1 && responseText.StartsWith("\"") && responseText.EndsWith("\""))
                {
                    responseText = JsonConvert.DeserializeObject<string>(responseText);
                }
                if (responseText.StartsWith("\""))
                {
                    responseText = responseText.Substring(1);
                }
                if (responseText.EndsWith("\""))
                {
                    responseText = responseText.Substring(0, responseText.Length - 1);
                }
                return responseText;
            }
            catch (Exception e)
            {
                Logger.Error("url:" + url + " 远程连接报错:" + e.ToString());
                // The exception text comes back in place of a reply body, so callers must
                // recognise it themselves.
                return e.ToString();
            }
        }
        #endregion
    }
}
