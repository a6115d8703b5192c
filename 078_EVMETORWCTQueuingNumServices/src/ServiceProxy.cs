/*
 * Sends JSON-serialized arguments to HTTP endpoints and turns the responses back into objects,
 * with endpoint addresses built from the configured base service URL. InovkeService records in the
 * shared static IsConnectToServer flag whether its latest response read worked, so callers can
 * check connectivity after a call. Create picks an implementation of a requested type through
 * AppDomainTypeFinder. ToDataTable reshapes a JSON array of objects into a DataTable.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Net;
using EVMETOR.Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EVMETOR.WCTQueuingNumServices
{
    /// <summary>
    /// 服务代理
    /// </summary>
    public class ServiceProxy
    {

        /// <summary>
        /// Set to true after a response body is read and false when getting or reading the response
        /// throws; a failure while writing the request body happens before the try and leaves it
        /// unchanged.
        /// </summary>
        public static bool IsConnectToServer { get; set; }
        /// <summary>
        /// 调用 HTTP 服务, 支持参数
        /// </summary>
        /// <typeparam name="T">服务返回类型</typeparam>
        /// <param name="argument">参数结果</param>
        /// <param name="url">服务路径</param>
        /// <param name="method">调用方式: POST GET</param>
        /// <returns>T 结果</returns>
        public static T InovkeService<T>(object argument, string url, string method = "POST")
            where T : class
        {
            // A null argument sends an empty body rather than the JSON text null.
            string postData = argument == null ? "" : JsonConvert.SerializeObject(argument);
            byte[] postBytes = Encoding.UTF8.GetBytes(postData);

            var webRequest = WebRequest.Create(url) as HttpWebRequest;
            webRequest.Method = method;
            webRequest.KeepAlive = true;
            webRequest.Headers.Add("ContentLength", postBytes.Length.ToString());
            // GET requests write no body; every other method writes the JSON text to the request
            // stream, which has to happen before GetResponse is called.
            if (method.Equals("get", StringComparison.CurrentCultureIgnoreCase))
            {
                webRequest.ContentType = "application/text;charset=utf-8";
            }
            else
            {
                webRequest.ContentType = "application/text;charset=utf-8";
                // Disposing the writer closes the request stream, which finishes the body before
                // the response is requested.
                using (var requesteStream = new System.IO.StreamWriter(webRequest.GetRequestStream()))
                {
                    requesteStream.Write(postData);
                }
            }

            try
            {
                string s = "";
                var responseStream = (webRequest.GetResponse() as HttpWebResponse).GetResponseStream();
                using (var reader = new System.IO.StreamReader(responseStream))
                {
                    s = reader.ReadToEnd();
                }
          
                IsConnectToServer = true;
                // When T is string the raw response text is returned unparsed, so callers can
                // accept replies that are not JSON.
                if (typeof(T) == typeof(string))
                    return s as T;
                return JsonConvert.DeserializeObject<T>(s);
            }
            catch (Exception e)
            {
                // The flag is cleared before rethrowing, so callers that catch the exception still
                // see the server as unreachable.
                IsConnectToServer = false;
                throw e; 
            }
            
        }

        /// <summary>
        /// 组合地址
        /// </summary>
        /// <param name="relativeAddress"></param>
        /// <returns></returns>
        public static string CombinationAbsoluteServiceUrl(string relativeAddress)
        {
            var baseServiceUrl = WctQueApplictionContext.Current.Config.ServiceUrl;
            // With no configured base URL the result is an empty string whatever the relative
            // address is; otherwise a null relativeAddress throws at StartsWith.
            if (string.IsNullOrWhiteSpace(baseServiceUrl))
                return string.Empty;
            // The branches keep a single slash at the join: base "svc/" with "/q" gives "svc/q",
            // "svc/" with "q" gives "svc/q", "svc" with "/q" gives "svc/q", and "svc" with "q"
            // gives "svc/q".
            if(baseServiceUrl.EndsWith("/"))
            {
                if (relativeAddress.StartsWith("/"))
                    baseServiceUrl = $"{baseServiceUrl}{relativeAddress.Substring(1)}";
                else
                    baseServiceUrl = $"{baseServiceUrl}{relativeAddress}";
            }
            else if (relativeAddress.StartsWith("/"))
            {
                baseServiceUrl = $"{baseServiceUrl}{relativeAddress}";
            }
            else
            {
                baseServiceUrl = $"{baseServiceUrl}{"/"}{relativeAddress}";
            }
            return baseServiceUrl;
           
        }

        public static T Create<T>()
           where T : class
        {
            // Only types from non-dynamic assemblies count, and the first match wins, so with
            // several implementations the choice follows the finder's ordering.
            Type type = new AppDomainTypeFinder().FindClassesOfType(typeof(T), true).Where(t => !t.Assembly.IsDynamic).FirstOrDefault();

            if (type != null)
            {
                // The found type needs a public parameterless constructor for
                // Activator.CreateInstance; null is returned when nothing matches.
                return Activator.CreateInstance(type) as T;
            }
            return null;
        }


        public static object ToDataTable(JArray jArray)
        {
            if (jArray == null)
            {
                throw new ArgumentNullException("jArray");
            }
            DataTable table = new DataTable();
            if (jArray.Count > 0)
            {
                // Columns come only from the first element's property names; if that element is
                // not a JObject the table is returned with no columns or rows.
                JObject first = jArray[0] as JObject;
                if (first != null)
                {
                    foreach (JProperty v in first.AsJEnumerable())
                    {
                        table.Columns.Add(v.Name);
                    }
                    // Children that are not JObjects are skipped and properties missing from the
                    // first element are dropped, so [{a:1},{a:2,b:3}] yields a single column a
                    // with rows 1 and 2.
                    foreach (JObject v in jArray.Children<JObject>())
                    {
                        DataRow dataRow = table.NewRow();
                        foreach (JProperty v2 in v.Properties())
                        {
                            if (table.Columns.Contains(v2.Name))
                            {
                                dataRow[v2.Name] = v2.Value;
                            }
                        }
                        table.Rows.Add(dataRow);
                    }
                }
            }
            // An empty array gives an empty table with no columns.
            return table;
        }
    }
}
