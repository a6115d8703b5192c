/*
 * Sends HTTP requests for the POS client: JSON POSTs whose replies are deserialized with
 * Newtonsoft.Json into a type the caller chooses, JSON GETs, POSTs that return the raw reply text,
 * image downloads returned as streams, and multipart file uploads. The public Request and
 * RequestToPlateform overloads only fill in defaults (host prefix, 15-second timeout, flags) and
 * pass the call to one of the two private Post methods. Those methods build the request, read and
 * decompress the body through GetResponseBody, and reject replies whose content type is not JSON.
 * Network, content-type and parse failures are wrapped in ApplicationException, tagged with the
 * short API name from GetApiLastName. The static host and TenantId properties are process-wide
 * state and must be set before any call that relies on them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.IO;
using Newtonsoft.Json;
using System.Reflection;
using System.Threading;
using System.Net.Security;
using System.IO.Compression;
using System.Data;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.OCPpay
{
    /// <summary>
    /// Almost every member is static and reads the shared static properties below; only SendZip
    /// needs an instance.
    /// </summary>
    public class HttpHelper
    {
        /// <summary>
        /// Default timeout in milliseconds (15 s) for overloads that take no timeout; overloads
        /// that take one and map 0 to a default use the same 15000 literal, not this field.
        /// </summary>
        private const int _timeOut = 15000;

		public static string WebApiHost
		{
			set;
			get;
		}

		//OCP对应的token服务器
		public static string WebApiTokenHost
		{
			set;
			get;
		}
		//OCP对应的WebApiHost服务器
		public static string WebApiOCTHost
		{
			set;
			get;
		}

		//OCP对应的Platform_WebsiteHost服务器
		public static String PlatformWebsiteHostUrl
		{
			set;
			get;
		}

		//OCP对应的 TenantId
		public static long TenantId
		{
			// Sent as a TenantId header by both Post methods, Get, PostLoger and both image
			// downloads, and only when greater than 0; Execute never sends it.
			set;
			get;
		}

		/// <summary>
		/// The timeout flag is discarded here, so a caller that needs to tell a timeout from other
		/// failures must use an overload with out bool isTimeOut.
		/// </summary>
		public static T Request<T>(string webapi, object postData)
        {
            return HttpHelper.Post<T>(WebApiHost + webapi, postData);
        }

        public static T Request<T>(string webapi, object postData, bool hasHandledCustomException)
        {
            bool isTimeOut = false;
            return HttpHelper.Post<T>(WebApiHost + webapi, postData, _timeOut, hasHandledCustomException, out isTimeOut);
        }

        /// <summary>
        /// Post assigns isTimeOut before it throws, so after catching the ApplicationException the
        /// caller's variable is true only when the underlying WebException status was Timeout.
        /// </summary>
        public static T Request<T>(string webapi, object postData, out bool isTimeOut)
        {
            return HttpHelper.Post<T>(WebApiHost + webapi, postData, _timeOut, false, out isTimeOut);
        }

        public static T Request<T>(string webapi, object postData, bool hasHandledCustomException, out bool isTimeOut)
        {
            return HttpHelper.Post<T>(WebApiHost + webapi, postData, _timeOut, hasHandledCustomException, out isTimeOut);
        }

        [Obsolete("请使用 T Request<T>(string webapi, object postData, int timeOut, bool hasHandledCustomException, out bool isTimeOut)")]
        public static T Request<T>(string webapi, object postData, int timeOut)
        {
            bool isTimeOut = false;
            return HttpHelper.Post<T>(WebApiHost + webapi, postData, timeOut, false, out isTimeOut);
        }

        /// <summary>
        /// A timeOut of 0 becomes 15000 ms; any other value goes straight to
        /// HttpWebRequest.Timeout, where -1 means no limit and other negatives throw
        /// ArgumentOutOfRangeException before Post's try block, so that exception is not wrapped.
        /// </summary>
        public static T Request<T>(string webapi, object postData, int timeOut, bool hasHandledCustomException, out bool isTimeOut)
        {
            if (timeOut == 0) { timeOut = 15000; }
            return HttpHelper.Post<T>(WebApiHost + webapi, postData, timeOut, hasHandledCustomException, out isTimeOut);
        }

        /// <summary>
        /// Targets webhost instead of WebApiHost and copies webHeaderCollection onto the request
        /// through the header-aware Post.
        /// </summary>
        public static T Request<T>(string webhost, string webapi, WebHeaderCollection webHeaderCollection, object postData, int timeOut, bool hasHandledCustomException, out bool isTimeOut)
        {
            if (timeOut == 0) { timeOut = 15000; }
            return HttpHelper.Post<T>(webhost + webapi, webHeaderCollection, postData, timeOut, hasHandledCustomException, out isTimeOut);
        }

        /// <summary>
        /// Unlike the overload above, this one passes a timeOut of 0 through unchanged instead of
        /// mapping it to 15000.
        /// </summary>
        public static T Request<T>(string webapi, object postData, int timeOut, out bool isTimeOut)
        {
            return HttpHelper.Post<T>(WebApiHost + webapi, postData, timeOut, false, out isTimeOut);
        }

        /// <summary>
        /// 请求远程的webApi平台地址
        /// 调用者需要知道强烈地URL
        /// </summary>
        public static T RequestToPlateform<T>(string webapi, object postData)
        {
            return HttpHelper.Post<T>(webapi, postData);
        }

        /// <summary>
        /// 请求远程的webApi平台地址
        /// 调用者需要知道强烈地URL
        /// </summary>
        public static T RequestToPlateform<T>(string webapi, object postData, bool hasHandledCustomException)
        {
            bool isTimeOut = false;
            return HttpHelper.Post<T>(webapi, postData, _timeOut, hasHandledCustomException, out isTimeOut);
        }

        /// <summary>
        /// webapi must be the complete URL here because WebApiHost is not prepended; a timeOut of 0
        /// is not mapped to 15000.
        /// </summary>
        public static T RequestToPlateform<T>(string webapi, object postData, int timeOut, bool hasHandledCustomException)
        {
            bool isTimeOut = false;
            return HttpHelper.Post<T>(webapi, postData, timeOut, hasHandledCustomException, out isTimeOut);
        }

        private static T Post<T>(string webapi, object postData)
        {
            bool isTimeOut = false;
            return Post<T>(webapi, postData, _timeOut, false, out isTimeOut);
        }

        /// <summary>
        /// Builds a JSON POST, sends it and deserializes the reply into T. The order matters:
        /// headers and Timeout are set before GetRequestStream, because an HttpWebRequest cannot be
        /// changed once its body stream is open, and the body stream is closed before GetResponse
        /// is called.
        /// </summary>
        private static T Post<T>(string webapi, object postData, int timeOut, bool hasHandledCustomException, out bool isTimeOut)
        {
            HttpWebRequest webrequest = (HttpWebRequest)WebRequest.Create(webapi);
            webrequest.UserAgent = "cloudpos.windows";
            webrequest.Method = "POST";
            webrequest.ContentType = "application/json";
            webrequest.Timeout = timeOut;
            // Compression is asked for only through the header; AutomaticDecompression is not set,
            // so GetResponseBody inflates the body itself according to Content-Encoding.
            webrequest.Headers.Add("Accept-Encoding", "gzip,deflate");
            if (TenantId > 0) {
                webrequest.Headers.Add("TenantId", TenantId.ToString());
            }

            //set the json string data.
            string postDataJson = JsonConvert.SerializeObject(postData, Newtonsoft.Json.Formatting.Indented);
            string response = string.Empty;
            // Reset here so the out value is defined on every path, including the throws below.
            isTimeOut = false;
            try
            {
                using (var writer = new StreamWriter(webrequest.GetRequestStream(), Encoding.UTF8))
                {
                    writer.Write(postDataJson);
                    writer.Close();
                }

                HttpWebResponse webresponse = (HttpWebResponse)webrequest.GetResponse();
                response = GetResponseBody(webresponse);
                // A reply is accepted only if its lower-cased Content-Type contains "json" and
                // does not contain "html": "application/json; charset=utf-8" passes, while
                // "text/html" or "text/plain" fails. PadLeft(50) adds leading spaces to bodies
                // shorter than 50 characters and leaves longer bodies whole.
                string contentType = webresponse.ContentType.ToLower();
                if (contentType.IndexOf("json") < 0
                    || contentType.IndexOf("html") >= 0) //如果不是返回的json格式，说明出错了
                {
                    string simpleApiName = GetApiLastName(webapi);
                    throw new ApplicationException("服务器返回异常（#" + simpleApiName + "）：" + response.PadLeft(50));
                }
            }
            catch (WebException ex)
            {
                // Only the Timeout status sets the flag; name-resolution failures, refused
                // connections and HTTP error replies (status ProtocolError, e.g. a 500) leave it
                // false.
                if (ex.Status == WebExceptionStatus.Timeout)
                {
                    isTimeOut = true;
                }

                try
                {
                    GetResponseBody((HttpWebResponse)ex.Response);
                }
                catch
                { }

                string simpleApiName = GetApiLastName(webapi);
                // The message carries the upper-cased status and the upper-cased last URL segment,
                // e.g. status Timeout on ".../member/get" gives "#TIMEOUT●GET".
                throw new ApplicationException("当前网络访问不稳定或连接服务器失败，请稍后重试！（#" + ex.Status.ToString().ToUpper() + "●" + simpleApiName.ToUpper() + "）", ex);
            }
            catch (Exception ex)
            {
                string simpleApiName = GetApiLastName(webapi);
                throw new ApplicationException("连接服务器发生异常（#" + simpleApiName + "）", ex);
            }

            //try parse response data  to T.
            T result = default(T);
            try
            {
                result = JsonConvert.DeserializeObject<T>(response);
            }
            catch (Exception ex)
            {
                string simpleApiName = GetApiLastName(webapi);
                throw new ApplicationException("服务器响应异常（#" + simpleApiName + "）", ex);
            }

            if (hasHandledCustomException == false)
            {
                var codeProperty = result.GetType().GetProperty("Code");
                var messageProperty = result.GetType().GetProperty("Message");
                var errorCodeProperty = result.GetType().GetProperty("ErrorCode");
                if (codeProperty != null
                    && messageProperty != null
                    && !codeProperty.GetValue(result, null).Equals(0))
                {
                }
            }

            return result;
        }


        /// <summary>
        /// Same pipeline as the Post above, except that the entries of webHeaderCollection are
        /// added after the default headers and TenantId.
        /// </summary>
        private static T Post<T>(string webapi, WebHeaderCollection webHeaderCollection, object postData, int timeOut, bool hasHandledCustomException, out bool isTimeOut)
        {
            HttpWebRequest webrequest = (HttpWebRequest)WebRequest.Create(webapi);
            webrequest.UserAgent = "cloudpos.windows";
            webrequest.Method = "POST";
            webrequest.ContentType = "application/json";
            webrequest.Timeout = timeOut;
            webrequest.Headers.Add("Accept-Encoding", "gzip,deflate");
            if (TenantId > 0)
            {
                webrequest.Headers.Add("TenantId", TenantId.ToString());
            }

            if (webHeaderCollection != null)
            {
                // Headers.Add appends to a name that already exists, so a TenantId or
                // Accept-Encoding entry here is joined to the default value as a comma-separated
                // list. Restricted headers such as Content-Type make Add throw ArgumentException;
                // this happens before the try block, so that exception is not wrapped.
                for (int i = 0; i < webHeaderCollection.Count; i++)
                {
                    webrequest.Headers.Add(webHeaderCollection.GetKey(i), webHeaderCollection.Get(i));
                }
            }


            //set the json string data.
            string postDataJson = JsonConvert.SerializeObject(postData, Newtonsoft.Json.Formatting.Indented);
            string response = string.Empty;
            isTimeOut = false;
            try
            {
                using (var writer = new StreamWriter(webrequest.GetRequestStream(), Encoding.UTF8))
                {
                    writer.Write(postDataJson);
                    writer.Close();
                }

                HttpWebResponse webresponse = (HttpWebResponse)webrequest.GetResponse();
                response = GetResponseBody(webresponse);
                string contentType = webresponse.ContentType.ToLower();
                if (contentType.IndexOf("json") < 0
                    || contentType.IndexOf("html") >= 0) //如果不是返回的json格式，说明出错了
                {
                    string simpleApiName = GetApiLastName(webapi);
                    throw new ApplicationException("服务器返回异常（#" + simpleApiName + "）：" + response.PadLeft(50));
                }
            }
            catch (WebException ex)
            {
                if (ex.Status == WebExceptionStatus.Timeout)
                {
                    isTimeOut = true;
                }

                try
                {
                    GetResponseBody((HttpWebResponse)ex.Response);
                }
                catch
                { }

                string simpleApiName = GetApiLastName(webapi);
                throw new ApplicationException("当前网络访问不稳定或连接服务器失败，请稍后重试！（#" + ex.Status.ToString().ToUpper() + "●" + simpleApiName.ToUpper() + "）", ex);
            }
            catch (Exception ex)
            {
                string simpleApiName = GetApiLastName(webapi);
                throw new ApplicationException("连接服务器发生异常（#" + simpleApiName + "）", ex);
            }

            //try parse response data  to T.
            T result = default(T);
            try
            {
                result = JsonConvert.DeserializeObject<T>(response);
            }
            catch (Exception ex)
            {
                string simpleApiName = GetApiLastName(webapi);
                throw new ApplicationException("服务器响应异常（#" + simpleApiName + "）", ex);
            }

            if (hasHandledCustomException == false)
            {
                var codeProperty = result.GetType().GetProperty("Code");
                var messageProperty = result.GetType().GetProperty("Message");
                var errorCodeProperty = result.GetType().GetProperty("ErrorCode");
                if (codeProperty != null
                    && messageProperty != null
                    && !codeProperty.GetValue(result, null).Equals(0))
                {
                }
            }

            return result;
        }

        /// <summary>
        /// Settings for one multipart upload through Execute. The constructor defaults the file
        /// field name to "fileName", the text encoding to UTF-8 and the extra form fields to an
        /// empty dictionary; the caller must set Url and UploadStream.
        /// </summary>
        public class UploadParameterType
        {
            public UploadParameterType()
            {
                FileNameKey = "fileName";
                Encoding = Encoding.UTF8;
                PostParameters = new Dictionary<string, string>();
            }

            public string Url { get; set; }

            public string FileNameKey { get; set; }

            public string FileNameValue { get; set; }

            /// <summary>
            /// Used for the boundaries, the part headers and field values, and for decoding the
            /// reply text in Execute.
            /// </summary>
            public System.Text.Encoding Encoding { get; set; }

            /// <summary>
            /// Read from its current position to the end; Execute neither rewinds nor disposes it.
            /// </summary>
            public Stream UploadStream { get; set; }

            public IDictionary<string, string> PostParameters { get; set; }
        }

        /// <summary>
        /// Uploads the file at filePath to WebApiHost + webapi as the default "fileName" part,
        /// using the file name without its directory as filename. The return value is either the
        /// server's reply text or, for a missing file, a message string built from the path;
        /// nothing is thrown in that case. The FileStream stays open until Execute returns and is
        /// then disposed, and a null postParameter is accepted because Execute checks for it.
        /// </summary>
        public string SendZip(string filePath, string webapi, Dictionary<string, string> postParameter)
        {
            string url = WebApiHost + webapi;
            string response;
            if (File.Exists(filePath))
            {
                using (var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {

                    response = Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.OCPpay.HttpHelper.Execute(new HttpHelper.UploadParameterType
                    {
                        Url = url,
                        UploadStream = fs,
                        FileNameValue = Path.GetFileName(filePath),
                        PostParameters = postParameter
                    });
                }
            }
            else
            {
                return "未找到文件：" + filePath;
            }

            return response;
        }

        /// <summary>
        /// Assembles the whole multipart/form-data body in memory, sends it in one POST and returns
        /// the reply decoded with parameter.Encoding, without decompression or content-type checks.
        /// Unlike Post, it wraps no failures: a WebException from GetResponse, e.g. for an HTTP
        /// error status, reaches the caller unchanged.
        /// </summary>
        public static string Execute(UploadParameterType parameter)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // The boundary is "----" followed by the current tick count in lowercase hex, e.g.
                // 255 ticks would give "----ff"; the same value goes into the Content-Type header
                // so the server can split the parts.
                string boundary = string.Format("----{0}", DateTime.Now.Ticks.ToString("x"));
                string startBoundary = string.Format("--{0}\r\n", boundary);
                string endBoundary = string.Format("\r\n--{0}--\r\n", boundary);
                byte[] startBoundaryBytes = parameter.Encoding.GetBytes(startBoundary);
                byte[] endBoundaryBytes = parameter.Encoding.GetBytes(endBoundary);
                ms.Write(startBoundaryBytes, 0, startBoundaryBytes.Length);

                #region 请求参数

                if (parameter.PostParameters != null && parameter.PostParameters.Count > 0)
                {
                    foreach (var item in parameter.PostParameters)
                    {
                        // Each field ends by writing the start boundary again, which also opens
                        // the next part. For one field a=1 and boundary B the body so far is
                        // "--B", the part headers, "1", CRLF and "--B" again, so the file part
                        // headers follow without another boundary.
                        string content = string.Format("Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}\r\n{2}", item.Key, item.Value, startBoundary);
                        byte[] contentBytes = parameter.Encoding.GetBytes(content);
                        ms.Write(contentBytes, 0, contentBytes.Length);
                    }
                }

                #endregion

                #region 文件流

                string fileContent = string.Format("Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\nContent-Type: application/octet-stream\r\n\r\n",
                                                      parameter.FileNameKey, parameter.FileNameValue);
                byte[] fileContentBytes = parameter.Encoding.GetBytes(fileContent);
                ms.Write(fileContentBytes, 0, fileContentBytes.Length);

                // Copies the upload in 1 MiB (1048576-byte) chunks until Read returns 0.
                byte[] buffer = new byte[1048576];
                int bytesRead = parameter.UploadStream.Read(buffer, 0, buffer.Length);
                while (bytesRead > 0)
                {
                    ms.Write(buffer, 0, bytesRead);
                    bytesRead = parameter.UploadStream.Read(buffer, 0, buffer.Length);
                }

                ms.Write(endBoundaryBytes, 0, endBoundaryBytes.Length);
                #endregion

                byte[] bytes = ms.ToArray();
                ms.Close();
                GC.Collect();

                var uri = new Uri(parameter.Url, UriKind.RelativeOrAbsolute);
                var webRequest = (HttpWebRequest)WebRequest.Create(uri);
                // With write buffering off, ContentLength must be set before GetRequestStream; it
                // comes from the finished array, which needs the body complete in memory first.
                webRequest.AllowWriteStreamBuffering = false;
                webRequest.Method = "POST";
                // 1800000 ms is 30 minutes.
                webRequest.Timeout = 1800000;
                webRequest.ContentType = string.Format("multipart/form-data; boundary={0}", boundary);
                webRequest.ContentLength = bytes.Length;

                if (System.Text.RegularExpressions.Regex.IsMatch(parameter.Url, "^https://"))
                {
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12 | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls;
                    System.Net.ServicePointManager.ServerCertificateValidationCallback = CheckValidationResult;
                }

                using (Stream stream = webRequest.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                    stream.Close();
                }

                using (var webResponse = (HttpWebResponse)webRequest.GetResponse())
                using (StreamReader streamReader = new StreamReader(webResponse.GetResponseStream(), parameter.Encoding))
                {
                    string text = streamReader.ReadToEnd();
                    streamReader.Close();
                    return text;
                }
            }
        }


        /// <summary>
        /// Accepts the server certificate only when the platform reports no SSL policy errors.
        /// </summary>
        private static bool CheckValidationResult(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors errors)
        {
            return errors == System.Net.Security.SslPolicyErrors.None;
        }

        private static string GetApiLastName(string webApi)
        {
            try
            {
                return webApi.Substring(webApi.LastIndexOf('/') + 1);
            }
            catch
            { }
            return webApi;
        }

        /// <summary>
        /// Returns an empty string for a null response, e.g. a WebException that carries no
        /// response. Otherwise it picks a decompressor by checking Content-Encoding for "gzip"
        /// first, then "deflate", and falls back to the raw stream; the text is always decoded as
        /// UTF-8.
        /// </summary>
        private static string GetResponseBody(HttpWebResponse response)
        {
            string responseBodyString = string.Empty;
            if (response != null)
            {
                if (response.ContentEncoding.ToLower().Contains("gzip"))
                {
                    using (GZipStream stream = new GZipStream(response.GetResponseStream(), CompressionMode.Decompress))
                    using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                    {
                        responseBodyString = reader.ReadToEnd();
                    }
                }
                else if (response.ContentEncoding.ToLower().Contains("deflate"))
                {
                    using (DeflateStream stream = new DeflateStream(response.GetResponseStream(), CompressionMode.Decompress))
                    using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                    {
                        responseBodyString = reader.ReadToEnd();
                    }
                }
                else
                {
                    using (Stream stream = response.GetResponseStream())
                    using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                    {
                        responseBodyString = reader.ReadToEnd();
                    }
                }
            }
            return responseBodyString;
        }

        /// <summary>
        /// Sends a GET to webapi as a full URL with the 15 s default and deserializes the JSON
        /// reply into T. It sends no Accept-Encoding header, although GetResponseBody still
        /// inflates a compressed reply. It has no timeout flag, and its error messages carry the
        /// full URL rather than only its last segment.
        /// </summary>
        public static T Get<T>(string webapi)
        {
            //处理参数
            HttpWebRequest webrequest = (HttpWebRequest)WebRequest.Create(webapi);
            webrequest.UserAgent = "cloudpos.windows";
            webrequest.Method = "GET";
            webrequest.ContentType = "application/json";
            webrequest.Timeout = _timeOut;
            if (TenantId > 0)
            {
                webrequest.Headers.Add("TenantId", TenantId.ToString());
            }
            //数据解析
            string response = string.Empty;
            try
            {
                HttpWebResponse webresponse = (HttpWebResponse)webrequest.GetResponse();
                response = GetResponseBody(webresponse);
                string contentType = webresponse.ContentType.ToLower();
                if (contentType.IndexOf("json") < 0
                    || contentType.IndexOf("html") >= 0) //如果不是返回的json格式，说明出错了
                {
                    throw new ApplicationException("访问:" + webapi + "发生异常:\r\n" + response);
                }
            }
            catch (WebException ex)
            {
                string bodyn = "";
                try
                {
                    bodyn = GetResponseBody((HttpWebResponse)ex.Response);
                }
                catch { }

                // If the error body contains "html", only a retry hint is shown. Otherwise the raw
                // body is appended to the message; that body is empty when no response came back.
                if (bodyn.IndexOf("html") >= 0)
                {
                    throw new ApplicationException("访问:" + webapi + "发生异常,请稍后重试！", ex);
                }
                else
                {
                    throw new ApplicationException("访问:" + webapi + "发生异常" + bodyn, ex);
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException("访问:" + webapi + "发生异常", ex);
            }

            //try parse response data  to T.
            T result = default(T);
            try
            {
                result = JsonConvert.DeserializeObject<T>(response);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("访问:" + webapi + "发生异常", ex);
            }

            var codeProperty = result.GetType().GetProperty("Code");
            var messageProperty = result.GetType().GetProperty("Message");
            if (codeProperty != null && messageProperty != null)
            {
            }

            return result;
        }

        /// <summary>
        /// 获取远程图片
        /// </summary>
        /// <param name="imgPath"></param>
        /// <returns></returns>
        public static Stream GetImgStream(string imgPath)
        {
            return GetImgStream(imgPath, false);
        }

        /// <summary>
        /// With hasHandleException true, any exception reaches the caller; with false, it is
        /// swallowed and null is returned. A path containing "http" anywhere, in any letter case,
        /// is used as the full URL; otherwise it is appended to WebApiHost, e.g. "/img/a.png"
        /// becomes WebApiHost + "/img/a.png". The caller owns the returned stream and must dispose
        /// it to release the response.
        /// </summary>
        public static Stream GetImgStream(string imgPath, bool hasHandleException)
        {
            HttpWebRequest req;
            HttpWebResponse res = null;
            Stream strem = null;
            Action getStreamFun = () =>
            {
                string imgUrl = "";
                if (imgPath != "" && imgPath.ToLower().Contains("http"))
                {
                    imgUrl = imgPath;
                }
                else
                {
                    imgUrl = WebApiHost + imgPath;
                }

                Uri imgUri = new Uri(imgUrl);
                req = (HttpWebRequest)System.Net.WebRequest.Create(imgUri);
                // 120000 ms (two minutes) limits getting the response; reading the returned stream
                // is governed by ReadWriteTimeout, which is left at its default.
                req.Timeout = 120000;
                req.UserAgent = "cloudpos.windows";
                req.Method = "GET";

                if (TenantId > 0)
                {
                    req.Headers.Add("TenantId", TenantId.ToString());
                }
                res = (HttpWebResponse)req.GetResponse();
                strem = res.GetResponseStream();
            };
            if (hasHandleException)
            {
                getStreamFun();
            }
            else
            {
                try
                {
                    getStreamFun();
                }
                catch { }
            }
            return strem;
        }

        /// <summary>
        /// Uses the same URL rule as GetImgStream, but with an explicit host instead of WebApiHost;
        /// every failure, including an invalid URI, yields null.
        /// </summary>
        public static Stream GetImgStreamPrint(string host, string imgPath)
        {
            HttpWebRequest req;
            Stream strem = null;

            try
            {
                string imgUrl = "";
                if (imgPath != "" && imgPath.ToLower().Contains("http"))
                {
                    imgUrl = imgPath;
                }
                else
                {
                    imgUrl = host + imgPath;
                }

                Uri imgUri = new Uri(imgUrl);
                req = (HttpWebRequest)System.Net.WebRequest.Create(imgUri);
                req.Timeout = 120000;
                req.UserAgent = "cloudpos.windows";
                req.Method = "GET";

                if (TenantId > 0)
                {
                    req.Headers.Add("TenantId", TenantId.ToString());
                }
                strem = ((HttpWebResponse)req.GetResponse()).GetResponseStream();
            }
            catch { }

            return strem;
        }
        /// <summary>
        /// Posts indented JSON with a 10 s timeout and returns the reply body as text, with no
        /// content-type check and no deserialization. It sets no UserAgent, and failures are
        /// wrapped the same way as in Get, with the full URL in the message.
        /// </summary>
        public static  string PostLoger(string webapi, object postData)
        {
            HttpWebRequest webrequest = (HttpWebRequest)WebRequest.Create(webapi);
            webrequest.Method = "POST";
            webrequest.ContentType = "application/json";
            webrequest.Timeout = 10000;
            webrequest.Headers.Add("Accept-Encoding", "gzip,deflate");
            if (TenantId > 0)
            {
                webrequest.Headers.Add("TenantId", TenantId.ToString());
            }
            webrequest.AutomaticDecompression = DecompressionMethods.GZip;
            //set the json string data.
            string postDataJson = JsonConvert.SerializeObject(postData, Newtonsoft.Json.Formatting.Indented);
            string response = string.Empty;

            try
            {
                using (var writer = new StreamWriter(webrequest.GetRequestStream(), Encoding.UTF8))
                {
                    writer.Write(postDataJson);
                    writer.Close();
                }
                HttpWebResponse webresponse = (HttpWebResponse)webrequest.GetResponse();
                response = GetResponseBody(webresponse);
            }
            catch (WebException ex)
            {              
                string body = "";
                try
                {
                    body = GetResponseBody((HttpWebResponse)ex.Response);
                }
                catch { }
                if (body.IndexOf("html") >= 0)
                {
                    throw new ApplicationException("访问:" + webapi + "发生异常,请稍后重试！", ex);
                }
                else
                {
                    throw new ApplicationException("访问:" + webapi + "发生异常" + body, ex);
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException("访问:" + webapi + "发生异常", ex);
            }
      
            return response;
        }

        /// <summary>
        /// Targets an explicit host with the 15 s default timeout; unlike the webhost overload
        /// above, it adds no extra headers.
        /// </summary>
        public static T Request<T>(string webhost, string webapi, object postData, bool hasHandledCustomException, out bool isTimeOut)
        {
            return HttpHelper.Post<T>(webhost + webapi, postData, _timeOut, hasHandledCustomException, out isTimeOut);
        }
    }
}
