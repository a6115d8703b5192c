/*
 * Wraps calls to a web API whose root URL comes from ClientContext.Current.APIUrl. A single lazily
 * created instance makes that root end in "/" and copies it to JalviNoEnv.Wct_Url.
 * CheckServerOnline and UserLogin append relative paths to the root and fetch them through
 * GetRequest, which returns the raw body text or null. CheckToken goes through Utils.Get with a
 * relative path and looks only at the State flag of the result.
 */
using JalviNo.Dinner.KZSocketMiddleware;
using JalviNo.Dinner.KZSocketMiddleware.Model;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using JalviNo.Dinner.WCT3.KZClientMiddleWare.Utility;
using System;
using System.Net;
using System.Text;

namespace JalviNo.Dinner.WCT3.KZClientService
{
    /// <summary>
    /// WCTAPI工具类
    /// </summary>
    public class APIUtil
    {
        /// <summary>
        /// apiroot
        /// </summary>
        private string apiRoot;

        /// <summary>
        /// Created on the first read of Instance, so ClientContext.Current.APIUrl must be set
        /// before then; later changes to the URL are not picked up.
        /// </summary>
        private static APIUtil instance = null;

        public static APIUtil Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new APIUtil();
                }
                return instance;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        private APIUtil()
        {
            apiRoot = ClientContext.Current.APIUrl;
            // A null or empty root is left as it is, and CheckServerOnline then reports the server
            // as online.
            if (apiRoot != null && apiRoot != "")
            {
                // Lets relative paths such as "api/Online/Check" be appended directly; a root
                // ending in "app" becomes "app/".
                if (!apiRoot.EndsWith("/"))
                {
                    apiRoot += "/";
                }
            }

            JalviNoEnv.Wct_Url = apiRoot;
        }

        /// <summary>
        /// 判断服务器是否已登录 true: 已登录  false：未登录
        /// </summary>
        /// <returns></returns>
        public bool CheckServerOnline()
        {
            if (string.IsNullOrEmpty(apiRoot))
            {
                return true;
            }

            string url = apiRoot + "api/Online/Check";
            string result = this.GetRequest(url);

            // The endpoint answers with a JSON string, so success means the three characters
            // quote, 1, quote. Any other body, including null from a failed request, counts as
            // offline.
            if(result == "\"1\"")
            {
                return true;
            }
            else
            {
                return false;
            }
            
        }

        /// <summary>
        /// 用户登录
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public APIResult<EvmetorMember> UserLogin(string userid, string password)
        {

            // Both values are escaped as data, so characters such as "/" or "?" stay inside their
            // own path segment.
            var url = apiRoot + string.Format("api/account/login/{0}/{1}", Uri.EscapeDataString(userid), Uri.EscapeDataString(password));

            var result = this.GetRequest(url);

            return APIResult<EvmetorMember>.Parse(result);
        }



        /// <summary>
        /// token验证
        /// </summary>
        /// <returns></returns>
        public bool CheckToken()
        {
            var result = Utils.Get<APIResult>("api/account/check",true);
            if(result!=null&&result.State)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 服务器请求
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private string GetRequest(string url)
        {
            string result = null;
            try
            {
                // Any exception, such as a network error, an HTTP error status or a bad URL, is
                // swallowed and leaves result null.
                using (WebClient wc = new WebClient())
                {
                    wc.Encoding = Encoding.UTF8;
                    result = wc.DownloadString(url);
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

    }
}
