/*
 * Handles cashier actions on orders from a remote ordering service: confirming or cancelling a
 * table's cached order, reading its dishes, listing tables waiting for confirmation, and resolving
 * failed checkouts by resending, refunding or marking them cleared. Each remote call is an HTTP
 * GET. MobileShopContext.Current.IsTest picks the production or the test host, and the address is
 * filled with the shop id, the branch number and a table, pay or order key. The constructor puts
 * the shop id into shared context before any address is built. Failed-order handlers start from
 * GetExceptionOrderData and find the order by its Key. Refunds go through ZalreNoRefund.
 */
using System;
using System.IO;
using System.Collections.Generic;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using Newtonsoft.Json.Linq;
using EVMETOR.Middleware;
using Newtonsoft.Json;
using EVMETOR.Middleware.Services.Pos;
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Core;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models;
using GalriNex;
using SysSettingModel = EVMETOR.Middleware.Models.Sys.SysSettingModel;
using ProductCodes = EVMETOR.Mobile.Common.ProductCodes;
using ProductFlagAttribute = EVMETOR.Mobile.Common.ProductFlagAttribute;

namespace EVMETOR.MobileShop.Service
{
    /// <summary>
    /// 微餐厅3.0订单服务
    /// </summary>
    [ProductFlag(ProductCodes.WCT)]
    public class Wct3OrderService : IWct3OrderService, IBaseBusiness
    {
        #region ==构造函数==
        /// <summary>
        /// Local order-master service. It checks for existing business sheets, reads the latest
        /// day-end sumup time and looks up checkout records by pay code.
        /// </summary>
        private IOrderMasterService _iMasterService = null;
        public Wct3OrderService()
        {
            _iMasterService = ServiceProxy.Create<IOrderMasterService>();
            // The shop id is written to the shared MobileShopContext, not to this instance. Every
            // address formatted below reads it back from MobileShopContext.Current, so all
            // instances see whichever value was stored last.
            MobileShopContext.Current.Wct3_ShopId = new CommonService().GetWct3ShopId();
        }
        #endregion

        #region ==取消订单==
        /// <summary>
        /// 取消订单
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="orderNo">订单唯一编码</param>
        /// <param name="operId">操作员Id</param>
        /// <param name="tableNo">台台号</param>
        /// <returns></returns>
        public APIResult CancelOrder(string uuid, string orderNo, string operId, string tableNo)
        {
            // Two steps. First the cached confirm order is cancelled on the remote service, then
            // the table's cache is cleared. A failed cancel returns at once with the remote
            // message. A failed cache clear reports the cancel as done but sets State false.
            try
            {
                string url = string.Empty;
                #region 微餐厅3.0
                // Placeholders are shop id, branch number and table number. uuid, orderNo and
                // operId take no part in the request.
                url = "http://wct3.cloud-dinner.example/api/order/CancelCacheConfimOrder?evmetor_mno={0}&evmetor_sno={1}&evmetor_tno={2}";
                if (MobileShopContext.Current.IsTest)
                {
                    url = "http://cy.test-dinner.example/wct3/api/order/CancelCacheConfimOrder?evmetor_mno={0}&evmetor_sno={1}&evmetor_tno={2}";
                }
                Logger.WriteWCT3Log($@"取消订单请求地址：{string.Format(url, MobileShopContext.Current.Wct3_ShopId, ClientConfig.Current.BranchNo, tableNo)}");
                var result = HttpClient.CreateGetHttpResponseToStr(string.Format(url, MobileShopContext.Current.Wct3_ShopId, ClientConfig.Current.BranchNo, tableNo));
                Logger.WriteWCT3Log($@"取消订单请求结果：{result}");
                // An empty body deserializes to null, so reading State throws. Malformed JSON
                // throws during the parse. Both cases end in the catch below as a failed cancel.
                var resultApi = JsonConvert.DeserializeObject<APIResult>(result);
                if (resultApi.State == false)
                {
                    return new APIResult() { State = false, Msg = "订单取消失败:" + resultApi.Msg };
                }
                // The second call clears the table's websocket cache, using the same three values
                // as path segments.
                url = "http://wct3.cloud-dinner.example/api/order/cleartablecache/{0}/{1}/{2}";
                if (MobileShopContext.Current.IsTest)
                {
                    url = "http://cy.test-dinner.example/wct3/api/order/cleartablecache/{0}/{1}/{2}";
                }
                result = Middleware.HttpClient.CreateGetHttpResponseToStr(string.Format(url, MobileShopContext.Current.Wct3_ShopId, ClientConfig.Current.BranchNo, tableNo));
                // An empty reply from the cache-clear call is not an error. Control falls through
                // to the plain success result at the end.
                if (!string.IsNullOrEmpty(result))
                {
                    resultApi = JsonConvert.DeserializeObject<APIResult>(result);
                    if (resultApi.State == false)
                    {
                        return new APIResult() { State = false, Msg = "订单取消成功,清除websocket缓存失败" };
                    }
                    return new APIResult() { State = true, Msg = "订单取消成功,清除websocket缓存成功" };
                }
                #endregion
                return new APIResult() { State = true, Msg = "订单取消成功" };
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return new APIResult() { State = false, Msg = "订单取消失败;" + ex.Message };
            }
        }
        #endregion

        #region ==确认订单==
        /// <summary>
        /// 确认订单
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="orderNo">订单唯一编码</param>
        /// <param name="operId">操作员Id</param>
        /// <param name="tableNo">台台号</param>
        /// <returns></returns>
        public APIResult ConfirmOrderWct3(string uuid, string orderNo, string operId, string tableNo, string empNo)
        {
            // Mirrors CancelOrder. The order is confirmed remotely with empNo as a fourth query
            // value, then the table cache is cleared. The message tells which of the two steps
            // succeeded.
            try
            {
                string msg = string.Empty;
                string url = string.Empty;
                #region ==微餐厅3.0==
                // Placeholders {0} to {3} are shop id, branch number, table number and empNo.
                url = "http://wct3.cloud-dinner.example/api/order/WinformConfimOrder?evmetor_mno={0}&evmetor_sno={1}&evmetor_tno={2}&empno={3}";
                if (MobileShopContext.Current.IsTest)
                {
                    url = "http://cy.test-dinner.example/wct3/api/order/WinformConfimOrder?evmetor_mno={0}&evmetor_sno={1}&evmetor_tno={2}&empno={3}";
                }
                Logger.WriteWCT3Log($@"确认订单请求地址：{string.Format(url, MobileShopContext.Current.Wct3_ShopId, ClientConfig.Current.BranchNo, tableNo, empNo)}");
                var result = HttpClient.CreateGetHttpResponseToStr(string.Format(url, MobileShopContext.Current.Wct3_ShopId, ClientConfig.Current.BranchNo, tableNo, empNo));
                Logger.WriteWCT3Log($@"确认订单请求结果：{result}");
                // A null or non-JSON reply throws, here or on the State read, and the catch below
                // turns it into a failed confirmation.
                var resultApi = JsonConvert.DeserializeObject<APIResult>(result);
                if (resultApi.State == false)
                {
                    return new APIResult() { State = false, Msg = "订单确认失败:" + resultApi.Msg };
                }
                url = "http://wct3.cloud-dinner.example/api/order/cleartablecache/{0}/{1}/{2}";
                if (MobileShopContext.Current.IsTest)
                {
                    url = "http://cy.test-dinner.example/wct3/api/order/cleartablecache/{0}/{1}/{2}";
                }
                result = Middleware.HttpClient.CreateGetHttpResponseToStr(string.Format(url, MobileShopContext.Current.Wct3_ShopId, ClientConfig.Current.BranchNo, tableNo));
                if (!string.IsNullOrEmpty(result))
                {
                    resultApi = JsonConvert.DeserializeObject<APIResult>(result);
                    if (resultApi.State == false)
                    {
                        return new APIResult() { State = false, Msg = "订单确认成功,清除websocket缓存失败" };
                    }
                    return new APIResult() { State = true, Msg = "订单确认成功,清除websocket缓存成功" };
                }
                #endregion
                return new APIResult() { State = true, Msg = "订单确认成功" };
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return new APIResult() { State = false, Msg = "订单确认失败;" + ex.Message };
            }
        }
        #endregion

        #region ==获取异常订单==
        /// <summary>
        /// 获取异常订单
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        public APIResult GetExceptionOrder(string uuid)
        {
            // GetExceptionOrderData returns null when the fetch throws or the body is empty. Only
            // in that case does this method reset the shared exception-order counter to zero. A
            // loaded list leaves the counter as it is.
            var objList = GetExceptionOrderData();
            if (objList == null)
            {
                ClientConfig.Current.CurrentWct3ExceptionOrderCount = 0;
            }
            // The UI callback is optional. When it is set, it runs on every call, whether or not
            // the list loaded.
            if (Common.NORVANIXHelper.ShoWctExceptionOrderMessage != null)
            {
                Common.NORVANIXHelper.ShoWctExceptionOrderMessage();
            }
            // State is true even when Data is null, so a caller must read a null Data as "no list"
            // rather than rely on State.
            return new APIResult() { State = true, Data = objList };
        }
        #endregion

        #region ==获取待确认订单==
        /// <summary>
        /// 获取待确认订单
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        public APIResult GetToBeConfirmedOrder(string uuid)
        {
            // Starts empty, so a missing table or a read error still returns State true with an
            // empty list.
            List<dynamic> data = new List<dynamic>();
            try
            {
                var confirmOrder = Common.NORVANIXHelper.GetWaterConfirmOrderData();
                if (confirmOrder != null)
                {
                    foreach (DataRow amt in confirmOrder.Rows)
                    {
                        // Each row becomes an anonymous object with string fields taken from
                        // ch_tableno, vch_tablename, dt_operdate and vch_memo. DBNull values
                        // become empty strings through ToString. Dishs is always an empty list
                        // here; GetOrderDish fetches a table's dishes separately.
                        dynamic item = new
                        {
                            TableNo = amt["ch_tableno"].ToString(),
                            TableName = amt["vch_tablename"].ToString(),
                            OperTime = amt["dt_operdate"].ToString(),
                            Memo = amt["vch_memo"].ToString(),
                            Dishs = new List<dynamic>()
                        };
                        data.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
            var res = new APIResult() { State = true, Data = data };
            return res;
        }
        #endregion

        #region ==发起重新结账==
        /// <summary>
        /// 发起重新结账
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="orderNo">订单唯一编码</param>
        /// <param name="operId">操作员Id</param>
        /// <returns></returns>
        public APIResult InitiateCheckOut(string uuid, string orderNo, string operId)
        {
            // Resends a failed checkout. Steps: find the order by Key in a fresh failure list,
            // refuse if a local business sheet already exists for its pay and bill numbers, drop
            // any queued CheckOutSum push for it, and ask the server to resend. Then, if a local
            // checkout record now exists for it, mark the failure cleared.
            try
            {
                var objList = GetExceptionOrderData();
                if (objList == null)
                {
                    return new APIResult() { State = false, Msg = "验证异常订单失败" };
                }
                // orderNo is matched against Key, not against billno. A list the UI has not
                // refreshed yields the "not found" message.
                var item = objList.FirstOrDefault(o => o.Key == orderNo);
                if (item == null)
                {
                    return new APIResult() { State = false, Msg = "未找到需要退款的异常订单，请刷新列表后重新操作！" };
                }
                #region 微餐厅3.0
                if (item != null)
                {
                    // HasBusinessSheet stops the same bill from being recorded twice. The user has
                    // to void the existing sheet and reorder first.
                    bool isExists = _iMasterService.HasBusinessSheet(item.payno, item.billno);
                    if (isExists)
                    {
                        return new APIResult() { State = false, Msg = "单号已存在，请退单后重新下单" };
                    }
                }

                string key = item.Key;
                decimal costAmt = 0;
                if (item != null)
                {
                    // A blank member number is passed on as null, not as an empty string.
                    if (string.IsNullOrEmpty(item.memberNo))
                    {
                        costAmt = Common.NORVANIXHelper.GetOrderCostAmt(item.billno, "", item.tableno, null);
                    }
                    else
                    {
                        costAmt = Common.NORVANIXHelper.GetOrderCostAmt(item.billno, "", item.tableno, item.memberNo);
                    }
                }
                string retMsg = string.Empty;
                //根据流水号查找错误订单表，防止出现重复推送
                Wct3BusinessService.DeleteWCTPush(item.billno + "-" + item.payno, "CheckOutSum", ref retMsg);
                //重发微餐厅3.0订单
                var msg = string.Empty;
                string url = string.Empty;
                // The doubled braces in the interpolated string become literal {0}{1}{2}, so
                // string.Format can fill in shop id, branch number and payno afterwards.
                url = $@"http://wct3.cloud-dinner.example/api/order/ReSendErrorBill/{{0}}/{{1}}/{{2}}";
                if (MobileShopContext.Current.IsTest)
                {
                    url = $@"http://cy.test-dinner.example/wct3/api/order/ReSendErrorBill/{{0}}/{{1}}/{{2}}";
                }
                Logger.WriteWCT3Log($@"重新获取订单请求地址：{string.Format(url, MobileShopContext.Current.Wct3_ShopId, ClientConfig.Current.BranchNo, item.payno)}");
                var result = Middleware.HttpClient.CreateGetHttpResponseToStr(string.Format(url, MobileShopContext.Current.Wct3_ShopId, ClientConfig.Current.BranchNo, item.payno));
                Logger.WriteWCT3Log($@"重新获取订单请求地址返回：{result}");
                // The reply counts as success when it contains the character "1" anywhere. Any
                // other reply is shown to the user as the failure reason.
                if (result.Contains("1"))
                {
                    msg = $@"重新获取订单成功！";
                    if (objList != null && objList.Count > 0)
                    {
                        // Finds the order again by the same key in the list fetched before the
                        // resend, to read its out_trade_no.
                        var exceptionOrder = objList.Where(o => o.Key == key).FirstOrDefault();
                        // The failure is cleared only when out_trade_no is non-blank and the local
                        // store already has a checkout record for its trimmed value. Otherwise the
                        // message reports only the resend.
                        if (exceptionOrder != null && !string.IsNullOrWhiteSpace(exceptionOrder.out_trade_no) && IsRePushSuccessForCurOrder(exceptionOrder.out_trade_no.Trim()) && exceptionOrder != null)
                        {
                            //调用异常消除接口
                            if (SetErrorBillSuccess(key))
                            {
                                msg = $@"{msg}{Environment.NewLine}当前订单消除成功！";
                            }
                        }
                    }
                    // If SetErrorBillSuccess fails, State is still true. Only the extra "cleared"
                    // line is missing from the message.
                    return new APIResult() { State = true, Msg = msg };
                }
                return new APIResult() { State = false, Msg = $@"重发失败,原因：{result}" };
                #endregion
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return new APIResult() { State = false, Msg = ex.Message };
            }
        }
        #endregion

        #region ==发起退款==
        /// <summary>
        /// 发起退款
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="orderNo">订单唯一编码</param>
        /// <param name="operId">操作员Id</param>
        /// <returns></returns>
        public APIResult InitiateReturn(string uuid, string orderNo, string operId)
        {
            // Same SetErrorBillSuccess address as RemoveExceptionOrder. Here it is called only
            // after the refund succeeds.
            string setErrorSuccessurlF = "http://wct3.cloud-dinner.example/api/order/SetErrorBillSuccess/{0}/{1}/{2}";
            //测试服务器
            if (MobileShopContext.Current.IsTest)
            {
                setErrorSuccessurlF = "http://cy.test-dinner.example/wct3/api/order/SetErrorBillSuccess/{0}/{1}/{2}";
            }

            // A null list means the failure list could not be fetched, so the order cannot be
            // verified and nothing is refunded.
            var objList = GetExceptionOrderData();
            if (objList == null)
            {
                return new APIResult() { State = false, Msg = "验证异常订单失败" };
            }
            var item = objList.FirstOrDefault(o => o.Key == orderNo);
            if (item == null)
            {
                return new APIResult() { State = false, Msg = "未找到需要退款的异常订单，请刷新列表后重新操作！" };
            }
            var key = item.Key;
            var out_trade_no = item.out_trade_no;
            var total_amount = item.total_amount;
            //退款操作
            var isEvmetorRefund = ZalreNoRefund(out_trade_no, DateTime.Now, total_amount);

            // The failure is cleared on the server only after a successful refund. If clearing
            // fails, the raw server reply becomes the message, so the refund can have gone through
            // while State is false.
            if (isEvmetorRefund)
            {
                string setErrorSuccessurl = string.Format(setErrorSuccessurlF, MobileShopContext.Current.Wct3_ShopId, ClientConfig.Current.BranchNo, key);
                var setErrorSuccessRes = Middleware.HttpClient.CreateGetHttpResponseToStr(setErrorSuccessurl);
                #region 微餐厅3.0
                if (setErrorSuccessRes.Contains("1"))
                {
                    return new APIResult() { State = true, Msg = "操作成功" };
                }
                else
                {
                    return new APIResult() { State = false, Msg = setErrorSuccessRes };
                }
                #endregion
            }
            return new APIResult() { State = false, Msg = "退款失败" };
        }
        #endregion

        #region ==消除异常==
        /// <summary>
        /// 消除异常
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="orderNo">订单唯一编码</param>
        /// <param name="operId">操作员Id</param>
        /// <returns></returns>
        public APIResult RemoveExceptionOrder(string uuid, string orderNo, string operId)
        {
            // Marks a failed order as resolved on the server without resending or refunding it.
            // orderNo must still match a Key in the current, date-filtered list.
            try
            {
                string setErrorSuccessurlF = "http://wct3.cloud-dinner.example/api/order/SetErrorBillSuccess/{0}/{1}/{2}";
                //测试服务器
                if (MobileShopContext.Current.IsTest)
                {
                    setErrorSuccessurlF = "http://cy.test-dinner.example/wct3/api/order/SetErrorBillSuccess/{0}/{1}/{2}";
                }

                var objList = GetExceptionOrderData();
                if (objList == null)
                {
                    return new APIResult() { State = false, Msg = "验证异常订单失败" };
                }
                var item = objList.FirstOrDefault(o => o.Key == orderNo);
                if (item == null)
                {
                    return new APIResult() { State = false, Msg = "未找到需要消除异常的订单，请刷新列表后重新操作！" };
                }
                var key = item.Key;
                string setErrorSuccessurl = string.Format(setErrorSuccessurlF, MobileShopContext.Current.Wct3_ShopId, ClientConfig.Current.BranchNo, key);
                var setErrorSuccessRes = Middleware.HttpClient.CreateGetHttpResponseToStr(setErrorSuccessurl);
                #region 微餐厅3.0
                // Same loose success test as elsewhere: any reply containing "1" counts as
                // cleared.
                if (setErrorSuccessRes.Contains("1"))
                {
                    return new APIResult() { State = true, Msg = "消除异常成功" };
                }
                else
                {
                    return new APIResult() { State = false, Msg = "消除异常失败" };
                }
                #endregion
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return new APIResult() { State = false, Msg = ex.Message };
            }
        }
        #endregion

        #region ==异常订单信息==
        /// <summary>
        /// 获取异常订单信息
        /// </summary>
        /// <returns></returns>
        private List<CheckOutSumFailModel> GetExceptionOrderData()
        {
            // Stays null when the request throws or the body is empty. Callers read null as "could
            // not verify".
            List<CheckOutSumFailModel> objList = null;
            //获取异常订单
            try
            {
                var result = string.Empty;
                // Picks the production or test host. Both addresses take shop id and branch number
                // as path segments.
                if (!MobileShopContext.Current.IsTest)
                {
                    result = HttpClient.CreateGetHttpResponseToStr($@"http://wct3.cloud-dinner.example/api/order/GetErrorBills/{MobileShopContext.Current.Wct3_ShopId}/{ClientConfig.Current.BranchNo}");
                }
                else
                {
                    result = Middleware.HttpClient.CreateGetHttpResponseToStr($@"http://cy.test-dinner.example/wct3/api/order/GetErrorBills/{MobileShopContext.Current.Wct3_ShopId}/{ClientConfig.Current.BranchNo}");
                }

                if (!string.IsNullOrEmpty(result))
                {
                    // Each element is a CheckOutSumFailModel. Its Key identifies the order in the
                    // handlers above.
                    objList = JsonConvert.DeserializeObject<List<CheckOutSumFailModel>>(result);
                }
            }
            catch (Exception ex)
            {
                // Any fetch or parse error resets the shared counter and returns null.
                ClientConfig.Current.CurrentWct3ExceptionOrderCount = 0;
                Logger.ErrorLog("微餐厅3异常订单查询报错", ex);
            }

            if (objList != null)
            {
                try
                {
                    // Keeps only failures recorded after the latest day-end sumup, so orders from
                    // closed business days drop out of the list.
                    string strLastDate = _iMasterService.GetLatestDaySumupTime();
                    if (!string.IsNullOrWhiteSpace(strLastDate))
                    {
                        string dt_end = DateTime.Parse(strLastDate).ToString("yyyyMMdd HHmmss");
                        // OperDate and dt_end are compared as strings in the "yyyyMMdd HHmmss"
                        // layout. Year, month and day come first, so a later time gives a larger
                        // string, as long as OperDate uses exactly that layout.
                        objList = objList.Where(o => o.OperDate.CompareTo(dt_end) > 0).ToList();
                    }
                }
                catch (Exception ex)
                {
                    // The filtered list is assigned only after Where completes. If the sumup time
                    // cannot be read or parsed, or the filter throws, the unfiltered list is
                    // returned.
                    ClientConfig.Current.CurrentWct3ExceptionOrderCount = 0;
                    Logger.ErrorLog("微餐厅3异常订单查询报错", ex);
                }
            }

            return objList;
        }
        #endregion

        #region ==重发对当前订单是否成功==
        /// <summary>
        /// 重发对当前订单是否成功
        /// </summary>
        /// <param name="payCode"></param>
        /// <returns></returns>
        private bool IsRePushSuccessForCurOrder(string payCode)
        {
            // A blank pay code or any error from the lookup counts as "no checkout record", so a
            // failed check never leads to clearing an exception.
            try
            {
                if (string.IsNullOrWhiteSpace(payCode))
                {
                    return false;
                }
                bool isTrue = _iMasterService.IsExistCheckoutInfo(payCode.Trim());
                return isTrue;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region ==消除异常==
        /// <summary>
        /// 消除异常
        /// </summary>
        /// <param name="key"></param>
        private bool SetErrorBillSuccess(string key)
        {
            // Returns true only when the reply contains "1". Network or parse errors are logged
            // and give false. InitiateCheckOut reads false as "not cleared" without failing the
            // resend.
            try
            {
                string setErrorSuccessurl = "http://wct3.cloud-dinner.example/api/order/SetErrorBillSuccess/{0}/{1}/{2}";
                //测试服务器
                if (MobileShopContext.Current.IsTest)
                {
                    setErrorSuccessurl = "http://cy.test-dinner.example/wct3/api/order/SetErrorBillSuccess/{0}/{1}/{2}";
                }
                var reqUrl = string.Format(setErrorSuccessurl, MobileShopContext.Current.Wct3_ShopId, ClientConfig.Current.BranchNo, key);
                string setErrorSuccessRes = HttpClient.CreateGetHttpResponseToStr(reqUrl);
                if (setErrorSuccessRes.Contains("1"))
                {
                    Logger.WriteWCT3Log(string.Format(@"调用微餐厅3异常订单消除接口成功，消除订单Url：{0}！", reqUrl));
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }
        }
        #endregion

        #region ==获取菜品信息==
        /// <summary>
        /// 获取菜品信息
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="orderNo">订单唯一编码</param>
        /// <param name="operId">操作员Id</param>
        /// <param name="tableNo">台台号</param>
        /// <returns></returns>
        public APIResult GetOrderDish(string uuid, string orderNo, string operId, string tableNo)
        {
            // Reads the cached confirm order for a table and passes its Data through unchanged. A
            // State of false yields a generic failure message without the remote text.
            try
            {
                string msg = string.Empty;
                string url = string.Empty;
                #region 微餐厅3.0
                url = "http://wct3.cloud-dinner.example/api/order/GetCacheConfimOrder?evmetor_mno={0}&evmetor_sno={1}&evmetor_tno={2}";
                if (MobileShopContext.Current.IsTest)
                {
                    url = "http://cy.test-dinner.example/wct3/api/order/GetCacheConfimOrder?evmetor_mno={0}&evmetor_sno={1}&evmetor_tno={2}";
                }
                // Re-reads the shop id into shared context before building the address. The other
                // handlers rely on the value stored by the constructor.
                MobileShopContext.Current.Wct3_ShopId = new CommonService().GetWct3ShopId();
                Logger.WriteWCT3Log($@"获取订单菜品请求地址：{string.Format(url, MobileShopContext.Current.Wct3_ShopId, ClientConfig.Current.BranchNo, tableNo)}");
                var result = HttpClient.CreateGetHttpResponseToStr(string.Format(url, MobileShopContext.Current.Wct3_ShopId, ClientConfig.Current.BranchNo, tableNo));
                Logger.WriteWCT3Log($@"获取订单菜品请求结果：{result}");
                // As in CancelOrder, an empty or malformed reply ends in the catch below.
                var resultApi = JsonConvert.DeserializeObject<APIResult>(result);
                if (resultApi.State == false)
                {
                    return new APIResult() { State = false, Msg = "订单菜品获取失败" };
                }
                return new APIResult() { State = true, Data = resultApi.Data };
                #endregion
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return new APIResult() { State = false, Msg = "订单菜品获取失败;" + ex.Message };
            }
        }
        #endregion

        #region ==退款==
        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="out_trade_no">交易流水号</param>
        /// <param name="operDate">交易时间</param>
        /// <param name="realAmount">交易金额</param>
        public bool ZalreNoRefund(string out_trade_no, DateTime operDate, decimal realAmount)
        {
            // Builds a refund request and hands it to the GalriNex pay module through static input
            // and output slots, then reads the outcome. Any exception gives false.
            bool isTure = false;
            try
            {
                string evmetorDongleId = string.Empty;
                //获取加密锁账号信息
                var dongleInfo = Core.Utils.ServerUtils.ClientGetDongleInfo();
                // The dongle info is tab-separated. Field 0 becomes softdog_id. When there are at
                // least six fields, field 1 supplies the lock serial further down.
                string[] arrDongleInfo = dongleInfo.Split('\t');

                if (arrDongleInfo.Length > 0)
                {
                    evmetorDongleId = arrDongleInfo[0];
                }
                else
                {
                    evmetorDongleId = "00000000";
                }

                // A blank or whitespace-only id is replaced with the fixed fallback value.
                if (string.IsNullOrEmpty(evmetorDongleId) || string.IsNullOrEmpty(evmetorDongleId.Trim()))
                {
                    evmetorDongleId = "00000000";
                }

                CommonService service = new CommonService();
                //退款类型
                string pay_way = string.Empty;
                //交易流水单号
                string tradeOutNo = string.Empty;
                Logger.Debug("线下退款out_trade_no:" + out_trade_no);
                // A value with at least two hyphens is split at the first one: the prefix is the
                // pay way and the rest is the trade number. For example "WX-123-4" gives pay_way
                // "WX" and tradeOutNo "123-4". With fewer hyphens, the whole trimmed value is the
                // trade number.
                if (out_trade_no.Split("-".ToArray()).Length > 2)
                {
                    tradeOutNo = out_trade_no.Substring(out_trade_no.IndexOf('-') + 1);
                    pay_way = out_trade_no.Substring(0, out_trade_no.IndexOf('-'));
                }
                else
                {
                    tradeOutNo = out_trade_no.Trim();
                    // A "ZA" prefix, in any case, maps to "ALI". Anything else, including values
                    // with one hyphen such as "ZA-1", is checked the same way; every non-"ZA"
                    // value maps to "WX".
                    if (out_trade_no.Trim().ToUpper().StartsWith("ZA"))
                    {
                        pay_way = "ALI";
                    }
                    else
                    {
                        pay_way = "WX";
                    }
                }


                //退款单流水号
                string flow_no = service.GenerateNewNum(SheetType.DinnerWrite, "yyMMdd", "");
                // Drops the first character of the generated number. For example "A12345" becomes
                // "12345".
                flow_no = flow_no.Substring(1, flow_no.Length - 1);

                ZalreNoInfo payModel = new ZalreNoInfo();
                payModel.interface_type = 1;
                payModel.app_name = "美食家星食客3门店系统";
                payModel.softdog_id = evmetorDongleId;
                // When an owner branch is set, it overrides the configured branch number. The
                // title and branch name below make the same choice, using the company name.
                payModel.branch_no = ClientConfig.Current.OwnerBranch == null ? ClientConfig.Current.BranchNo : ClientConfig.Current.OwnerBranch.ChBranchno;
                payModel.flow_no = flow_no;
                // decimal.ToString uses the current culture's decimal separator. total_amount and
                // refund_amount carry the same full amount.
                payModel.total_amount = realAmount.ToString();
                payModel.discountable_amount = "0.00";
                payModel.undiscountable_amount = "0.00";
                // Mobile pay settings are loaded for this server address and POS number. They
                // supply the server ip and the ZalreNo id for this order channel.
                var payCfg = SysSettingModel.MobilePaySettingModel.GetMobilePaySetting(ClientConfig.Current.ServerAddress, ClientConfig.Current.PosNo);
                payModel.server_ip = payCfg.EvmetorServerip;
                payModel.zalreno_id = payCfg.ZalreNo_WCT_ID;
                payModel.order_title = $"条码支付-{(ClientConfig.Current.OwnerBranch == null ? ClientConfig.Current.BranchNo : ClientConfig.Current.OwnerBranch.VchCompany)}";
                payModel.refund_amount = realAmount.ToString();
                payModel.EnableQueryOrderBtn = 0;
                payModel.pay_way = pay_way;
                payModel.OrgTradeTime = operDate.ToString("yyyy-MM-dd HH:mm:ss");
                payModel.branch_name = ClientConfig.Current.OwnerBranch == null ? ClientConfig.Current.BranchNo : ClientConfig.Current.OwnerBranch.VchCompany;
                payModel.evmetor_posid = ClientConfig.Current.PosNo;
                payModel.evmetor_oper_id = Singleton<OperatorModel>.Instance.VchOperID;
                payModel.evmetor_oper_name = Singleton<OperatorModel>.Instance.VchOperator;
                payModel.out_trade_no = tradeOutNo;
                string curDongleLockSerNo = "";//取序列号后8位
                // The lock serial is the last eight characters of field 1. For example
                // "ABCDEFGHIJ12" (12 chars) gives Substring(4, 8) = "EFGHIJ12". Shorter values are
                // used whole, and fewer than six fields leave it empty.
                if (arrDongleInfo.Length >= 6)
                {
                    if (arrDongleInfo[1].Length > 8)
                    {
                        curDongleLockSerNo = arrDongleInfo[1].Substring(arrDongleInfo[1].Length - 8, 8);
                    }
                    else
                    {
                        curDongleLockSerNo = arrDongleInfo[1];
                    }
                }
                payModel.lock_serial_no = curDongleLockSerNo;
                // The pay module reads its request from the static JalvinoPayInput.PayReq and
                // writes to JalvinoPayOutput.PayRsp. The request must be set before MainS, and the
                // response read right after it.
                GalriNex.JalvinoPayInput.PayReq = payModel;
                GalriNex.PayMain main = new GalriNex.PayMain();
                //调用主方法
                main.MainS();
                GalriNex.PayReturnToProduct result = GalriNex.JalvinoPayOutput.PayRsp;
                string state = result.tradeflag.ToString();
                // A tradeflag of "0" gives false, unless the message says the order is already
                // fully refunded; that case counts as success.
                if (state == "0" && !result.msg.Contains("订单已全额退款"))
                {
                    isTure = false;
                }
                else
                {
                    // The module has already run at this point. When the HidePara.ini switch
                    // IsStopAliRefund is "true", any result whose message lacks the full-refund
                    // text is reported as false, whatever the tradeflag or pay way.
                    string IsStopAliRefund = Core.Utils.IniFileHelper.GetLocalSysParam("para", "IsStopAliRefund", "false", Application.StartupPath + "\\Data\\HidePara.ini");
                    if (IsStopAliRefund == "true" && !result.msg.Contains("订单已全额退款"))
                    {
                        return false;
                    }
                    isTure = true;
                }

            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                isTure = false;
            }
            return isTure;
        }
        #endregion
    }
}
