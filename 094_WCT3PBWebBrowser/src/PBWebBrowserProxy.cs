/*
 * Client for the ordering server's order API. Each method does a synchronous GET through a new
 * WebClient and wraps the outcome in an APIResult. The cached-order methods address a table by
 * tenant, branch and table name. Confirming or cancelling succeeds only when the server's State is
 * true, and then also asks the second address to clear that table's cache; a failure there
 * replaces Msg while State stays true. The failed-bill methods put tenant, branch and key in path
 * segments. No method rethrows: exceptions become a prefixed Msg.
 */
using System;
using System.Collections.Generic;
using EVMETOR.Utility;
using System.Linq;
using System.Text;
using System.Net;

namespace WCT3.PBWebBrowser
{
    public class PBWebBrowserProxy
    {
        /// <summary>
        /// 获取缓存的订单
        /// </summary>
        public APIResult GetCacheConfimOrder(string baseUrl, long tenantId, long branchId, string tableName)
        {
            APIResult ret = new APIResult();
            // Example: tenant 5, branch 7, table "A1" appends
            // api/order/GetCacheConfimOrder?evmetor_mno=5&evmetor_sno=7&evmetor_tno=A1 to baseUrl,
            // which must therefore end with a slash.
            string url = baseUrl + string.Format("api/order/GetCacheConfimOrder?evmetor_mno={0}&evmetor_sno={1}&evmetor_tno={2}", tenantId, branchId, tableName);
            try
            {
                // Proxy = null makes the client bypass the system proxy settings; UTF-8 decodes
                // the reply body.
                WebClient webClient = new WebClient() { Encoding = Encoding.UTF8, Proxy = null };
                string result = webClient.DownloadString(url);
                ret = JsonDataContractJsonSerializer.Instance.DeserializeObject<APIResult>(result);
                // Data arrives as a nested JSON string and is parsed a second time into the order
                // model. A null Data means no cached order and is returned as it is.
                if (ret.State && ret.Data != null && !string.IsNullOrEmpty(ret.Data.ToString()))
                {
                    var model = JsonDataContractJsonSerializer.Instance.DeserializeObject<ScanCodeOrderMasterModel>(ret.Data.ToString());
                    ret.Data = model;
                }
            }
            catch (Exception ex)
            {
                // If the download fails, ret is still the fresh result with State false; if only
                // the second parse fails, ret keeps the server's State true and the unparsed Data.
                ret.Msg = "获取到订单数据出错" + ex.Message;
            }
            return ret;
        }

        public APIResult ConfimOrder(string baseUrl, string websocketurl, long tenantId, long branchId, string tableName, string operCode)
        {
            APIResult ret = new APIResult();
            try
            {
                string url = baseUrl + string.Format("api/order/WinformConfimOrder?evmetor_mno={0}&evmetor_sno={1}&evmetor_tno={2}&empno={3}", tenantId, branchId, tableName,operCode);
                WebClient webClient = new WebClient() { Encoding = Encoding.UTF8, Proxy = null };
                string result = webClient.DownloadString(url);
                ret = JsonDataContractJsonSerializer.Instance.DeserializeObject<APIResult>(result);
                // A server-side refusal returns before the cache-clearing call, so the table's
                // cache is left as it was.
                if (!ret.State)
                {
                    ret.Msg = "确认下单出错！" + (ret?.Msg);
                    return ret;
                }
                #region 清除websocket
                // The clear goes to websocketurl, not baseUrl; its failure overwrites Msg but
                // leaves State true, so callers must check Msg as well as State.
                APIResult cleartablecach = cleartablecache(websocketurl, tenantId, branchId, tableName);
                if (!string.IsNullOrEmpty(cleartablecach.Msg)) ret.Msg = cleartablecach.Msg;
                #endregion
            }
            catch (Exception ex)
            {
                ret.Msg = "确认下单出错" + ex.Message;
            }
            return ret;
        }

        public APIResult CancelCacheConfimOrder(string baseUrl, string websocketurl, long tenantId, long branchId, string tableName)
        {
            APIResult ret = new APIResult();
            try
            {
                string url = baseUrl + string.Format("api/order/CancelCacheConfimOrder?evmetor_mno={0}&evmetor_sno={1}&evmetor_tno={2}", tenantId, branchId, tableName);
                WebClient webClient = new WebClient() { Encoding = Encoding.UTF8, Proxy = null };
                string result = webClient.DownloadString(url);
                ret = JsonDataContractJsonSerializer.Instance.DeserializeObject<APIResult>(result);
                if (!ret.State)
                {
                    ret.Msg = "取消订单！" + (ret?.Msg);
                    return ret;
                }
                // Always true at this point, since a false State already returned above.
                if (ret.State)
                {
                    #region 清除websocket
                    APIResult cleartablecach = cleartablecache(websocketurl, tenantId, branchId, tableName);
                    if (!string.IsNullOrEmpty(cleartablecach.Msg)) ret.Msg = cleartablecach.Msg;
                    #endregion
                }
            }
            catch (Exception ex)
            {
                ret.Msg = "取消订单出错" + ex.Message;
            }
            return ret;
        }

        public APIResult EditCacheConfimOrder(string baseUrl, string websocketurl, long tenantId, long branchId, string tableName, string operaCode)
        {
            APIResult ret = new APIResult();
            try
            {
                // Builds a page address rather than an API call, with empty tname, phone, sxid and
                // token parameters and the operator code as empno.
                string url = baseUrl +
                    string.Format("Areas/UI/View/index.html?mno={0}&sno={1}&tno={2}&pc=1&tname=&phone=&sxid=&token=&empno={3}#/", tenantId, branchId, tableName,operaCode);
                // The using block disposes the form once ShowDialog returns. On a normal close the
                // result has State false and no Msg, and Data stays null.
                using (Form1 form1 = new Form1())
                {
                    form1.OpenUrl(url);
                    form1.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                ret.Msg = "修改订单出错" + ex.Message;
            }
            return ret;
        }
        /// <summary>
        /// 清除websocket
        /// </summary>
        public APIResult cleartablecache(string websocketUrl, long tenantId, long branchId, string tableName)
        {
            APIResult ret = new APIResult();
            string clearUrl = string.Empty;
            string templateJson = string.Empty;
            try
            {
                // The table session id joins the three ids with underscores: tenant 5, branch 7,
                // table "A1" gives tableSessionId=5_7_A1.
                clearUrl = websocketUrl + string.Format("api/order/cleartablecache?tableSessionId={0}_{1}_{2}", tenantId, branchId, tableName);
                WebClient clearWebClient = new WebClient() { Encoding = Encoding.UTF8, Proxy = null };
                templateJson = clearWebClient.DownloadString(clearUrl);
                var detail_clear = JsonDataContractJsonSerializer.Instance.DeserializeObject<APIResult>(templateJson);
                // Success leaves Msg empty and State false; callers treat an empty Msg as a
                // successful clear.
                if (!detail_clear.State)
                {
                    ret.Msg = "清除websocket缓存失败！" + (detail_clear?.Msg);
                    return ret;
                }
            }
            catch (Exception ex)
            {
                ret.Msg = "清除websocket缓存失败:" + ex.Message;
            }
            return ret;
        }

        /// <summary>
        /// 账单数据错误
        /// </summary>
        public APIResult GetErrorBills(string baseUrl, long tenantId, long branchId, string key = "")
        {
            APIResult result = new APIResult();
            // Preset to an empty list, so an empty reply or any exception still gives the caller a
            // list, because Data is replaced only after parsing succeeds.
            result.Data = new List<CheckOutSumFailModel>();
            string url = baseUrl + string.Format("api/order/GetErrorBills/{0}/{1}", tenantId, branchId);
            try
            {
                WebClient webClient = new WebClient() { Encoding = Encoding.UTF8, Proxy = null };
                string ret = webClient.DownloadString(url);
                if (string.IsNullOrEmpty(ret))
                    return result;
                List<CheckOutSumFailModel> list = JsonDataContractJsonSerializer.Instance.DeserializeObject<List<CheckOutSumFailModel>>(ret);
                // A blank or whitespace key returns every bill; otherwise only bills whose Key
                // matches exactly, case-sensitive.
                if (!string.IsNullOrWhiteSpace(key))
                    list = list.Where(f => f.Key == key).ToList();
                result.Data = list;
            }
            catch (Exception ex)
            {
                result.Msg = "获取异常订单数据出错" + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 清除账单异常错误
        /// </summary>
        public APIResult SetErrorBillSuccess(string baseUrl, long tenantId, long branchId, string key)
        {
            APIResult result = new APIResult();
            // Preset to false; only a reply that decodes to the string "1" sets true.
            result.Data = false;
            string url = baseUrl + string.Format("api/order/SetErrorBillSuccess/{0}/{1}/{2}", tenantId, branchId, key);
            try
            {
                WebClient webClient = new WebClient() { Encoding = Encoding.UTF8, Proxy = null };
                string ret = webClient.DownloadString(url);
                // The reply is a JSON string, so a body of "1" in quotes decodes to 1; an empty
                // body skips decoding and falls to the failure branch.
                if (!string.IsNullOrEmpty(ret))
                    ret = JsonDataContractJsonSerializer.Instance.DeserializeObject<string>(ret);
                if (ret == "1")
                {
                    result.Data = true;
                }
                else
                {
                    result.Msg = "清除异常订单失败";
                }
            }
            catch (Exception ex)
            {
                result.Msg = "清除异常订单数据出错" + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 重发异常订单
        /// </summary>
        public APIResult ReSendErrorBill(string baseUrl, long tenantId, long branchId, string key)
        {
            APIResult result = new APIResult();
            result.Data = false;
            string url = baseUrl + string.Format("api/order/ReSendErrorBill/{0}/{1}/{2}", tenantId, branchId, key);
            try
            {
                WebClient webClient = new WebClient() { Encoding = Encoding.UTF8, Proxy = null };
                string ret = webClient.DownloadString(url);
                if (!string.IsNullOrEmpty(ret))
                    ret = JsonDataContractJsonSerializer.Instance.DeserializeObject<string>(ret);
                if (ret == "1")
                {
                    result.Data = true;
                }
                else
                {
                    // Unlike SetErrorBillSuccess, the failure message includes the decoded reply,
                    // which helps when the server returns a reason.
                    result.Msg = string.Format("重发异常订单失败:{0}", ret);
                }
            }
            catch (Exception ex)
            {
                result.Msg = "重发异常订单数据出错" + ex.Message;
            }
            return result;
        }
    }
}
