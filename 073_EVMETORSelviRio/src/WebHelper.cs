/*
 * JSON and HTTP helpers. ObjectToJsonString and JsonToObject convert through
 * DataContractJsonSerializer using UTF-8, and InovkeQuery sends a raw string body and returns the
 * reply text after stripping the string-quoting the server wraps around its JSON.
 */
using System;
using System.Net;
using System.Text;
using System.IO;
using System.Runtime.Serialization.Json;

namespace EVMETOR.SelviRio
{
    public static class WebHelper
    {
        public static string ObjectToJsonString<T>(T t)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
            using (MemoryStream memStream = new MemoryStream())
            {
                serializer.WriteObject(memStream, t);
                // The whole serialized stream is copied back from position 0 and decoded as UTF-8.
                byte[] bytes = new byte[memStream.Length];

                memStream.Position = 0;
                memStream.Read(bytes, 0, (int)memStream.Length);
                return Encoding.UTF8.GetString(bytes);
            }
        }

        public static T JsonToObject<T>(string jsonString)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
            using (MemoryStream mStream = new MemoryStream(Encoding.UTF8.GetBytes(jsonString)))
            {
                return (T)serializer.ReadObject(mStream);
            }
        }

        /// <summary>
        /// argument is sent as the whole body, already signed and serialized, and method is
        /// compared case-insensitively against "get".
        /// </summary>
        public static string InovkeQuery(string argument, string url, string method)
        {
            string responseJsonStr = argument;

            byte[] requestByte = Encoding.UTF8.GetBytes(responseJsonStr);
            string queryUrl = url;

            HttpWebRequest req = WebRequest.Create(queryUrl) as HttpWebRequest;
            req.Method = method;
            req.KeepAlive = true;

            req.Headers.Add("ContentLength", requestByte.Length.ToString());
            if (method.ToLower() == "get")
            {
                req.ContentType = "application/text";
            }
            else
            {
                req.ContentType = "application/text";

                Stream newStream = req.GetRequestStream();
                // Disposing the writer flushes the UTF-8 body and closes the request stream; this
                // has to happen before GetResponse sends the request.
                using (StreamWriter sw = new StreamWriter(newStream))
                {
                    sw.Write(responseJsonStr);

                }
            }

            // Only getting and reading the response are inside the try. HTTP error statuses
            // surface as WebException, which is logged with the URL and rethrown; failures opening
            // the request stream are not logged here.
            try
            {
                HttpWebResponse httpResponse = req.GetResponse() as HttpWebResponse;
                Stream t = httpResponse.GetResponseStream();

                string responseString = "";
                using (StreamReader sr = new StreamReader(t))
                {
                    responseString = sr.ReadToEnd();
                }

                #region  过滤双引号

                // A reply such as "{\"Code\":\"0\"}" loses every backslash, including any inside
                // values, and then one outer quote from each end, leaving {"Code":"0"} for
                // JsonToObject.
                responseString = responseString.Replace("\\", "");
                if (responseString.StartsWith("\""))
                {
                    responseString = responseString.Substring(1);
                }
                if (responseString.EndsWith("\""))
                {
                    responseString = responseString.Substring(0, responseString.Length - 1);
                }

                #endregion
                return responseString;
            }
            catch (Exception e)
            {
                Logger.WriteLog("url:" + url + " 远程连接报错:" + e.ToString());
                throw;
            }
        }
    }
}
