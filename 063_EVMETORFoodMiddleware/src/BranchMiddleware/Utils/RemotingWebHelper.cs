namespace EVMETOR.Food.Middleware.BranchMiddleware.Utils
{
    using System;
    using System.IO;
    using System.IO.Compression;
    using System.Net;
    using System.Reflection;
    using System.Reflection.Emit;
    using System.Runtime.Serialization.Json;
    using System.Text;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Defines the <see cref="RemotingWebHelper" />.
    /// </summary>
    public static class RemotingWebHelper
    {
        /// <summary>
        /// The GetJsonValue.
        /// </summary>
        /// <param name="arg">The arg<see cref="object"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        static string GetJsonValue(object arg)
        {
            string str = string.Empty;
            // Only types implementing System.IConvertible (numbers, strings, enums, DateTime and
            // the like) are written as plain text. Everything else becomes JSON. The arg parameter
            // must not be null, because GetType throws on null.
            Type[] convertibleInterfaces = arg.GetType().FindInterfaces(new TypeFilter(RemotingWebHelper.MyInterfaceFilter), "System.IConvertible");
            if (convertibleInterfaces.Length > 0)
            {
                if (typeof(DateTime) == arg.GetType())
                {
                    // Bare DateTime values use the same "yyyy-MM-dd HH:mm:ss" layout as the
                    // converter below, so a date looks the same on its own and inside an object.
                    str = Convert.ToDateTime(arg).ToString("yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    str = arg.ToString();
                }
            }
            else
            {
                Newtonsoft.Json.JsonConverter[] converters = new Newtonsoft.Json.JsonConverter[] { new Newtonsoft.Json.Converters.IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" } };

                str = Newtonsoft.Json.JsonConvert.SerializeObject(arg, converters);
            }
            return str;
        }

        /// <summary>
        /// The MyInterfaceFilter.
        /// </summary>
        /// <param name="typeObj">The typeObj<see cref="Type"/>.</param>
        /// <param name="criteriaObj">The criteriaObj<see cref="object"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        static bool MyInterfaceFilter(Type typeObj, object criteriaObj)
        {
            // Exact, case-sensitive match of the type's full name against the name passed as
            // criteria.
            if (typeObj.ToString() == criteriaObj.ToString())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The ObjectToJsonString.
        /// </summary>
        /// <param name="obj">The obj<see cref="object"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        public static string ObjectToJsonString(object obj)
        {
            // A null input gives an empty string, not the JSON literal null.
            if (obj == null)
            {
                return "";
            }
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(obj.GetType());
            using (MemoryStream stream = new MemoryStream())
            {
                serializer.WriteObject(stream, obj);
                stream.Flush();
                string json = Encoding.UTF8.GetString(stream.ToArray(), 0, (int) stream.Length);
                MatchEvaluator evaluator = new MatchEvaluator(RemotingWebHelper.GetDatetimeString2);

                // Matches the escaped text \/Date(digits)\/ as DataContractJsonSerializer writes
                // it, with an optional +hhmm or -hhmm offset after the digits. Any other text
                // inside Date( ) is left unconverted.
                string pattern = "\\\\/Date\\((\\d+)([+-]\\d{4})?\\)\\\\/";
                Regex regex = new Regex(pattern);
                json = regex.Replace(json, evaluator);
                // Other escapes in the text are kept as written by the serializer.
                return json;
            }
        }
        /// <summary>
        /// The GetDatetimeString2.
        /// </summary>
        /// <param name="m">The m<see cref="Match"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        private static string GetDatetimeString2(Match m)
        {
            string s = "";
            try
            {
                string milliseconds = m.Groups[1].Value;
                milliseconds = milliseconds.Replace("\\/Date(", "");
                milliseconds = milliseconds.Replace(")\\/", "");
                // The digits are milliseconds from 1970-01-01. For example, Date(0) gives
                // 1970-01-01 00:00:00 before the next step.
                DateTime time = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                time = time.AddMilliseconds((double) long.Parse(milliseconds));
                // A token with an offset came from a local or unspecified-kind value, so it is
                // shown in the machine's local time. A token without an offset stays in UTC.
                if (m.Groups[2].Success)
                {
                    time = time.ToLocalTime();
                }
                s = time.ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch
            {
            }
            // If parsing fails, for example when the digits exceed the long range, the result is
            // empty, so the date token is replaced with nothing.
            return s;
        }

        /// <summary>
        /// The JsonToObject.
        /// </summary>
        /// <param name="jsonString">The jsonString<see cref="string"/>.</param>
        /// <param name="obj">The obj<see cref="object"/>.</param>
        /// <returns>The <see cref="object"/>.</returns>
        public static object JsonToObject(string jsonString, object obj)
        {
            // The obj parameter only supplies the target type. Its contents are not read, and a
            // new instance is returned.
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(obj.GetType());
            MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(jsonString));
            return serializer.ReadObject(stream);
        }

        /// <summary>
        /// The InovkeQuery.
        /// </summary>
        /// <param name="argument">The argument<see cref="string"/>.</param>
        /// <param name="url">The url<see cref="string"/>.</param>
        /// <param name="method">The method<see cref="string"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        public static string InovkeQuery(string argument, string url, string method)
        {
            string requestString = argument;
            byte[] requestBytes = Encoding.UTF8.GetBytes(requestString);


            
            HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
            request.Method = method;

            request.KeepAlive = true;
            request.Headers.Add("ContentLength", requestBytes.Length.ToString());
            // The method check ignores case. GET sends no body.
            if (method.ToLower() == "get")
            {
                request.ContentType = "application/text";
            }
            else
            {
                request.ContentType = "application/text";
                // Opening the request stream is outside the try block, so a failure here goes to
                // the caller instead of being logged.
                Stream requestStream = request.GetRequestStream();
                using (StreamWriter writer = new StreamWriter(requestStream))
                {
                    writer.Write(requestString);
                }
            }

            try
            {
                HttpWebResponse response = request.GetResponse() as HttpWebResponse;
                Stream responseStream = response.GetResponseStream();
                string responseText = "";
                using (StreamReader reader = new StreamReader(responseStream))
                {
                    responseText = reader.ReadToEnd();
                }
                // This unwraps a string-encoded reply. The raw body "{\"a\":1}" is decoded as a
                // JSON string, which leaves {"a":1}.
                if (responseText.Length > 1 && responseText.StartsWith("\"") && responseText.EndsWith("\""))
                {
                    responseText = Newtonsoft.Json.JsonConvert.DeserializeObject<string>(responseText);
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
            catch (Exception ex)
            {
                Logger.Error("url:" + url + " 远程连接报错:" + ex.ToString());
                // Any failure gives an empty string after logging.
                return string.Empty;
            }
        }



        /// <summary>
        /// The InovkeQueryTypeJson.
        /// </summary>
        /// <param name="argument">The argument<see cref="string"/>.</param>
        /// <param name="url">The url<see cref="string"/>.</param>
        /// <param name="method">The method<see cref="string"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        public static string InovkeQueryTypeJson(string argument, string url, string method)
        {
            string requestString = argument;
            byte[] requestBytes = Encoding.UTF8.GetBytes(requestString);


            
            HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
            request.Method = method;

            request.KeepAlive = true;
            request.Headers.Add("ContentLength", requestBytes.Length.ToString());
            if (method.ToLower() == "get")
            {
                request.ContentType = "application/text";
            }
            else
            {
                // Same as InovkeQuery, except that a non-GET body is declared as application/json.
                request.ContentType = "application/json";
                Stream requestStream = request.GetRequestStream();
                using (StreamWriter writer = new StreamWriter(requestStream))
                {
                    writer.Write(requestString);
                }
            }

            try
            {
                HttpWebResponse response = request.GetResponse() as HttpWebResponse;
                Stream responseStream = response.GetResponseStream();
                string responseText = "";
                using (StreamReader reader = new StreamReader(responseStream))
                {
                    responseText = reader.ReadToEnd();
                }
                if (responseText.Length > 1 && responseText.StartsWith("\"") && responseText.EndsWith("\""))
                {
                    responseText = Newtonsoft.Json.JsonConvert.DeserializeObject<string>(responseText);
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
            catch (Exception ex)
            {
                Logger.Error("url:" + url + " 远程连接报错:" + ex.ToString());
                // Unlike InovkeQuery, a failure returns the exception text. A non-empty result is
                // therefore not proof of success.
                return ex.ToString();
            }
        }
    }
}
