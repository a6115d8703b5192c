/*
 * Sends JSON HTTP GET and POST requests to back-end web APIs and turns each reply into a typed
 * object using Json.NET. Every request path reads the body through GetResponseBody, which undoes
 * gzip or deflate encoding. Each path rejects replies whose content type lacks "json" or contains
 * "html". Most failures are logged and rethrown as ApplicationException with a generic
 * service-unavailable message, while the POST paths map some network-level WebException statuses
 * to specific messages. The instance Post methods turn relative paths into full service URLs and
 * hand off to the private static Post overloads. Post(url, query) also checks the offline flag and
 * adds request fields through RequestService.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Net;
using System.IO.Compression;
using System.Web;
using Microsoft.Common;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Common;

using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;


namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway
{
    public class myhttpHelper
    {
        /// <summary>
        /// Sends a synchronous GET with a 15-second timeout. Unlike the overload that takes
        /// headers, this one puts the raw body of a non-JSON reply into the exception text, and it
        /// does not log.
        /// </summary>
        public static T Get<T>(string webapi)
        {
            var req = (HttpWebRequest)WebRequest.Create(webapi);
            //初始化请求
            req.UserAgent = "cloudpos.windows";
            req.Method = "GET";
            req.Timeout = 15 * 1000;

            var result = string.Empty;
            try
            {
                var response = (HttpWebResponse)req.GetResponse();
                result = GetResponseBody(response);
                string contentType = response.ContentType.ToLower();
                // For example, "application/json; charset=utf-8" passes this check, while
                // "text/html" fails both tests.
                if (contentType.IndexOf("json") < 0 || contentType.IndexOf("html") >= 0)
                {
                    // This is thrown inside the try block, so the general catch below wraps it
                    // again as the inner exception of a new ApplicationException.
                    throw new ApplicationException("访问:" + webapi + "发生异常:\r\n" + result);
                }
            }
            catch (WebException wex)
            {
                var rs = "";
                try
                {
                    // When no reply arrived, for example on a DNS failure or a timeout,
                    // wex.Response is null and GetResponseBody returns an empty string. Any read
                    // failure is swallowed and leaves rs empty.
                    rs= GetResponseBody((HttpWebResponse)wex.Response);
                }
                catch { }
                // A body containing "html", such as an error page, gets a retry message without
                // the page. Any other body text is appended to the message as it is.
                if(rs.IndexOf("html") >= 0)
                    throw new ApplicationException("访问:" + webapi + "发生异常,请稍后重试！", wex);
                else
                    throw new ApplicationException("访问:" + webapi + "发生异常" + rs, wex);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("访问:" + webapi + "发生异常", ex);
            }
            var t = default(T);
            try
            {
                t = JsonConvert.DeserializeObject<T>(result);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("访问:" + webapi + "发生异常", ex);
            }
            // If T has both a Code and a Message property, a Code that is not the boxed value 0 is
            // raised as an exception carrying the Message text. For example, a reply with Code 0
            // is returned, and a reply with Code 1 throws.
            var code = t.GetType().GetProperty("Code");
            var message = t.GetType().GetProperty("Message");
            if (code != null && message != null && !code.GetValue(t, null).Equals(0))
                throw new Exception(message.GetValue(t, null).ToString());

            return t;
        }
        /// <summary>
        /// Does the same as the plain GET but sends caller headers and the JSON content type. It
        /// logs details to the analysis log, shows only "service unavailable" to callers, and
        /// raises an API-reported error as CustomException.
        /// </summary>
        public static T Get<T>(string webapi,Dictionary<string,string> headers)
        {
            var req = (HttpWebRequest)WebRequest.Create(webapi);
            //初始化请求
            req.UserAgent = "cloudpos.windows";
            req.Method = "GET";
            req.Timeout = 15 * 1000;
            req.ContentType = "application/json";
            // This runs before the try block, so an exception from adding a header reaches the
            // caller unwrapped and unlogged. Passing null for headers throws here.
            foreach (var item in headers)
            {
                req.Headers.Add(item.Key,item.Value);
            }

            var result = string.Empty;
            try
            {
                var response = (HttpWebResponse)req.GetResponse();
                result = GetResponseBody(response);
                string contentType = response.ContentType.ToLower();
                if (contentType.IndexOf("json") < 0 || contentType.IndexOf("html") >= 0)
                {
                    GLog.Instance.WriteLog("访问:" + webapi + "发生异常:\r\n" + result, GLogEnum.AnalyseLog);
                    // The general catch below also catches this exception, so a non-JSON reply is
                    // logged twice before the final throw.
                    throw new ApplicationException("当前服务不可用");
                }
            }
            catch (WebException wex)
            {
                var rs = "";
                try
                {
                    rs = GetResponseBody((HttpWebResponse)wex.Response);
                }
                catch { }
                if (rs.IndexOf("html") >= 0)
                {
                    GLog.Instance.WriteLog("访问:" + webapi + "发生异常" + wex.Message, GLogEnum.AnalyseLog);
                    throw new ApplicationException("当前服务不可用");
                }
                else
                {
                    GLog.Instance.WriteLog("访问:" + webapi + "发生异常" + rs + wex.Message, GLogEnum.AnalyseLog);
                    throw new ApplicationException("当前服务不可用");
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("访问:" + webapi + "发生异常" + ex.Message, GLogEnum.AnalyseLog);
                throw new ApplicationException("当前服务不可用");
            }
            var t = default(T);
            try
            {
                t = JsonConvert.DeserializeObject<T>(result);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("访问:" + webapi + "发生异常" + ex.Message, GLogEnum.AnalyseLog);
                throw new ApplicationException("当前服务不可用");
            }
            var code = t.GetType().GetProperty("Code");
            var message = t.GetType().GetProperty("Message");
            if (code != null && message != null && !code.GetValue(t, null).Equals(0))
                throw new CustomException(message.GetValue(t, null).ToString());

            return t;
        }

        /// <summary>
        /// 请求指定WebApi
        /// </summary>
        /// <param name="_url"></param>
        /// <param name="_httpQuery"></param>
        /// <param name="_parametersMode"></param>
        /// <returns></returns>
        public JObject Post(string _url, JObject _httpQuery, RequestParameterMode _parametersMode = RequestParameterMode.Body)
        {
            // If anything below throws, including the offline check, the failure is logged once
            // and replaced by a plain Exception, so callers never get the empty JObject back.
            JObject _httpResponese = new JObject();

            try
            {
                //断网，直接返回
                if (SysEnvironment.IsBreakNetwork)
                    throw new Exception("当前处于断网状态,请检查网络设置");

                // The URL is resolved again inside Post<T>. That second pass leaves it unchanged,
                // because a resolved URL contains "http".
                _url = GetServiceUrl(_url);
                //设置请求服务附加信息
                RequestService.SetApiRequst(_httpQuery);

                _httpResponese = Post<JObject>(_url, _httpQuery);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("访问异常:" + ex.Message,GLogEnum.AnalyseLog);
                throw new Exception("当前服务不可用");
            }
            return _httpResponese;
        }
        /// <summary>
        /// 请求指定WebApi
        /// </summary>
        /// <param name="_url"></param>
        /// <param name="_httpQuery"></param>
        /// <param name="_parametersMode"></param>
        /// <returns></returns>
        public JObject Post(string _url, Dictionary<string,string> headers, JObject _httpQuery, RequestParameterMode _parametersMode = RequestParameterMode.Body)
        {
            // This overload does not check the offline flag or add request fields. It drops the
            // inner exception, and only the inner call's logging records the cause.
            JObject _httpResponese = new JObject();

            try
            {
                _url = GetServiceUrl(_url);
                _httpResponese = Post<JObject>(_url,headers, _httpQuery);
            }
            catch (Exception ex)
            {
                throw new Exception("当前服务不可用");
            }
            return _httpResponese;
        }
        /// <summary>
        /// Builds an empty header dictionary and hands off to the 70-second static overload. That
        /// overload does not check the Code/Message pair, so API-level errors come back inside T.
        /// </summary>
        public T Post<T>(string _url, JObject _httpQuery)
        {
            var _httpResponese = default(T);

            try
            {
                //断网，直接返回
                if (SysEnvironment.IsBreakNetwork)
                    throw new Exception("当前处于断网状态,请检查网络设置");

                _url = GetServiceUrl(_url);
                //设置请求服务附加信息
                RequestService.SetApiRequst(_httpQuery);

                var headers=new Dictionary<string,string>();
                // Because the header set is empty, only the tenantid header, when available, is
                // added beyond the fixed ones.
                _httpResponese = Post<T>(_url,headers, _httpQuery);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(_url+ ",访问异常:" + ex.Message,GLogEnum.AnalyseLog);
                throw new Exception("当前服务不可用");
            }
            return _httpResponese;
        }

        /// <summary>
        /// 获取服务地址
        /// </summary>
        /// <param name="_url"></param>
        /// <returns></returns>
        private string GetServiceUrl(string _url)
        {
            // A path with neither "http" nor "com" anywhere in it, such as "api/Order/getmessage",
            // is prefixed with the fixed service base address. Any string containing either
            // substring is used as it is.
            if (!_url.Contains("http") && !_url.Contains("com"))
            {
                _url ="http://api.pos.example/" + _url;
            }
            return _url;
        }
        /// <summary>
        /// 设置web连接携带参数
        /// </summary>
        /// <param name="_requestData"></param>
        private void SetApiRequst(JObject _requestData)
        {
            // Writes five fields into the request object and overwrites any keys of the same
            // names.
            _requestData["AppName"] = SysEnvironment.SysProcedureName;
            _requestData["PKV"] = CloudUtil.PKV();
            _requestData["TenantCode"] = CloudUtil.RequestTenantCode();
            _requestData["SessionKey"] = CloudUtil.RequestSessionKey();
            _requestData["AppVersion"] = "2.47.6.0";
        }

        private static string GetResponseBody(HttpWebResponse response)
        {
            string result = string.Empty;
            // A null response yields an empty string, which the callers' "html" checks treat as a
            // non-HTML body.
            if (response == null) return result;

            // The ContentEncoding header selects the decoder. The text is always decoded as UTF-8,
            // whatever charset the server declares.
            if (response.ContentEncoding.ToLower().Contains("gzip"))
            {
                using (GZipStream stream = new GZipStream(response.GetResponseStream(), CompressionMode.Decompress))
                {
                    using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                    {
                        result = reader.ReadToEnd();
                    }
                }
            }
            else if (response.ContentEncoding.ToLower().Contains("deflate"))
            {
                using (DeflateStream stream = new DeflateStream(response.GetResponseStream(), CompressionMode.Decompress))
                {
                    using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                    {
                        result = reader.ReadToEnd();
                    }
                }
            }
            else
            {
                using (Stream responseStream = response.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(responseStream, Encoding.UTF8))
                    {
                        result = reader.ReadToEnd();
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// 访问接口 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="webapi"></param>
        /// <param name="postData"></param>
        /// <param name="isCatchEx">是否抛出异常</param>
        /// <returns></returns>
        private static T Post<T>(string webapi, object postData, bool isCatchEx = true)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(webapi);
            //初始化请求
            req.UserAgent = "cloudpos.windows";
            req.Method = "POST";
            req.ContentType = "application/json";
            req.Timeout = 15 * 1000;
            // Compressed replies are requested here, so GetResponseBody has to decompress them
            // itself based on ContentEncoding.
            req.Headers.Add("Accept-Encoding", "gzip,deflate");
            var jsonStr = JsonConvert.SerializeObject(postData, Formatting.Indented);

            var result = string.Empty;
            try
            {
                using (StreamWriter writer = new StreamWriter(req.GetRequestStream(), System.Text.Encoding.UTF8))
                {
                    writer.Write(jsonStr);
                    writer.Close();
                }

                var response = (HttpWebResponse)req.GetResponse();
            result = GetResponseBody(response);
            string contentType = response.ContentType.ToLower();
            if (contentType.IndexOf("json") < 0 || contentType.IndexOf("html") >= 0)
            {
                    GLog.Instance.WriteLog("访问:" + webapi + "发生异常:\r\n" + result,GLogEnum.AnalyseLog);
                    throw new ApplicationException("当前服务不可用");
                }
            }
            catch (WebException wex)
            {
                // DNS and connection failures map to an offline message, and send and receive
                // failures map to a network-error message. Exceptions thrown from this catch are
                // not caught by the sibling catch (Exception) below, so they reach the caller
                // without being logged.
                if (wex.Status == WebExceptionStatus.NameResolutionFailure
                    || wex.Status == WebExceptionStatus.ConnectFailure)
                {
                    throw new ApplicationException("当前系统处于断网状态,此次操作执行失败");
                }
                //继续隔离
                if (wex.Status == WebExceptionStatus.SendFailure ||
                    wex.Status == WebExceptionStatus.ReceiveFailure)
                {
                    throw new ApplicationException("数据处理过程中出现错误，请检查是否网络问题");
                }

                var rs = "";
                try
                {
                    rs = GetResponseBody((HttpWebResponse)wex.Response);
                }
                catch { }

                // A body containing "html" is logged without its content. Any other body is logged
                // with the exception message, and both cases show the caller the same generic
                // text.
                if (rs.IndexOf("html") >= 0)
                {
                    GLog.Instance.WriteLog("访问:" + webapi + "发生异常,请稍后重试！", GLogEnum.AnalyseLog);
                    throw new ApplicationException("当前服务不可用");
                }
                else
                {
                    GLog.Instance.WriteLog("访问:" + webapi + "发生异常" + rs + wex.Message, GLogEnum.AnalyseLog);
                    throw new ApplicationException("当前服务不可用");
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("访问:" + webapi + "发生异常" + ex.Message, GLogEnum.AnalyseLog);
                throw new ApplicationException("当前服务不可用");
            }
            var t = default(T);
            try
            {
                t = JsonConvert.DeserializeObject<T>(result);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("访问:" + webapi + "发生异常" + ex.Message, GLogEnum.AnalyseLog);
                throw new ApplicationException("当前服务不可用");
            }

            // When isCatchEx is false, the deserialized object is returned even if it carries a
            // non-zero Code.
            if (isCatchEx)
            {
                var code = t.GetType().GetProperty("Code");
                var message = t.GetType().GetProperty("Message");
                if (code != null && message != null && !code.GetValue(t, null).Equals(0))
                    throw new Exception(message.GetValue(t, null).ToString());
            }
            return t;
        }


        /// <summary>
        /// 访问接口 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="webapi"></param>
        /// <param name="postData"></param>
        /// <returns></returns>
        private static T Post<T>(string webapi, Dictionary<string,string> headers,object postData)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(webapi);
            //初始化请求
            req.UserAgent = "cloudpos.windows";
            req.Method = "POST";
            req.ContentType = "application/json";
            req.Timeout = 70 * 1000;
            req.Accept = "application/json";
            if (SysEnvironment.LoginData!=null && SysEnvironment.LoginData.OperatorData!=null)
            {
                req.Headers.Add("tenantid", SysEnvironment.LoginData.OperatorData.TenantId.ToString());
            }
            foreach (var item in headers)
            {
                req.Headers.Add(item.Key,item.Value);
            }
            var jsonStr = JsonConvert.SerializeObject(postData, Formatting.Indented);

            // URLs are matched by substring. Connection tests, mobile bill queries, waiting-order
            // polls and message fetches skip request logging, and "clientitem" calls log the URL
            // but not the body.
            if (!webapi.Contains("testconnection")
                && !webapi.Contains("billmobilequery")
                && !webapi.Contains("getwaitconfirmorders")
                && !webapi.Contains("api/Order/getmessage")
                )
            {
                GLog.Instance.WriteLog("请求:" + webapi, GLogEnum.BusinessLog);
                if (!webapi.Contains("clientitem"))
                    GLog.Instance.WriteLog(jsonStr, GLogEnum.BusinessLog);
            }

            var result = string.Empty;
            try
            {
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(jsonStr);
                // ContentLength counts UTF-8 bytes, not characters, so a single Chinese character
                // such as "菜" counts as 3. It has to be set before the request stream is opened.
                req.ContentLength = bytes.Length;
                Stream writer = req.GetRequestStream();
                writer.Write(bytes, 0, bytes.Length);
                writer.Close();

                HttpWebResponse response = (HttpWebResponse)req.GetResponse();
                result = GetResponseBody(response);

                // These are the same exclusions as the request logging, plus "clientitem", whose
                // response body is never logged.
                if (!webapi.Contains("testconnection")
                    && !webapi.Contains("billmobilequery")
                    && !webapi.Contains("getwaitconfirmorders")
                    && !webapi.Contains("api/Order/getmessage")
                    && !webapi.Contains("clientitem"))
                {
                    GLog.Instance.WriteLog("返回:", GLogEnum.BusinessLog);
                    GLog.Instance.WriteLog(result, GLogEnum.BusinessLog);
                }

                string contentType = response.ContentType.ToLower();
                if (contentType.IndexOf("json") < 0 || contentType.IndexOf("html") >= 0)
                {
                    GLog.Instance.WriteLog("访问:" + webapi + "发生异常:\r\n" + result,GLogEnum.AnalyseLog);
                    throw new ApplicationException("当前服务不可用");
                }
            }
            catch (WebException wex)
            {
                // Every WebException's message is logged before it is classified, so the
                // status-mapped throws below still leave a trace.
                GLog.Instance.WriteLog(wex.Message, GLogEnum.AnalyseLog);
                if (wex.Status == WebExceptionStatus.NameResolutionFailure
                    ||wex.Status==WebExceptionStatus.ConnectFailure)
                {
                    throw new ApplicationException("当前系统处于断网状态,此次操作执行失败");
                }
                //继续隔离
                if (wex.Status==WebExceptionStatus.SendFailure ||
                    wex.Status==WebExceptionStatus.ReceiveFailure)
                {
                    throw new ApplicationException("数据处理过程中出现错误，请检查是否网络问题");
                }
                
                var rs = "";
                try
                {
                    rs = GetResponseBody((HttpWebResponse)wex.Response);
                }
                catch { }

                // A timeout is recognised by Chinese-language text in the exception message, not
                // by a status value, and leads to the same generic message.
                if (wex.Message.Contains("操作超时") || wex.Message.Contains("请求超时"))
                {
                    GLog.Instance.WriteLog("访问:" + webapi + "请求超时" + wex.Message, GLogEnum.AnalyseLog);
                    throw new ApplicationException("当前服务不可用");
                }
                else if (rs.IndexOf("html") >= 0)
                {
                    GLog.Instance.WriteLog("访问:" + webapi + "发生异常,请稍后重试！请求超时" + wex.Message, GLogEnum.AnalyseLog);
                    throw new ApplicationException("当前服务不可用");
                }
                else
                {
                    GLog.Instance.WriteLog("访问:" + webapi + "发生异常" + rs + wex.Message, GLogEnum.AnalyseLog);
                    throw new ApplicationException("当前服务不可用");
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("访问:" + webapi + "发生异常" + ex.Message, GLogEnum.AnalyseLog);
                throw new ApplicationException("当前服务不可用");
            }
            var t = default(T);
            try
            {
                // The caller receives the deserialized object as it is. A JSON body of "null"
                // leaves t at its default value.
                t = JsonConvert.DeserializeObject<T>(result);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("访问:" + webapi + "发生异常" + ex.Message, GLogEnum.AnalyseLog);
                throw new ApplicationException("当前服务不可用");
            }
            return t;
        }
    }
}
