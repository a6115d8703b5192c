/*
 * Posts a JSON body to a given URL with signed headers and deserializes the reply into T. Post
 * starts with three attempts, and PostRetry calls itself through a ref counter, so a non-200 reply
 * or an exception is retried until the attempts run out and null is returned. The shop identifier
 * comes from ClientContext.Current.KzShopCode. When that is empty it is read from the saved
 * third-party config and cached back into the context.
 */
using Newtonsoft.Json;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using JalviNo.Dinner.WCT3.KZClientMiddleWare.Config;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace JalviNo.Dinner.WCT3.KZClientService
{
    public class KZRequest
    {
        public string _KZNo;

        private static KZRequest instance;

        public KZRequest() { }

        public static KZRequest Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new KZRequest();
                }
                return instance;
            }
        }


        /// <summary>
        /// Post数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="apiurl"></param>
        /// <param name="json"></param>
        /// <returns></returns>
        public T Post<T>(string apiurl, string json) where T : class
        {
            // Three attempts in total: the count drops to 2, then 1, then 0, and at 0 no further
            // call is made.
            int retryTimes = 3;//重试次数

            return PostRetry<T>(apiurl, json, ref retryTimes);
        }



        /// <summary>
        /// 发送请求
        /// </summary>
        /// <param name="apiurl"></param>
        /// <param name="json"></param>
        /// <param name="retryTimes"></param>
        /// <returns></returns>
        public  T PostRetry<T>(string apiurl, string json, ref int retryTimes) where T : class
        {
            var result = string.Empty;
            HttpClient client = null;
            HttpResponseMessage res = null;
            try
            {

                client = new HttpClient();
                // A timeout throws and counts as one failed attempt.
                client.Timeout = TimeSpan.FromMinutes(3);



                var content = new StringContent(json);
                // The timestamp goes into both a header and the signature, so both must use this
                // same value, which has one-second resolution.
                var timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                var shopId = "";

                // The cached code takes priority. Only when it is empty is the config file read,
                // and its KZNo is stored so later requests skip the file.
                if (!string.IsNullOrEmpty(ClientContext.Current.KzShopCode) && ClientContext.Current.KzShopCode != "")
                {
                    shopId = ClientContext.Current.KzShopCode;
                }else
                {
                    var cfg = ConfigMgr.GetThirdConfig();

                    if (cfg != null)
                    {
                        shopId = cfg.KZNo;

                        ClientContext.Current.KzShopCode = cfg.KZNo;
                    }
                }

                var tw = "YOUR_SECRET";

                var resource = "A1";//资源类型，wx为微星公众号，A1为apad
                var appkey = "YOUR_APP_KEY";//AppKey
                
                var strtw = appkey + tw + timestamp;
                MD5CryptoServiceProvider MD5CSP = new MD5CryptoServiceProvider();

                // The sign is the lowercase hex MD5 of appkey, secret and timestamp joined in that
                // order, with the dashes from BitConverter removed.
                var sign = BitConverter.ToString(MD5CSP.ComputeHash(Encoding.Default.GetBytes(strtw))).Replace("-", "").ToLower();
               
                // The body is sent as text/plain in UTF-8 even though it carries JSON.
                content.Headers.ContentType = new MediaTypeHeaderValue("text/plain");
                content.Headers.ContentType.CharSet = "utf-8";
                content.Headers.Add("shopUniqueId", shopId);
                content.Headers.Add("timestamp", timestamp);
                content.Headers.Add("resource", resource);
                content.Headers.Add("appkey", appkey);
                content.Headers.Add("secretSign", sign);
                res = client.PostAsync(apiurl, content).Result;

                if (res.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    result = res.Content.ReadAsStringAsync().Result;

                    var objRes = JsonConvert.DeserializeObject<T>(result);

                    // A 200 reply that deserializes to null is logged but not retried. A reply
                    // that fails to parse throws and is retried through the catch.
                    if (objRes == null)
                    {
                        ClientLogger.Info("数据请求返回出现异常 :url: " + apiurl + "\r\n 返回：" + result);
                    }

                    return objRes;

                }
                else
                {
                    ClientLogger.Info("数据请求失败:url: " + apiurl + "\r\n 返回：" + JsonConvert.SerializeObject(res));
                    // The ref count is shared with nested calls, so each failure anywhere in the
                    // chain uses up one attempt.
                    retryTimes -= 1;
                    if (retryTimes > 0)
                    {
                        ClientLogger.Info("开始重试:" + retryTimes);
                        return PostRetry<T>(apiurl, json, ref retryTimes);
                    }
                    else
                    {
                        return null;
                    }
                }
                
            }
            catch (Exception ex)
            {
                ClientLogger.Info("数据发送失败：" + ex.Message+"\r\n"+result+"\r\n"+apiurl);
                ClientLogger.Error("数据发送失败:" + apiurl, ex);
                retryTimes -= 1;
                if (retryTimes > 0)
                {
                    ClientLogger.Info("开始重试:" + retryTimes);
                    return PostRetry<T>(apiurl, json, ref retryTimes);
                }else
                {
                    return null;
                }
            }
            finally
            {
                // Each attempt creates and disposes its own HttpClient; a nested retry disposes
                // its client before this one is disposed.
                if (res != null) res.Dispose();
                if (client != null) client.Dispose();
            }
        }
    }
}
