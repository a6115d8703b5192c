/*
 * Sends JSON requests over HTTP and turns the replies into typed results. The public Post
 * completes a relative path with a fixed base address, then hands the request to the generic Post.
 * The generic Post writes the body, checks that the reply is JSON, decodes it through
 * GetResponseBody and deserializes it. Any failure becomes an exception whose message ends up in
 * the returned SQLResult's ErrMessage. Get<T> follows the same read, check and deserialize path
 * for GET calls with a tenant header, and lets its exceptions reach the caller.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Net;
using System.Reflection;
using Microsoft.Common;
using System.Data.SQLite;
using System.Data;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway {
    public class MyHttpHelper {
        public MyHttpHelper() {
        }

        /// <summary>
        /// Does not throw for request failures: any exception, including one from a null URL, is
        /// caught and its Message copied into ErrMessage while Data stays null, so callers must
        /// check ErrMessage.
        /// </summary>
        public SQLResult<JObject> Post(string _url, JObject _httpQuery, RequestParameterMode _parametersMode = RequestParameterMode.Json) {
            SQLResult<JObject> _dbresult = new SQLResult<JObject>();
            try {
                _url = GetServiceUrl(_url);
                SetApiRequst(_httpQuery);
                _dbresult.Data = Post<JObject>(_url, _httpQuery);
            } catch (Exception ex) {
                _dbresult.ErrMessage = ex.Message;
            }
            return _dbresult;
        }

        private void SetApiRequst(JObject _requestData) {
        }

        private string GetServiceUrl(string _url) {
            if (!_url.Contains("http")) {
                _url = "http://api.takeaway.example/" + _url;
            }
            return _url;
        }

        /// <summary>
        /// isCatchEx only gates the checks after deserialization; transport and content-type errors
        /// throw either way. The Code/Message check uses reflection on CLR properties, so it only
        /// acts when T has properties named Code and Message; a JObject exposes JSON fields through
        /// its indexer, so for JObject results that check finds nothing.
        /// </summary>
        private static T Post<T>(string webapi, object postData, bool isCatchEx = true) {
            HttpWebRequest HttpReq = (HttpWebRequest)WebRequest.Create(webapi);
            HttpReq.UserAgent = "cloudpos.windows";
            HttpReq.Method = "POST";
            HttpReq.ContentType = "application/json";
            HttpReq.Timeout = 15000;
            // AutomaticDecompression is not set, so a compressed reply is decoded by hand in
            // GetResponseBody.
            HttpReq.Headers.Add("Accept-Encoding", "gzip,deflate");
            string sendData = JsonConvert.SerializeObject(postData, Formatting.Indented);
            string responseBody = string.Empty;
            try {
                using (StreamWriter sWriter = new StreamWriter(HttpReq.GetRequestStream(), Encoding.UTF8)) {
                    sWriter.Write(sendData);
                    sWriter.Close();
                }
                HttpWebResponse HttpResp = (HttpWebResponse)HttpReq.GetResponse();
                responseBody = GetResponseBody(HttpResp);
                string respContentType = HttpResp.ContentType.ToLower();
                // A Content-Type like "application/json; charset=utf-8" passes; "text/html" or
                // "text/plain" is rejected with the raw body in the message, and the
                // ApplicationException clause below rethrows it unchanged.
                if (respContentType.IndexOf("json") < 0 || respContentType.IndexOf("html") >= 0) {
                    throw new ApplicationException(string.Concat("访问:", webapi, "发生异常:\r\n", responseBody));
                }
            } catch (WebException ex) {
                // Connection-level failures map to fixed user-facing messages before any error
                // body is read, since no response exists for them.
                if (ex.Status == WebExceptionStatus.NameResolutionFailure || ex.Status == WebExceptionStatus.ConnectFailure) {
                    throw new ApplicationException("当前系统处于断网状态,此次操作执行失败");
                } else if (ex.Status == WebExceptionStatus.SendFailure || ex.Status == WebExceptionStatus.ReceiveFailure) {
                    throw new ApplicationException("数据处理过程中出现错误，请检查是否网络问题");
                }
                string strErr = "";
                try {
                    // ex.Response is null when no HTTP reply arrived; reading it then throws, the
                    // empty catch swallows that, and strErr stays empty.
                    strErr = GetResponseBody((HttpWebResponse)ex.Response);
                } catch { }
                // An HTML error page yields a short retry message; any other body, such as a JSON
                // error, is appended to the message.
                if (strErr.IndexOf("html") >= 0)
                    throw new ApplicationException("访问:" + webapi + "发生异常,请稍后重试！", ex);
                else
                    throw new ApplicationException("访问:" + webapi + "发生异常" + strErr, ex);
            } catch (ApplicationException) {
                // Keeps the ApplicationExceptions built above from being rewrapped by the general
                // clause below.
                throw;
            } catch (Exception ex) {
                throw new ApplicationException("访问:" + webapi + "发生异常", ex);
            }
            T t = default(T);
            try {
                t = JsonConvert.DeserializeObject<T>(responseBody);
            } catch (Exception ex) {
                throw new ApplicationException("访问:" + webapi + "发生异常", ex);
            }
            // A body of "null" deserializes to null and is rejected; a nonzero Code turns the
            // reply's Message into a plain Exception.
            if (isCatchEx) {
                if (t == null)
                    throw new ApplicationException("访问:" + webapi + "发生异常:\r\n" + responseBody);
                PropertyInfo CodeProp = t.GetType().GetProperty("Code");
                PropertyInfo MessageProp = t.GetType().GetProperty("Message");
                if (CodeProp != null && MessageProp != null && !CodeProp.GetValue(t, null).Equals(0))
                    throw new Exception(MessageProp.GetValue(t, null).ToString());
            }
            return t;
        }

        /// <summary>
        /// Same reply handling as the generic Post, but with no body, no Accept-Encoding header and
        /// no separate messages for connection failures; the null and Code/Message checks always
        /// run.
        /// </summary>
        public static T Get<T>(string webapi, int tenantid) {
            HttpWebRequest HttpReq = (HttpWebRequest)WebRequest.Create(webapi);
            HttpReq.UserAgent = "cloudpos.windows";
            HttpReq.Method = "GET";
            HttpReq.Timeout = 15000;
            HttpReq.Headers.Add("tenantid", tenantid.ToString());
            string responseBody = string.Empty;
            try {
                HttpWebResponse HttpResp = (HttpWebResponse)HttpReq.GetResponse();
                responseBody = GetResponseBody(HttpResp);
                string respContentType = HttpResp.ContentType.ToLower();
                if (respContentType.IndexOf("json") < 0 || respContentType.IndexOf("html") >= 0) {
                    throw new ApplicationException("访问:" + webapi + "发生异常:\r\n" + responseBody);
                }
            } catch (WebException ex) {
                string strErr = "";
                try {
                    strErr = GetResponseBody((HttpWebResponse)ex.Response);
                } catch { }
                if (strErr.IndexOf("html") >= 0)
                    throw new ApplicationException("访问:" + webapi + "发生异常,请稍后重试！", ex);
                else
                    throw new ApplicationException("访问:" + webapi + "发生异常" + strErr, ex);
            } catch (ApplicationException) {
                throw;
            } catch (Exception ex) {
                throw new ApplicationException("访问:" + webapi + "发生异常", ex);
            }
            T t = default(T);
            try {
                t = JsonConvert.DeserializeObject<T>(responseBody);
            } catch (Exception ex) {
                throw new ApplicationException("访问:" + webapi + "发生异常", ex);
            }
            if (t == null)
                throw new ApplicationException("访问:" + webapi + "发生异常:\r\n" + responseBody);
            PropertyInfo CodeProp = t.GetType().GetProperty("Code");
            PropertyInfo MessageProp = t.GetType().GetProperty("Message");
            if (CodeProp != null && MessageProp != null && !CodeProp.GetValue(t, null).Equals(0))
                throw new Exception(MessageProp.GetValue(t, null).ToString());
            return t;
        }

        /// <summary>
        /// Picks the decoder from Content-Encoding: "gzip" goes through GZipStream, "deflate"
        /// through DeflateStream, anything else is read raw. Each path reads the whole body as
        /// UTF-8, whatever charset the reply declares.
        /// </summary>
        private static string GetResponseBody(HttpWebResponse response) {
            string responseBody = string.Empty;
            if (response.ContentEncoding.ToLower().Contains("gzip")) {
                using (System.IO.Compression.GZipStream stream = new System.IO.Compression.GZipStream(response.GetResponseStream(), System.IO.Compression.CompressionMode.Decompress))
                    using (StreamReader reader = new StreamReader(stream, Encoding.UTF8)) {
                        responseBody = reader.ReadToEnd();
                    }
            } else if (response.ContentEncoding.ToLower().Contains("deflate")) {
                using (System.IO.Compression.DeflateStream stream = new System.IO.Compression.DeflateStream(response.GetResponseStream(), System.IO.Compression.CompressionMode.Decompress))
                    using (StreamReader reader = new StreamReader(stream, Encoding.UTF8)) {
                        responseBody = reader.ReadToEnd();
                    }
            } else {
                using (Stream stream = response.GetResponseStream())
                    using (StreamReader reader = new StreamReader(stream, Encoding.UTF8)) {
                        responseBody = reader.ReadToEnd();
                    }
            }
            return responseBody;
        }
    }
}
