/*
 * Sends order actions for a shop to the platform's open API and turns the replies into strings or
 * response objects. Every method in the 2.0 region except ReceivedOrder first posts the shop id to
 * the QueryElemTokenUrl address to get an access token. It then builds a request envelope holding
 * a new Guid id, the appKey and timestamp, the action name and the token, plus a list of
 * key="value" strings that must match the params. RequestElemSignature turns these into the
 * request that is posted to the GetShopDataUrl address, and the reply is parsed as
 * ElemOrdrResponse. ReceivedOrder instead signs its URL with SHA-1 over the consumer key and
 * secret and sends it with PUT.
 */
using System;
using System.Collections.Generic;
using System.Text;
using EVMETOR.DeliveryService.Expand;
using EVMETOR.DeliveryService.Models.ELMModel;
using EVMETOR.Core.Data;
using EVMETOR.Core.Utils;
using System.Windows.Forms;
#pragma warning disable
namespace EVMETOR.DeliveryService
{
    public class ElmOrderService
    {

        IDatabaseHelper _dataHelper ;
        /// <summary>
        /// The appKey put in every 2.0 envelope. It is read once from the ELM_2.0 Client_Key entry
        /// of the ini file when the instance is created, and is empty if the entry is missing.
        /// </summary>
        private readonly string key = CommonFunction.GetIniFileValue("ELM_2.0", "Client_Key", "");
        /// <summary>
        /// Read the same way from the Secret entry of the ELM_2.0 section.
        /// </summary>
        private readonly string secret = CommonFunction.GetIniFileValue("ELM_2.0", "Secret", "");

        public ElmOrderService()
        {
            _dataHelper = new MsSqlHelper(AppSetting.ConnectionString);
        }

        #region 2.0
        /// <summary>
        /// 饿了么接单
        /// </summary>
        public string ReceivedOrder(string orderno)
        {
            

            // The paths come from CommonApi.ini in the application's startup folder, and {0} in
            // the OrderConfirm path is replaced by the order number.
            string iniPath = System.Windows.Forms.Application.StartupPath + @"\" + "CommonApi.ini";
            string baseUrl = IniFileHelper.GetLocalSysParam("ELM", "BaseURL", string.Empty, iniPath);
            string orderConfirm = IniFileHelper.GetLocalSysParam("ELM", "OrderConfirm", string.Empty, iniPath).Replace("{0}", orderno);
            // Elapsed time since 1970-01-01 by the UTC clock, so the signed timestamp does not
            // depend on the local time zone.
            TimeSpan ts = DateTime.UtcNow.Subtract(DateTime.Parse("1970-01-01"));

            var data = new Dictionary<string, string>();
            var dataBody = new Dictionary<string, string>();
            // 准备数据
            data.Add("consumer_key", AppSetting.ELM_Consumer_Key);
            // Whole seconds, rounded by Convert.ToInt64. The same ts is used again when the final
            // URL is built, so the timestamp that is sent matches the one that was signed.
            data.Add("timestamp", Convert.ToInt64(ts.TotalSeconds).ToString());
            data.Add("status", "1");
            dataBody.Add("status", "1");
            //计算待签名字符串
            string stringA = ElemeHelper.ConcatParams(data);
            // The string to sign is the base URL, the path, "?", the concatenated data parameters
            // and then the consumer secret. It is hex-encoded as UTF-8 and hashed with SHA-1.
            string urlSTRING = baseUrl + orderConfirm + "?" + stringA + AppSetting.ELM_Consumer_Secret;
            string urlHEX = CommonFunction.StringToHexString(urlSTRING, Encoding.UTF8);
            string sig = ElemeHelper.Hash_SHA_1( urlHEX,false);
            // The placeholder order gives consumer_key first, then sig ({2}, lower-cased), then
            // timestamp ({1}). The status is signed but travels in the body, not in the URL.
            urlSTRING = baseUrl + orderConfirm + string.Format("?consumer_key={0}&sig={2}&timestamp={1}", AppSetting.ELM_Consumer_Key, Convert.ToInt64(ts.TotalSeconds), sig.ToLower());
            string jsonBody = ElemeHelper.ConcatParams(dataBody);
            // Sent as PUT, and the raw reply is returned without parsing.
            string jsonReq = CommonFunction.ELM_InovkeQuery(jsonBody, urlSTRING, "PUT");
            return jsonReq;

        }


        /// <summary>
        /// 饿了么确认订单
        /// </summary>
        public string ConfirmOrder2(string shopId, string orderNo)
        {
            try
            {
                var Url = CommonFunction.GetIniFileValue("EVMETOR", "QueryElemTokenUrl", "");

                var tokenResult = CommonFunction.InovkeQuery(shopId, Url, "POST");
                // An empty token reply and an empty AccessToken both return the same
                // no-authorization text without calling the API.
                if (string.IsNullOrEmpty(tokenResult))
                {
                    return "没有门店授权";
                }
                var para = tokenResult.ToObject<ElemAccessTokenInfo>();
                if (string.IsNullOrEmpty(para.AccessToken))
                {
                    return "没有门店授权";
                }
                // The timestamp is taken once before the loop, so every retry reuses it.
                var timeSpan = CommonFunction.GetTimeSpan(0);

                ElemOrdrResponse<object> result = null;
                bool chageAccessToken = true;
                // Makes up to 20 requests. Success clears the flag, and the next pass breaks out.
                // EXCEED_LIMIT or INVALID_SIGNATURE keeps the flag set and retries at once, with
                // no pause. Any other error clears the flag. For example, EXCEED_LIMIT followed by
                // success makes two requests and returns "OK", while 20 EXCEED_LIMIT replies
                // return that code.
                for (int i = 0; i < 20; i++)
                {
                    if (!chageAccessToken)
                    {
                        break;
                    }
                    // The envelope is rebuilt on each attempt, so each request carries a new Guid
                    // id. The signature field holds a fixed placeholder text.
                    var model = new { version = "1.0.0", id = Guid.NewGuid(), metas = new { appKey = key, timestamp = timeSpan }, @params = new { orderId = orderNo }, action = "eleme.order.confirmOrderLite", token = para.AccessToken, signature = "signatureWateValue" };
                    var signatureBuilder = new List<string>();
                    signatureBuilder.Add(String.Format("orderId=\"{0}\"", orderNo));
                    var reqUrl = CommonFunction.RequestElemSignature(signatureBuilder, model.ToJson(), timeSpan, model.action, model.token);
                    var ss = CommonFunction.CreatePostHttpResponse(CommonFunction.GetIniFileValue("ELM_2.0", "GetShopDataUrl", ""), reqUrl);
                    result = ss.ToObject<ElemOrdrResponse<object>>();
                    if (result.error == null)//没有错误，说明OK，退出
                    {
                        chageAccessToken = false;
                        continue;
                    }
                    //如果是请求太频繁或签名错误，继续重试
                    if (result.error.code.Equals("EXCEED_LIMIT") || result.error.code.Equals("INVALID_SIGNATURE"))
                    {
                        chageAccessToken = true;
                        continue;
                    }
                    chageAccessToken = false;
                }
                // After the loop, result holds the last reply: its error code is returned, or "OK"
                // when it has no error.
                if (result.error!= null)
                {
                    LogHelper.Info("饿了么确认订单定时推送返回结果：" + result.ToJson(),"ELM");
                    return result.error.code;
                }
                LogHelper.Info("饿了么确认订单定时推送返回结果：" + result.ToJson(),"ELM");
                return "OK";
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex,"ELM");
                // Any exception becomes a fixed failure text, so callers only ever see a string
                // that is not "OK".
                return "Faile";
            }
        }

        /// <summary>
        /// 饿了么取消订单
        /// </summary>
        public string CancelOrder2(string shopId, string orderNo, string reason)
        {
            try
            {
                var Url = CommonFunction.GetIniFileValue("EVMETOR", "QueryElemTokenUrl", "");

                var tokenResult = CommonFunction.InovkeQuery(shopId, Url, "POST");
                if (string.IsNullOrEmpty(tokenResult))
                {
                    return "没有门店授权";
                }
                var para = tokenResult.ToObject<ElemAccessTokenInfo>();
                if (string.IsNullOrEmpty(para.AccessToken))
                {
                    return "没有门店授权";
                }
                // CancelOrder2 sends a single request and does not retry.
                int timeSpan = CommonFunction.GetTimeSpan(0);
                var model = new { version = "1.0.0", id = Guid.NewGuid(), metas = new { appKey = key, timestamp = timeSpan }, @params = new { orderId = orderNo, reason = reason, type ="others" }, action = "eleme.order.cancelOrderLite", token = para.AccessToken, signature = "signatureWateValue" };
                // In the signed list the reason is named "reason", as it is in @params.
                var signatureBuilder = new List<string> { String.Format("orderId=\"{0}\"", orderNo), String.Format("reason=\"{0}\"", reason), String.Format("type=\"{0}\"", "others") };
                var reqUrl = CommonFunction.RequestElemSignature(signatureBuilder, model.ToJson(), timeSpan, model.action, model.token);
                var ss = CommonFunction.CreatePostHttpResponse(CommonFunction.GetIniFileValue("ELM_2.0", "GetShopDataUrl", ""), reqUrl);
                var result = ss.ToObject<ElemOrdrResponse<object>>();


                // The whole reply is logged before its error is checked.
                LogHelper.Info("饿了么取消订单定时推送返回结果：" + result.ToJson(), "ELM");
                if (result.error != null)
                {
                    return result.error.code;
                }
                return "OK";
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex, "ELM");
                return "Faile";
            }
        }


        /// <summary>
        ///查询指定订单
        /// </summary>
        public ElemOrder QueryElmOrder(string shopId,string orderNo)
        {
            var Url = CommonFunction.GetIniFileValue("EVMETOR", "QueryElemTokenUrl", "");

            var tokenResult = CommonFunction.InovkeQuery(shopId, Url, "POST");
            if (string.IsNullOrEmpty(tokenResult))
            {
                // Returns null without calling the API when the shop has no token;
                // CancelOrderCallBack treats null as an unknown status and goes on to cancel.
                return null;
            }
            var para = tokenResult.ToObject<ElemAccessTokenInfo>();
            if (string.IsNullOrEmpty(para.AccessToken))
            {
                return null;
            }
            int timeSpan = CommonFunction.GetTimeSpan(0);
            var model = new { version = "1.0.0", id = Guid.NewGuid(), metas = new { appKey = key, timestamp = timeSpan }, @params = new { orderId = orderNo }, action = "eleme.order.getOrder", token = para.AccessToken, signature = "signatureWateValue" };
            var signatureBuilder = new List<string>();
            signatureBuilder.Add(String.Format("orderId=\"{0}\"", orderNo));
            var reqUrl = CommonFunction.RequestElemSignature(signatureBuilder, model.ToJson(), timeSpan, model.action, model.token);
            var ss = CommonFunction.CreatePostHttpResponse(CommonFunction.GetIniFileValue("ELM_2.0", "GetShopDataUrl", ""), reqUrl);
            // Only the result part of the reply is returned and its error part is dropped. There
            // is no catch here, so any exception reaches the caller.
            var result = ss.ToObject<ElemOrdrResponse<ElemOrder>>();

            return result.result;
        }

        /// <summary>
        /// 确认退单
        /// </summary>
        public ElemOrdrResponse<Object> ConfirmRefundOrder(string orderId, string shopId)
        {
            // Takes the order id first and the shop id second, the reverse of QueryElmOrder and
            // CancelOrder2. A null return means no token; otherwise the full reply, including any
            // error, goes back to the caller.
            var Url = CommonFunction.GetIniFileValue("EVMETOR", "QueryElemTokenUrl", "");

            var tokenResult = CommonFunction.InovkeQuery(shopId, Url, "POST");
            if (string.IsNullOrEmpty(tokenResult))
            {
                return null;
            }
            var para = tokenResult.ToObject<ElemAccessTokenInfo>();
            if (string.IsNullOrEmpty(para.AccessToken))
            {
                return null;
            }

            int timeSpan = CommonFunction.GetTimeSpan(0);
            var model = new { version = "1.0.0", id = Guid.NewGuid(), metas = new { appKey = key, timestamp = timeSpan }, @params = new { orderId = orderId }, action = "eleme.order.agreeRefundLite", token = para.AccessToken, signature = "signatureWateValue" };
            var signatureBuilder = new List<string> { String.Format("orderId=\"{0}\"", orderId) };
            var reqUrl = CommonFunction.RequestElemSignature(signatureBuilder, model.ToJson(), timeSpan, model.action, model.token);
            // Both the request and the reply are logged.
            LogHelper.Info("饿了么确认退单请求信息：" + orderId, "ELM");
            var ss = CommonFunction.CreatePostHttpResponse(CommonFunction.GetIniFileValue("ELM_2.0", "GetShopDataUrl", ""), reqUrl);
            var result = ss.ToObject<ElemOrdrResponse<object>>();
            LogHelper.Info("饿了么确认退单返回信息：" + result.ToJson(), "ELM");


            return result;
        }


        /// <summary>
        /// 拒绝退单
        /// </summary>
        public ElemOrdrResponse<Object> RegectReturnOrder(string orderId, string shopId)
        {
            var Url = CommonFunction.GetIniFileValue("EVMETOR", "QueryElemTokenUrl", "");

            var tokenResult = CommonFunction.InovkeQuery(shopId, Url, "POST");
            if (string.IsNullOrEmpty(tokenResult))
            {
                return null;
            }
            var para = tokenResult.ToObject<ElemAccessTokenInfo>();
            if (string.IsNullOrEmpty(para.AccessToken))
            {
                return null;
            }

            int timeSpan = CommonFunction.GetTimeSpan(0);
            // The fixed reason text must appear identically in @params and in the signed list.
            var model = new { version = "1.0.0", id = Guid.NewGuid(), metas = new { appKey = key, timestamp = timeSpan }, @params = new { orderId = orderId, reason = "商家拒绝退单" }, action = "eleme.order.disagreeRefundLite", token = para.AccessToken, signature = "signatureWateValue" };
            var signatureBuilder = new List<string> { String.Format("orderId=\"{0}\"", orderId), String.Format("reason=\"{0}\"", "商家拒绝退单") };
            var reqUrl = CommonFunction.RequestElemSignature(signatureBuilder, model.ToJson(), timeSpan, model.action, model.token);
            LogHelper.Info("饿了么拒绝退单请求信息：" + orderId, "ELM");
            var ss = CommonFunction.CreatePostHttpResponse(CommonFunction.GetIniFileValue("ELM_2.0", "GetShopDataUrl", ""), reqUrl);
            var result = ss.ToObject<ElemOrdrResponse<object>>();
            LogHelper.Info("饿了么拒绝退单返回结果：" + result.ToJson(), "ELM");

            return result;
        }

        #endregion
    }
}
