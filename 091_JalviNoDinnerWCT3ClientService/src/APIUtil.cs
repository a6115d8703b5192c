/*
 * Wraps the client's HTTP calls to the restaurant server. A lazily created singleton reads
 * ClientContext.Current.APIUrl once, makes sure it ends with a slash, and publishes it to
 * JalviNoEnv.Wct_Url. Most methods append a relative path to that root, fetch it with GetRequest
 * and hand the text to APIResult.Parse. CheckToken and the batch upload in UploadData go through
 * Utils.Get and Utils.Post instead. After each batch posts successfully, UploadData passes the ids
 * the server returns to IUploadDataService.SetItemWarnState.
 */
using Newtonsoft.Json;
using JalviNo.Dinner.SocketMiddleware;
using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.SocketMiddleware.Model;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using JalviNo.Dinner.WCT3.KZClientMiddleWare.Utility;
using JalviNo.Dinner.WCT3.ClientService.ServiceContainer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;

namespace JalviNo.Dinner.WCT3.ClientService
{
    /// <summary>
    /// API操作类
    /// </summary>
    public class APIUtil
    {
        /// <summary>
        /// Server root from ClientContext, given a trailing "/" unless empty, so relative paths
        /// such as "api/Online/Check" can be appended directly; for example a root ending in "wct"
        /// becomes "wct/".
        /// </summary>
        private string apiRoot;

        /// <summary>
        /// The single shared instance, created on first access of Instance, so the root is read
        /// from ClientContext only once per process.
        /// </summary>
        private static APIUtil instance;

        private APIUtil()
        {
            apiRoot = ClientContext.Current.APIUrl;
            if (!string.IsNullOrEmpty(apiRoot))
            {
                if (!apiRoot.EndsWith("/"))
                {
                    apiRoot += "/";
                }
            }

            // Publishes the normalised root so code that reads JalviNoEnv.Wct_Url, such as
            // ClearBranchDKCache and UploadWran, talks to the same server; it is set even when the
            // root is empty.
            JalviNoEnv.Wct_Url = apiRoot;
        }

        public static APIUtil Instance
        {
            get
            {
                // Created on first use; ClientContext.Current.APIUrl must already be set by then,
                // because apiRoot is never re-read afterwards.
                if (instance == null)
                    instance = new APIUtil();

                return instance;
            }
        }


        /// <summary>
        /// 检查服务器是否联网
        /// </summary>
        /// <returns></returns>
        public bool CheckServerOnline()
        {
            // With no server configured, the client counts as online rather than failing the
            // check.
            if (string.IsNullOrEmpty(apiRoot))
            {
                return true;
            }

            var url = apiRoot + "api/Online/Check";
            var response = GetRequest2(url);
            // Success is a body of exactly "1" in quotes, a JSON-encoded string; anything else
            // gives false, including the error text GetRequest2 returns on failure.
            if (response == "\"1\"")
            {
                return true;
            }
            return false;

        }

        /// <summary>
        /// 获取微餐厅服务器列表
        /// </summary>
        /// <returns></returns>
        public APIResult<List<SocketServer>> GetServers()
        {

            var url = apiRoot + string.Format("api/Online/SocketServer");
            // On a network error GetRequest returns null, and that null goes into APIResult.Parse
            // as is.
            var response = GetRequest(url);
            var result = APIResult<List<SocketServer>>.Parse(response);
            return result;
        }

        /// <summary>
        /// 判断微餐厅3客户端App是否能登录
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="password">Base64编码后的密码传入</param>
        /// <returns></returns>
        public APIResult<EvmetorMember> UserLogin(string userid, string password)
        {
            // Both values are trimmed and escaped as path segments; the password is also
            // Base64-encoded from UTF-8 before escaping, and EscapeDataString turns the "/" and
            // "+" that Base64 can contain into escapes so they do not split the route.
            var url = apiRoot + string.Format("api/account/login/{0}/{1}", Uri.EscapeDataString(userid.Trim()), Uri.EscapeDataString(Base64Helper.Base64Encode(password.Trim())));
            // URL logging is turned off here because the URL carries the user id and the encoded
            // password.
            var response = GetRequest(url, false);
            // A null or empty body means the request failed, since GetRequest returns null on
            // error; it becomes a failed result with code 404 and a connection message instead of
            // being parsed.
            if (string.IsNullOrEmpty(response))
            {
                return new APIResult<EvmetorMember>
                {
                    State = false,
                    Code = 404,
                    Msg = "助手登录失败：无法连接微餐厅3服务器，请检查本地网络"
                };
            }
            var result = APIResult<EvmetorMember>.Parse(response);
            return result;
        }

        /// <summary>
        /// 验证token
        /// </summary>
        /// <returns></returns>
        public bool CheckToken()
        {
            // Uses a relative path through Utils.Get rather than apiRoot; a null result counts as
            // an invalid token.
            var result = Utils.Get<APIResult>("api/account/check");
            if (result != null)
                return result.State;
            else
                return false;
        }

        /// <summary>
        /// Downloads url as UTF-8 text. Any exception is logged, with the url unless logUrl is
        /// false, and swallowed, so callers get null instead of an exception.
        /// </summary>
        private String GetRequest(string url, bool logUrl = true)
        {
            string str = null;
            try
            {

                using (WebClient client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;


                    str = client.DownloadString(url);
                }
            }
            catch (Exception ex)
            {
                if (logUrl)
                    ClientLogger.Error(url);
                ClientLogger.Error(ex.Message, ex);
            }
            return str;
        }

        /// <summary>
        /// Downloads like GetRequest, but the url is always logged. On failure it returns a fixed
        /// Chinese prefix followed by the exception message, so callers get text instead of null.
        /// </summary>
        private String GetRequest2(string url)
        {
            string str = null;
            try
            {

                using (WebClient client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;


                    str = client.DownloadString(url);
                }
            }
            catch (Exception ex)
            {
                ClientLogger.Error(url);
                ClientLogger.Error(ex.Message, ex);
                return "服务器连接失败，请检查网络：" + ex.Message;
            }
            return str;
        }


        /// <summary>
        /// Runs only when ClientContext.Current.Isplazav5 is set. The shop id goes as a query
        /// parameter, and the response is ignored.
        /// </summary>
        public void ClearBranchDKCache()
        {
            if (ClientContext.Current.Isplazav5)
            {
                string shopid = ClientContext.Current.ShopId;
                // TrimEnd followed by "/api/..." leaves exactly one slash between root and path,
                // whether or not Wct_Url ends with slashes.
                var apiurl = JalviNoEnv.Wct_Url.TrimEnd('/') + "/api/uploaddata/ClearBranchDKCache?shopid=" + shopid;
                GetRequest(apiurl);
            }
        }

        /// <summary>
        /// 上传钱箱报警记录
        /// </summary>
        public void UploadWran()
        {
            // Fetches pending item warnings from the local upload service; nothing is sent when
            // there are none.
            var service = ServiceContainer.ClientServiceContainer.Instance.GetService<IUploadDataService>();
            var list = service.GetItemWarn();
            if (list.Count() > 0)
            {
                string apiurl = JalviNoEnv.Wct_Url.TrimEnd('/') + "/api/uploaddata/";
                try
                {
                    // Sends the warnings in batches of 150. Errors inside each batch are already
                    // logged in UploadData, so this catch only sees failures outside the per-batch
                    // try.
                    var total = UploadData<ItemWarn>(apiurl + "UploadItemWarn", 150, list.Count(), list);
                }
                catch (Exception ee)
                {
                    ClientLogger.Error("UploadWran Error", ee);
                }
            }
        }
        /// <summary>
        /// 上传数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="url">目标api</param>
        /// <param name="uploadSize">每次上传的数据量</param>
        /// <param name="uploadCount">总上传数据</param>
        /// <param name="list">要上传的数据</param>
        public static int UploadData<T>(string url, int uploadSize, int uploadCount, List<T> list)
        {
            // An empty list sends nothing and returns the starting count unchanged.
            if (list.Count == 0) return uploadCount;
            int loopCount = 0;
            // Batches are taken by offset. With 320 items and uploadSize 150, the offsets are 0,
            // 150 and 300, giving batches of 150, 150 and 20; the loop stops when the next offset,
            // 450, passes the count. uploadSize must be positive, because with zero the offset
            // never advances and the loop never ends.
            while (loopCount * uploadSize < list.Count)
            {
                List<T> jsonlist = list.Skip(loopCount * uploadSize).Take(uploadSize).ToList();

                loopCount++;

                // Adds the size of the batch just built to uploadCount whether or not the post
                // below succeeds, so the result counts attempted items on top of the value passed
                // in.
                if (jsonlist.Count < uploadSize)
                {
                    uploadCount += jsonlist.Count;
                }
                else
                {
                    uploadCount += uploadSize;
                }
                //上传
                string data = JsonConvert.SerializeObject(jsonlist);
                try
                {
                    // Each batch is posted on its own. A failed result or an exception is logged
                    // with the url and payload, and the loop goes on to the next batch, so one bad
                    // batch does not stop the rest.
                    var result = Utils.Post<APIResult>(url, data);
                    var service = ServiceContainer.ClientServiceContainer.Instance.GetService<IUploadDataService>();
                    if (!result.State)
                    {
                        ClientLogger.Error(string.Format("url:{0}||data:{1}", url, data));
                    }
                    else
                    {
                        //删除本地服务器已上传的    
                        var successList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<int>>(result.Data.ToString());
                        // Only ids the server acknowledged in Data, read as a JSON list of ints,
                        // have their local state changed through SetItemWarnState.
                        successList.ForEach(i =>
                        {
                            service.SetItemWarnState(i);
                        });
                    }
                }
                catch (Exception ex)
                {
                    ClientLogger.Error(string.Format("url:{0}||data:{1}", url, data), ex);
                }
            }
            return uploadCount;
        }


        /// <summary>
        /// 获取生日菜品是否可选的配置
        /// </summary>
        /// <returns></returns>
        public APIResult GetIsBirthdayChoice(string shopid)
        {
            var apiurl = apiRoot + string.Format("api/config/GetIsBirthdayChoice/{0}", shopid);
            var response = GetRequest(apiurl);
            // A failed request hands null to APIResult.Parse, so the caller's result then depends
            // on how Parse treats null.
            return APIResult.Parse(response);
        }

        /// <summary>
        /// 保存生日菜品是否可选的配置
        /// </summary>
        /// <param name="shopid"></param>
        /// <param name="IsBirthdayChoice"></param>
        /// <returns></returns>
        public APIResult SaveIsBirthdayChoice(string shopid, int IsBirthdayChoice)
        {

            var url = apiRoot + string.Format("api/config/SaveIsBirthdayChoice/{0}/{1}", shopid, IsBirthdayChoice);
            var response = GetRequest(url);

            return APIResult.Parse(response);
        }

        /// <summary>
        /// 保存餐厅指引模式
        /// </summary>
        /// <param name="shopid"></param>
        /// <param name="guidemode"></param>
        /// <returns></returns>
        public APIResult SaveGuideMode(string shopid, string guidemode)
        {
            // The shop id travels as the query parameter evmetor_mno, whereas the birthday calls
            // put it in the path.
            var url = apiRoot + string.Format("api/shop/SaveGuideMode?evmetor_mno={0}&guidemode={1}", shopid, guidemode);
            var response = GetRequest(url);
            return APIResult.Parse(response);
        }

        /// <summary>
        /// 获取餐厅指引模式
        /// </summary>
        /// <param name="shopid"></param>
        /// <returns></returns>
        public APIResult GetGuideMode(string shopid)
        {
            var url = apiRoot + string.Format("api/shop/GetGuideMode?evmetor_mno={0}", shopid);
            var response = GetRequest(url);
            return APIResult.Parse(response);
        }


        /// <summary>
        /// 分店：餐厅指引模式菜单初始化
        /// </summary>
        /// <param name="shopid"></param>
        /// <param name="branchno"></param>
        /// <returns></returns>
        public APIResult BranchGuideInit(string shopid, string branchno)
        {
            // Shop and branch numbers are sent as evmetor_mno and evmetor_sno respectively.
            var url = apiRoot + string.Format("api/shop/BranchGuideInit?evmetor_mno={0}&evmetor_sno={1}", shopid, branchno);
            var response = GetRequest(url);
            return APIResult.Parse(response);
        }


        /// <summary>
        /// 上传加密狗锁码
        /// </summary>
        /// <returns></returns>
        public APIResult SaveDogLockNo(string shopid,string lockno)
        {
            // Unlike the other calls, any exception raised in this block is turned into a failed
            // APIResult carrying the exception message instead of reaching the caller.
            try
            {

                var url = apiRoot + string.Format("api/account/SaveDogLockNo?shopid={0}&lockno={1}", shopid, lockno);
                var response = GetRequest(url);
                return APIResult.Parse(response);
            }
            catch (Exception ex)
            {
                return new APIResult
                {
                    State = false,
                    Msg = ex.Message
                };
            }
        }
    }
}
