/*
 * Connects the POS's local sale-order store with the remote scan-to-order service for bills whose
 * number starts with "MB". The Api methods build small JObject requests and send them through
 * PostMobile. Editing methods such as MobileBillAddItems, MobileBillUpdateItem and
 * MobileBillUpdateOrder first push the local copy's UpdateTime a century ahead, then call the
 * server, then store the returned bill or restore the old stamp. RefreshOnlineMobileOrder polls
 * the server, keeps bills newer than their local copy, accepts, prints and saves them. The Convert
 * and DeConvert methods translate between the server's bill JSON and SaleOrderData in both
 * directions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.Common.Extensoin;
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.Authorize.User;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.Mobile;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.Push;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Authorize.User;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Member.MemberType;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.DataExchange;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.PrintTicket.PrintModel;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Takeaway;
using DiscountType = Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom.DiscountType;
using JsonSerializer = Newtonsoft.Json.JsonSerializer;
using OrderFromType = Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom.OrderFromType;
using OrderPayState = Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom.OrderPayState;
using OrderState = Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom.OrderState;
using OrderType = Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom.OrderType;
using SaleOrderProxy = Evmetor.Client.WinApps.POS.SmartPos.Proxy.Sale.SaleOrder.SaleOrderProxy;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Mobile
{
    /// <summary>
    /// 手机订单相关接口封装
    /// </summary>
    public class MobileProxy
    {
        #region api    

        /// <summary>
        /// The system parameter is read again on every access, and the flag is on only when its
        /// value is "1", with "0" passed as the fallback argument. When it is on,
        /// RefreshOnlineMobileOrder hands each order waiting for confirmation to AutoComfrim
        /// instead of saving it as it is.
        /// </summary>
        public static bool ReceivingType => SystemParmProxy.GetValue("ReceivingType", "0") == "1";

        /// <summary>
        /// Read the same way as ReceivingType. When it is on, UpdateOrderStatus calls
        /// MergerMobileBill to fold the table's other local bills into a mobile bill. This happens
        /// at the moment that bill moves from status "0" to ACCEPTED.
        /// </summary>
        public static bool MergeBillType => SystemParmProxy.GetValue("MergeBillType", "0") == "1";

        /// <summary>
        /// Read the same way as the two flags above, and on only for the value "1".
        /// </summary>
        public static bool AutoGetMobileOrder => SystemParmProxy.GetValue("AutoGetMobileOrder", "0") == "1";

        /// <summary>
        /// 扫码点餐后台取消扫码订单
        /// </summary>
        /// <param name="_billNo"></param>
        /// <returns></returns>
        public SQLResult<JObject> BillUpdateMorderApi(string _billNo)
        {
            // The result is created outside the try so the catch can fill ErrMessage on the same
            // object. PostMobile catches its own failures, so this catch only sees errors raised
            // while the request is being built.
            var _sqlResult = new SQLResult<JObject>();
            try
            {
                var _request = new JObject();
                // The cancel, store-query and bill-search requests all send the same Code value,
                // "MB".
                _request["Code"] = "MB";
                _request["BillNo"] = _billNo;
                // The returned Data is the whole response envelope. PostMobile sets ErrMessage
                // only when the reply's Code is 1, so a caller that needs success must still
                // compare Code with 0 itself.
                _sqlResult = PostMobile(SysConfig.API_CANCELMOBILEBILL, _request, "取消手机订单");
            }
            catch (Exception ex)
            {
                _sqlResult.ErrMessage = string.Format("取消手机订单[{0}]失败,原因:{1}", _billNo, ex.Message);
                GLog.Instance.WriteLog("error from MobileProxy.BillUpdateMorderApi() \n " + _sqlResult.ErrMessage, GLogEnum.Error);
            }
            return _sqlResult;
        }

        /// <summary>
        /// 获取当前门店手机订单
        /// </summary>
        /// <returns></returns>
        public SQLResult<JObject> BillmobilequeryApi()
        {
            var _sqlResult = new SQLResult<JObject>();
            try
            {
                var _request = new JObject();
                _request["Code"] = "MB";
                _request["BillNo"] = null;

                // RefreshOnlineMobileOrder is the reader of this reply in this class, and it
                // expects Code and BillList in it.
                _sqlResult = PostMobile(SysConfig.API_QUERYMOBILEBILL, _request, "获取手机单据");
            }
            catch (Exception ex)
            {
                _sqlResult.ErrMessage = string.Format("获取手机单据失败,原因:{0}", ex.Message);
                GLog.Instance.WriteLog("error from MobileProxy.BillmobilequeryApi() \n " + _sqlResult.ErrMessage, GLogEnum.Error);
            }
            return _sqlResult;
        }

        /// <summary>
        /// 查询手机订单交易数据
        /// </summary>
        /// <param name="_httpQuery"></param>
        /// <returns></returns>
        public SQLResult<JObject> SelectMobileBillsApi(JObject _httpQuery)
        {
            var _sqlResult = new SQLResult<JObject>();
            try
            {
                // Code is written into the caller's own JObject, so the query object still carries
                // it after the call. SelectMobileBill and SelectMobileBills both pass requests
                // they have just built.
                _httpQuery["Code"] = "MB";
                _sqlResult = PostMobile(SysConfig.API_SELECTMOBILEBILLS, _httpQuery, "获取手机单据");
            }
            catch (Exception ex)
            {
                _sqlResult.ErrMessage = string.Format("查询手机订单交易数据失败,原因:{0}", ex.Message);
                GLog.Instance.WriteLog("error from MobileProxy.SelectMobileBillsApi() \n " + _sqlResult.ErrMessage, GLogEnum.Error);
            }
            return _sqlResult;
        }

        /// <summary>
        /// 扫码点餐后台拒单
        /// </summary>
        /// <param name="_billNo"></param>
        /// <returns></returns>
        public SQLResult<JObject> RejectMobileOrderApi(string _billNo)
        {
            var _sqlResult = new SQLResult<JObject>();
            var _responseData = new JObject();
            try
            {
                var _request = new JObject();
                // Here the bill number travels under the key Bill, not BillNo or OrderNo as in the
                // other requests, and PayType is fixed at 0.
                _request["Bill"] = _billNo;
                _request["PayType"] = 0;
                _sqlResult = PostMobile(SysConfig.API_REJECTMOBILEORDER, _request, "手机拒单");
            }
            catch (Exception ex)
            {
                _sqlResult.ErrMessage = string.Format("手机拒单[{0}]失败,原因:{1}", _billNo, ex.Message);
                GLog.Instance.WriteLog("error from MobileProxy.RejectMobileOrderApi() \n " + _sqlResult.ErrMessage, GLogEnum.Error);
            }
            return _sqlResult;
        }

        /// <summary>
        /// 更新订单状态,接单,拒单,结账等
        /// </summary>
        /// <param name="request">请求参数,OrderNo,Status,PayType等字段</param>
        /// <returns></returns>
        public SQLResult<JObject> UpdateMOrderApi(JObject request)
        {
            var _sqlResult = new SQLResult<JObject>();
            try
            {
                // Only OrderNo, Status and PayType are copied, so any other key in the caller's
                // request is not sent. A key the caller left out is copied as null.
                // UpdateOrderStatus is the caller in this class, and it fills all three.
                var _request = new JObject();
                _request["OrderNo"] = request["OrderNo"];
                _request["Status"] = request["Status"];
                _request["PayType"] = request["PayType"];
                _sqlResult = PostMobile(SysConfig.API_UPDATEMORDER, _request, "手机更新订单状态信息");
            }
            catch (Exception ex)
            {
                _sqlResult.ErrMessage = string.Format("更新订单状态信息失败,原因:{0}", ex.Message);
                GLog.Instance.WriteLog("error from MobileProxy.UpdateMOrderApi() \n " + _sqlResult.ErrMessage, GLogEnum.Error);
            }
            return _sqlResult;
        }

        /// <summary>
        /// 修改订单信息,编辑订单,结账操作
        /// </summary>
        /// <param name="_bill">订单信息</param>
        public SQLResult<JObject> MobileBillUpdateOrderApi(JObject _bill)
        {
            var _sqlResult = new SQLResult<JObject>();
            var _responseData = new JObject();
            try
            {
                var _request = new JObject();
                var _orderNo = string.Empty;
                // A missing or blank BillNo leaves the order number empty. The next check then
                // returns before any request is made.
                if (_bill["BillNo"] != null && !string.IsNullOrEmpty(_bill["BillNo"].ToString()))
                {
                    _orderNo = _bill["BillNo"].ToString();
                }
                if (string.IsNullOrEmpty(_orderNo))
                {
                    _sqlResult.ErrMessage = "传入订单号为空！";
                    return _sqlResult;

                }
                if (_bill == null || _bill.Count == 0)
                {
                    _sqlResult.ErrMessage = "传入菜品信息为空！";
                    return _sqlResult;
                }
                _request["OrderNo"] = _orderNo;
                // OpenId joins the tenant, branch and user ids as text with no separator, so
                // tenant 12, branch 3 and user 45 give "12345". The item add and item update
                // requests build the same OpenId.
                _request["OpenId"] = SysEnvironment.LoginData.OperatorData.TenantId.ToString() + SysEnvironment.LoginData.OperatorData.BranchId.ToString() + SysEnvironment.LoginData.OperatorData.UserId.ToString();
                _request["OperType"] = "0";
                // The whole bill object goes to the server under Bill, and the order number is
                // repeated at the top level as OrderNo.
                _request["Bill"] = _bill;
                _sqlResult = PostMobile(SysConfig.API_MOBILEBILLUPDATEORDER, _request, "扫码点餐后台更新订单信息");
                // PostMobile flags only Code 1, so a reply with another non-zero Code still
                // arrives here with an empty ErrMessage. The check against 0 below turns any such
                // reply into a failure.
                if (string.IsNullOrEmpty(_sqlResult.ErrMessage))
                {
                    _responseData = _sqlResult.Data;
                    if (_responseData["Code"].ToString() != 0.ToString())
                    {
                        _sqlResult.ErrMessage = _responseData["Message"].ToString();
                        return _sqlResult;
                    }
                    else
                    {
                        // Success also needs a non-empty Bill in the reply. MobileBillUpdateOrder
                        // relies on it to copy the table, area, guest count and timestamp back
                        // into the local order.
                        if (_responseData["Bill"] == null || string.IsNullOrEmpty(_responseData["Bill"].ToString()))
                        {
                            _sqlResult.ErrMessage = "更新失败，返回扫码订单为空";
                            return _sqlResult;
                        }
                        // Data is replaced by the inner Bill, so callers get the updated order
                        // itself rather than the response envelope.
                        _sqlResult.Data = JObject.FromObject(_responseData["Bill"]);
                    }
                }
            }
            catch (Exception ex)
            {
                _sqlResult.ErrMessage = string.Format("客户端从手机订单修改订单信息具体实现失败,原因:{0}", ex.Message);
                GLog.Instance.WriteLog("error from MobileProxy.MobileBillUpdateOrderApi() \n " + _sqlResult.ErrMessage, GLogEnum.Error);
            }
            return _sqlResult;
        }

        /// <summary>
        /// 后台添加菜品
        /// </summary>
        /// <param name="_billno">订单号,必须以MB开头</param>
        /// <param name="_saleflows">新菜品</param>
        /// <returns></returns>
        public SQLResult<JObject> MobileBillAddItemsApi(string _billno, List<JObject> _saleflows)
        {
            var sqlResult = new SQLResult<JObject>();
            var responseData = new JObject();
            try
            {
                var _request = new JObject();
                // Both argument checks throw rather than return, so their text reaches the caller
                // through the catch below, inside the message about adding items. An empty list
                // therefore produces an ErrMessage and sends no request.
                if (string.IsNullOrEmpty(_billno))
                {
                    throw new ArgumentException("传入订单信息为空！");
                }
                if (_saleflows == null || _saleflows.Count < 1)
                {
                    throw new ArgumentException("传入菜品信息为空！");
                }
                _request["OrderNo"] = _billno;
                _request["OpenId"] = SysEnvironment.LoginData.OperatorData.TenantId.ToString() + SysEnvironment.LoginData.OperatorData.BranchId.ToString() + SysEnvironment.LoginData.OperatorData.UserId.ToString();
                _request["OperType"] = "0";
                // The list is serialized into a JArray. Each element is a sale flow in the
                // server's item format, as produced by DeConvertSaleItemData or taken from another
                // bill's SaleFlows.
                _request["SaleFlows"] = JArray.FromObject(_saleflows);

                sqlResult = PostMobile(SysConfig.API_MOBILEBILLADDITEMS, _request, "客户端添加菜品到手机订单");
                if (string.IsNullOrEmpty(sqlResult.ErrMessage))
                {
                    responseData = sqlResult.Data;
                    // Any Code other than 0 counts as a failure here, and the server's Message
                    // goes into the error text, because PostMobile only flags Code 1.
                    if (responseData["Code"].ToString() != 0.ToString())
                    {
                        sqlResult.ErrMessage = string.Format("扫码点餐订单[{0}]后台加新菜品失败,原因:{1}", _billno, responseData["Message"]);
                    }
                    else
                    {
                        // On success Data becomes the returned Bill. MobileBillAddItems compares
                        // that bill's BillNo with the requested number before storing it locally.
                        sqlResult.Data = JObject.FromObject(responseData["Bill"]);
                    }
                }
            }
            catch (Exception ex)
            {
                sqlResult.ErrMessage = string.Format("添加新菜后的订单[{0}]失败,原因:{1}", _billno, ex.Message);
                GLog.Instance.WriteLog("error from MobileProxy.MobileBillAddItemsApi() \n " + sqlResult.ErrMessage, GLogEnum.Error);
            }
            return sqlResult;
        }

        /// <summary>
        /// 后台修改菜品
        /// </summary>
        /// <param name="_billNo"></param>
        /// <param name="_saleflows"></param>
        public SQLResult<JObject> MobileBillUpdateItemApi(string _billNo, List<JObject> _saleflows)
        {
            var sqlResult = new SQLResult<JObject>();
            var responseData = new JObject();
            try
            {
                var _request = new JObject();
                if (string.IsNullOrEmpty(_billNo))
                {
                    throw new ArgumentException("传入订单号为空！");
                }
                // An empty list is rejected in the same way as a null one, and the argument
                // exceptions reach ErrMessage through the catch.
                if (_saleflows == null || _saleflows.Count == 0)
                {
                    throw new ArgumentException("传入菜品信息为空！");
                }

                _request["OrderNo"] = _billNo;
                _request["OpenId"] = SysEnvironment.LoginData.OperatorData.TenantId.ToString() + SysEnvironment.LoginData.OperatorData.BranchId.ToString() + SysEnvironment.LoginData.OperatorData.UserId.ToString();
                _request["OperType"] = "0";
                // Deleting a dish goes through this same call. MobileBillUpdateItem sets Qty to 0
                // on the flows before they get here.
                _request["SaleFlows"] = JArray.FromObject(_saleflows);

                sqlResult = PostMobile(SysConfig.API_MOBILEBILLUPDATEITEM, _request, "扫码点餐后台更新菜品");
                if (string.IsNullOrEmpty(sqlResult.ErrMessage))
                {
                    responseData = sqlResult.Data;
                    // As with adding items, a non-zero Code fails the call and a zero Code swaps
                    // Data for the returned Bill. MobileBillUpdateItem then checks that bill for
                    // remaining SaleFlows.
                    if (responseData["Code"].ToString() != 0.ToString())
                    {
                        sqlResult.ErrMessage = string.Format("客户端从手机订单[{0}]修改菜品数量具体实现失败,原因:{1}", _billNo, responseData["Message"]);
                    }
                    else
                    {
                        sqlResult.Data = JObject.FromObject(responseData["Bill"]);
                    }

                }
            }
            catch (Exception ex)
            {
                sqlResult.ErrMessage = string.Format("客户端从手机订单[{0}]修改菜品数量具体实现失败,原因:{1}", _billNo, ex.Message);
                GLog.Instance.WriteLog("error from MobileProxy.MobileBillUpdateItemApi() \n " + sqlResult.ErrMessage, GLogEnum.Error);
            }
            return sqlResult;
        }

        /// <summary>
        /// 客户端发请求
        /// </summary>
        /// <param name="_url">请求路径</param>
        /// <param name="_request">请求对象</param>
        /// <param name="_actionName">日志名称</param>
        /// <returns></returns>
        private SQLResult<JObject> PostMobile(string _url, JObject _request, string _actionName)
        {
            var sqlResult = new SQLResult<JObject>();
            var _responseData = new JObject();
            // A new helper is created for every request.
            var _myRequestHelper = new myhttpHelper();
            try
            {
                _responseData = _myRequestHelper.Post(_url, _request);
                // Data is set before the Code check, so even a failed reply is handed back and
                // callers can read its Code and Message.
                sqlResult.Data = _responseData;
                // Only a Code of exactly 1 becomes ErrMessage here. Other codes pass through with
                // ErrMessage empty, which is why each caller compares Code with 0 again. A reply
                // without Code throws on ToString and lands in the catch below.
                if (_responseData["Code"].ToString() == 1.ToString())
                {
                    GLog.Instance.WriteLog(string.Format("error from MobileProxy.PostMobile():{0}，失败,原因：{1}", _actionName, _responseData["Message"].ToString()), GLogEnum.Error);
                    sqlResult.ErrMessage = _responseData["Message"].ToString();
                }
            }
            catch (Exception ex)
            {
                // Transport and parsing failures are logged and returned as an ErrMessage prefixed
                // with the action name, so no exception leaves this method.
                GLog.Instance.WriteLog("error from MobileProxy.PostMobile():" + string.Format("{0}，失败,原因：{1}", _actionName, ex.Message), GLogEnum.Error);
                sqlResult.ErrMessage = string.Format("{0}，失败,原因：{1}", _actionName, ex.Message);
            }
            return sqlResult;
        }

        /// <summary>
        /// 合并手机订单数据和旧账单数据
        /// </summary>
        /// <param name="_bill"></param>
        public void MergerMobileBill(JObject _bill)
        {
            // A bill with no CardNo is not merged, because the table's other bills are found by
            // that card number.
            if (_bill == null || _bill["CardNo"] == null)
                return;

            try
            {
                // GetTableAllSaleFlow returns every local order on this table in server JSON form.
                // The filter keeps only orders whose BillNo does not start with "MB", which are
                // the ordinary POS bills to be folded into the mobile bill.
                var _oldList = GetTableAllSaleFlow(_bill["CardNo"].ToString()).FindAll(f => !f["BillNo"].ToString().StartsWith("MB"));
                if (_oldList == null || _oldList.Count == 0)
                    return;
                var _saleflows = new List<JObject>();

                foreach (var old in _oldList)
                {
                    // Each old bill's SaleFlows array is read back as a list of flow objects and
                    // appended, so the items from all old bills go to the server in one request.
                    if (old["SaleFlows"] != null && !string.IsNullOrEmpty(old["SaleFlows"].ToString()))
                    {
                        _saleflows.AddRange(JsonConvert.DeserializeObject<List<JObject>>(old["SaleFlows"].ToString()));
                    }
                }

                // localAdd is true, so the server's merged bill is also written to the local
                // store. If the old bills hold no items at all, MobileBillAddItemsApi rejects the
                // empty list and an ErrMessage comes back.
                var _result = MobileBillAddItems(_bill["BillNo"].ToString(), _saleflows, true);
                // The old bills are deleted only after the server has accepted their items. On any
                // error they stay in place, so no items are lost from the table.
                if (string.IsNullOrEmpty(_result.ErrMessage))
                {
                    foreach (var old in _oldList)
                    {
                        DeleteSaleOrderData(old["BillNo"].ToString());
                    }

                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("error from MobileProxy.MergerMobileBill():合并座位[{0}]的订单数据到手机订单[{1}]时出错:{2},原因:{3}",
                    _bill["CardNo"].ToString(), _bill["BillNo"].ToString(), ex.Message, ex.StackTrace), GLogEnum.Error);
                // The exception is rethrown with a short message. UpdateOrderStatus calls this
                // method inside its own try and turns the exception into its ErrMessage.
                throw new Exception("合并手机订单出错:" + ex.Message);
            }
        }

        /// <summary>
        /// 后台订单修改转本地操作
        /// </summary>
        /// <param name="_saleOrderData"></param>
        public SQLResult<SaleOrderData> MobileBillUpdateOrder(SaleOrderData _saleOrderData)
        {
            var sqlResult = new SQLResult<SaleOrderData>();
            var daoResult = new SaleOrderDao();
            try
            {

                // The order is turned into the server's bill JSON first, because both the
                // pay-status check and the request work on that form.
                var _bill = DeConvertSaleOrderData(_saleOrderData);
                var _billno = "";
                if (_bill["BillNo"] != null)
                {
                    _billno = _bill["BillNo"].ToString();
                }
                //加菜需要验证订单支付状态
                if (_billno.StartsWith("MB")==true)
                {
                    // Only bills whose number starts with "MB" reach this check. For them, a paid
                    // bill cannot be edited, and the method returns before it touches the
                    // timestamp or the server.
                    var _paystatus = _bill["PayStatus"].ToString();
                    if (_paystatus == ((int)PayStatus.YESPAY).ToString())
                    {
                        sqlResult.ErrMessage = "已付款的订单不能更新菜品！";
                        return sqlResult;
                    }
                }
                // Pushing the local UpdateTime a hundred years ahead makes IsNewMobileBill treat
                // any server copy as older. A RefreshOnlineMobileOrder run during this call
                // therefore does not overwrite the local edit.
                ChangeBillLastOperDate(_billno, DateTime.Now.AddYears(100));//设置时间戳为未以后，已按本地更新时间为准
                // The whole bill is sent, and on success the server's updated bill comes back in
                // Data.
                var _onlineResult = MobileBillUpdateOrderApi(_bill);
                bool mergerOrder;
                if (SystemParmProxy.GetValue("IsLocalClient", "N") == "Y" ||
                    SystemParmProxy.GetValue("IsLocalServer", "N") == "Y")
                {
                    mergerOrder = true;
                }
                else
                {
                    mergerOrder = false;
                }
                mergerOrder = false;
                // On failure the caller gets the server's message. The local order is not changed
                // except that its timestamp is restored.
                if (!string.IsNullOrEmpty(_onlineResult.ErrMessage))
                {
                    // The timestamp goes back to the UpdateTime of the order as passed in, which
                    // has not been changed yet at this point.
                    RestoreBillLastOperDate(_billno, _saleOrderData.UpdateTime);
                    sqlResult.ErrMessage = _onlineResult.ErrMessage;
                    return sqlResult;
                }
                var _newData = _onlineResult.Data;
                // The server copy is applied only when it carries the same bill number. Only
                // CardNo, AreaName, ConsumerCount and UpdateTime are taken from it, and the local
                // items and other fields are kept. The server's UpdateTime replaces the far-future
                // stamp.
                if (_newData != null && !string.IsNullOrEmpty(_newData.ToString()) && _newData["BillNo"].ToString() == _billno && !mergerOrder)
                {
                    var _newOrder = ConvertToSaleOrderData(_onlineResult.Data);
                    _saleOrderData.CardNo = _newOrder.CardNo;
                    _saleOrderData.AreaName = _newOrder.AreaName;
                    _saleOrderData.ConsumerCount = _newOrder.ConsumerCount;
                    _saleOrderData.UpdateTime = _newOrder.UpdateTime;
                    daoResult.Update(_saleOrderData, null);

                }
                // Data is the caller's own order object, which now holds the fields copied from
                // the server.
                sqlResult.Data = _saleOrderData;
            }
            catch (Exception ex)
            {
                sqlResult.ErrMessage = "error from MobileProxy.MobileBillUpdateItem():手机订单加菜需更新到服务器出错，原因" + ex.Message;
                GLog.Instance.WriteLog(sqlResult.ErrMessage + ex.StackTrace, GLogEnum.Error);
            }
            return sqlResult;

        }

        /// <summary>
        /// 客户端加菜接口
        /// </summary>
        /// <param name="_billno"></param>
        /// <param name="saleflows"></param>
        /// <param name="localAdd"> 是否把新增数据缓存本地就账单</param> 
        /// <returns></returns>
        public SQLResult<string> MobileBillAddItems(string _billno, List<JObject> saleflows, bool localAdd = false)
        {
            var sqlResult = new SQLResult<string>();
            try
            {

                // The prefix test ignores case and surrounding spaces. For any other bill number
                // the method returns an empty result without contacting the server. A null bill
                // number throws here and is reported through the catch.
                if (_billno.Trim().ToUpper().StartsWith("MB"))
                {
                    // The local copy is read before its timestamp changes, so its UpdateTime is
                    // the original value used later for restoring. When no local copy exists,
                    // SelectSaleOrderData reports an error with null Data, and restoring is
                    // skipped.
                    var _localOrder = SelectSaleOrderData(_billno).Data;
                    ChangeBillLastOperDate(_billno, DateTime.Now.AddYears(100));//设置时间戳为未以后，已按本地更新时间为准
                    var _onlineResult = MobileBillAddItemsApi(_billno, saleflows);
                    // The server's error, if any, becomes this method's error. MergerMobileBill
                    // uses it to decide whether the old bills may be deleted.
                    sqlResult.ErrMessage = _onlineResult.ErrMessage;
                    if (!string.IsNullOrEmpty(_onlineResult.ErrMessage) && _localOrder != null)
                    {
                        RestoreBillLastOperDate(_billno, _localOrder.UpdateTime);
                    }
                    if (string.IsNullOrEmpty(_onlineResult.ErrMessage))
                    {
                        var _newData = _onlineResult.Data;
                        // With localAdd set, the server's bill is stored through AddMobileData and
                        // brings the server's LastOperDate with it, replacing the far-future
                        // stamp. Without localAdd, or when the reply does not match, the original
                        // stamp is restored and the local items stay as they were.
                        if (_newData != null && !string.IsNullOrEmpty(_newData.ToString()) && _newData["BillNo"].ToString() == _billno && localAdd)
                        {
                            AddMobileData(_newData);
                        }
                        else if (_localOrder != null)
                        {
                            RestoreBillLastOperDate(_billno, _localOrder.UpdateTime);
                        }
                    }
                    else if (_onlineResult.ErrMessage.Contains("已付款"))
                    {
                        // A server message mentioning payment ("已付款") means the order is already
                        // paid. The local copy is removed, and the error is replaced with one
                        // saying items can no longer be added.
                        DeleteSaleOrderData(_billno);
                        sqlResult.ErrMessage = string.Format("订单[{0}]已付款,无法进行加菜", _billno);
                    }
                }              
                               
            }
            catch (Exception ex)
            {
                // Exceptions become ErrMessage without being logged here.
                sqlResult.ErrMessage = string.Format("订单[{0}]加菜失败，原因{1}", _billno, ex.Message);
            }
            return sqlResult;
        }

        /// <summary>
        /// 后台修改手机订单菜品
        /// </summary>
        /// <param name="_bill"></param>
        /// <param name="_saleflow"></param>
        /// <param name="Delete"></param>
        /// <param name="_saleflows"></param>
        public bool MobileBillUpdateItem(JObject _bill, JObject _saleflow, bool Delete, List<JObject> _saleflows = null)
        {
            try
            {
                var _billno = string.Empty;
                // A bill without BillNo, or one whose number does not start with "MB", falls
                // through to the final return. It counts as success and no server call is made.
                if (_bill["BillNo"] != null)
                {
                    _billno = _bill["BillNo"].ToString();
                }
                if (_billno.StartsWith("MB"))
                {
                    //加菜需要验证订单支付状态
                    var _paystatus = _bill["PayStatus"].ToString();
                    // PayStatus must be present, otherwise the ToString call above throws and the
                    // catch returns false. A paid bill returns false without any server call.
                    if (_paystatus == ((int)PayStatus.YESPAY).ToString())
                    {
                        return false;
                    }
                    // When a single flow is passed, it is appended to the caller's list, so that
                    // list grows by one.
                    if (_saleflows == null)
                    {
                        _saleflows = new List<JObject>();
                    }
                    if (_saleflow != null)
                        _saleflows.Add(_saleflow);
                    // Deletion is expressed as quantity 0 on every flow in the list, including
                    // flows the caller passed in, and those objects are changed in place.
                    if (Delete)
                    {
                        //删除菜品需设置数量为0
                        foreach (var single in _saleflows)
                        {
                            single["Qty"] = 0;
                        }
                    }

                    // The same far-future timestamp as in MobileBillAddItems keeps a concurrent
                    // refresh from replacing the local copy while the server call runs.
                    ChangeBillLastOperDate(_billno, DateTime.Now.AddYears(100));//设置时间戳为未以后，已按本地更新时间为准
                    var _onlineResult = MobileBillUpdateItemApi(_billno, _saleflows);

                    if (string.IsNullOrEmpty(_onlineResult.ErrMessage))
                    {
                        var _newData = _onlineResult.Data;
                        // A reply with no items left means the last dish was removed. This covers
                        // SaleFlows that are missing, empty, "[]" or "null". The whole order is
                        // then rejected on the server through UpdateOrderStatus with REJECT, and
                        // that call decides the result.
                        if (_newData == null || _newData["SaleFlows"] == null || string.IsNullOrEmpty(_newData["SaleFlows"].ToString()) || _newData["SaleFlows"].ToString() == "[]" || _newData["SaleFlows"].ToString() == "null")//退货完流水为空时需清空该单
                        {
                            var _result = UpdateOrderStatus(_newData, MOrderStatus.REJECT, PayType.duizhang);
                            if (!string.IsNullOrEmpty(_result.ErrMessage))
                            {
                                GLog.Instance.WriteLog("手机订单退完最后菜品进行退单时出错，原因" + _result.ErrMessage, GLogEnum.Error);
                                return false;
                            }
                            return true;
                        }
                        // A matching reply is stored through AddMobileData, which updates an
                        // existing local copy or inserts a new one, along with the server's
                        // timestamp.
                        if (_newData != null && !string.IsNullOrEmpty(_newData.ToString()) && _newData["BillNo"].ToString() == _billno)
                        {
                            AddMobileData(_newData);
                        }
                        // The flag is raised after every successful update, whether or not the
                        // reply was stored.
                        LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
                    }
                    else
                    {
                        // Server errors are logged and reported to the caller only as false,
                        // without the message text.
                        GLog.Instance.WriteLog("error from MobileProxy.MobileBillUpdateItem():手机订单加菜需更新到服务器出错，原因" + _onlineResult.ErrMessage, GLogEnum.Error);
                        return false;
                    }

                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("error from MobileProxy.MobileBillUpdateItem():手机订单加菜需更新到服务器出错，原因" + ex.Message + ex.StackTrace, GLogEnum.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 新增手机订单到本地
        /// </summary>
        /// <param name="_bill">订单信息</param>
        /// <returns></returns>
        public bool AddMobileData(JObject _bill)
        {
            //加手机订单
            return InsertSaleOrderData(_bill);
        }

        /// <summary>
        /// 保存桌位流水
        /// </summary>
        /// <param name="_bill"></param>
        /// <param name="_tableOperType"></param>
        /// <returns></returns>
        public void SaveTableByMobileOrder(JObject _bill, string _tableOperType)
        {
            var _cardno = _bill["CardNo"].ToString();
            var _table = GetTableByCardNo(_cardno);
        }

        /// <summary>
        /// 保存桌位到云端
        /// </summary>
        /// <param name="_table"></param>
        /// <param name="_operType"></param>
        public void SaveTable(JObject _table, string _operType)
        {
        }

        /// <summary>
        /// 自动接单
        /// </summary>
        /// <param name="bill">手机订单</param>
        /// <returns></returns>
        public JObject AutoComfrim(JObject bill)
        {
            if (bill != null && bill["BillNo"] != null)
            {
                GLog.Instance.WriteLog(string.Format("手机订单[{0}]自动接单", bill["BillNo"].ToString()), GLogEnum.Error);
            }

            var _pushDao = new PushMobilebuffDao();
            //本地模式不用接单
            if (SystemParmProxy.GetValue("IsLocalClient", "N") == "Y")
            {
                // When the client runs in local mode, the bill is returned unchanged, with no
                // status change, printing or upload.
                return bill;
            }
            try
            {
                // The status defaults to accepted. It becomes CONFIRM below only when a paid bill
                // is also committed to the upload tables.
                bill["Status"] = ((int)MOrderStatus.ACCEPTED).ToString();//默认状态为已接单


                //判断是否已支付
                if (bill["PayStatus"].ToString().Trim() == ((int)PayStatus.YESPAY).ToString())
                {
                    //需要上传订单
                    try
                    {
                        // Only a paid bill with non-blank SaleFlows is committed. A paid bill
                        // without items keeps Status ACCEPTED.
                        if (bill["SaleFlows"] != null && !string.IsNullOrWhiteSpace(bill["SaleFlows"].ToString()))
                        {
                            var saleorder = ConvertToSaleOrderData(bill);
                            // CommitMobileOrder saves the order into the offline upload tables and
                            // then starts an upload, so a paid mobile order also enters the normal
                            // sales flow.
                            CommitMobileOrder(saleorder);//需要把设备桌位菜品保存到正常流程中，以免本地丢失
                            bill["Status"] = ((int)MOrderStatus.CONFIRM).ToString();
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed commit is only logged, and Status then stays ACCEPTED.
                        GLog.Instance.WriteLog("error from MobileProxy.AutoComfrim(),原因：" + ex.Message, GLogEnum.Error);
                    }
                }

                // The status update and the printing run when either field is missing, when the
                // bill is unpaid, or when Status is CONFIRM. A paid bill whose commit failed still
                // has Status ACCEPTED and matches none of these, so it is neither updated nor
                // printed here.
                if (bill["PayStatus"] == null || bill["Status"] == null || (!(bill["PayStatus"].ToString().Trim() == ((int)PayStatus.YESPAY).ToString()) || bill["Status"].ToString().Trim() == ((int)MOrderStatus.CONFIRM).ToString()))
                {
                    // 更新订单状态
                    if (bill["Status"] == null)
                    {
                        bill["Status"] = ((int)MOrderStatus.ACCEPTED).ToString();
                    }

                    // Status holds the enum's number as text, and ToObject turns it back into
                    // MOrderStatus.
                    var _mobileStatus = bill["Status"].ToObject<MOrderStatus>();
                    var _result = UpdateOrderStatus(bill, _mobileStatus);
                    if (string.IsNullOrEmpty(_result.ErrMessage))
                    {
                        // MobileOrderStatus is mirrored only after the server has accepted the new
                        // status, so the returned bill shows the server's view.
                        bill["MobileOrderStatus"] = bill["Status"];
                        try
                        {

                            if (IsTableBill(bill))
                            {
                                LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
                            }
                            //新起一个线程进行打印，以免阻塞主线程
                            JObject tempBill = JsonConvert.DeserializeObject<JObject>(JsonConvert.SerializeObject(bill));

                            // tempBill is a deep copy made by a JSON round trip, so later changes
                            // to the returned bill do not reach the printers. Label, kitchen
                            // ticket and customer receipt each run on their own task and are not
                            // awaited. Exceptions rethrown by the print methods stay inside those
                            // tasks, and the surrounding catch only sees errors raised while
                            // starting them.
                            if (tempBill != null && tempBill["SaleFlows"] != null)
                            {

                                //打印标签
                                Task.Factory.StartNew(() => PrintLabel(tempBill));

                                //添加打印厨单方法
                                Task.Factory.StartNew(() => PrintKitBill(tempBill));

                                //打印客单
                                Task.Factory.StartNew(() => PrinTotaltBill(tempBill));

                                // The sale receipt is printed only for a paid bill, judged from
                                // the copied PayStatus.
                                Task.Factory.StartNew(() =>
                                {
                                    if (tempBill["PayStatus"].ToString() == ((int)PayStatus.YESPAY).ToString())
                                    {
                                        PrintBill(tempBill);
                                    }
                                });
                            }
                        }
                        catch (Exception ex)
                        {
                            GLog.Instance.WriteLog("手机订单打印失败，原因：" + ex.Message, GLogEnum.Error);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("error from MobileProxy.AutoComfrim(),原因：" + ex.Message, GLogEnum.Error);
            }
            return bill;

        }

        /// <summary>
        /// 是否是新的手机订单
        /// </summary>
        /// <param name="_bill"></param>
        /// <returns></returns>
        public bool IsNewMobileBill(JObject _bill)
        {
            try
            {
                bool isNew = true;
                // A bill whose number does not start with "MB" always counts as new. An MB bill
                // also counts as new when the local lookup fails, which includes the case where
                // there is no local copy at all.
                if (!_bill["BillNo"].ToString().StartsWith("MB"))
                {
                    return true;
                }
                var _result = SelectSaleOrderData(_bill["BillNo"].ToString());
                if (string.IsNullOrEmpty(_result.ErrMessage))
                {
                    var _localOrder = _result.Data;
                    if (_localOrder != null)
                    {
                        var _localTime = Convert.ToDateTime(_localOrder.UpdateTime);
                        // The server's LastOperDate is compared with the local UpdateTime. While
                        // an edit is in flight the local stamp sits a hundred years ahead, so this
                        // gives false and the refresh skips the bill.
                        isNew = Convert.ToDateTime(_bill["LastOperDate"].ToString()) > _localTime;//线上的单据是否比本地更新
                    }
                }
                return isNew;
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("error from MobileProxy.IsNewMobileBill()判断订单是否有更新出现异常，原因:" + ex.Message + ex.StackTrace, GLogEnum.Error);
                // A timestamp in either place that fails to parse is logged and rethrown. One bad
                // bill therefore ends the first pass of RefreshOnlineMobileOrder, whose catch
                // reports it.
                throw new Exception(string.Format("error from MobileProxy.IsNewMobileBill()，原因:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 判断手机订单时间戳是否相同，保证线上线下订单一致
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        public SQLResult<bool> IsSameUpdateTime(SaleOrderData _order)
        {
            var sqlResult = new SQLResult<bool>();
            try
            {
                // An empty result means the order may go on to payment. Callers read the outcome
                // from ErrMessage only, because Data is not assigned on any path.
                if (!_order.OrderNo.StartsWith("MB"))
                    return sqlResult;
                var _result = SelectMobileBill(_order.OrderNo);
                // If the server lookup fails or finds nothing, the check passes rather than
                // blocking payment.
                if (!string.IsNullOrEmpty(_result.ErrMessage) || _result.Data == null)
                {
                    return sqlResult;
                }
                var _saleorder = _result.Data;
                if (!(string.IsNullOrEmpty(_saleorder.OrderNo) || string.IsNullOrEmpty(_saleorder.UpdateTime)))
                {
                    // An order that the server already reports as paid is removed locally, and
                    // payment is refused with an error.
                    if (_saleorder.State == OrderState.PAYSUCCESS)
                    {
                        DeleteSaleOrderData(_order.OrderNo);
                        sqlResult.ErrMessage = string.Format("订单[{0}已结账,不能重复结账", _order.OrderNo);
                        GLog.Instance.WriteLog(string.Format("{0}:{1}", sqlResult.ErrMessage, JsonConvert.SerializeObject(_order)), GLogEnum.Error);
                        return sqlResult;
                    }
                    var _ordertime = Convert.ToDateTime(_saleorder.UpdateTime);
                    var _myordertmie = Convert.ToDateTime(_order.UpdateTime);
                    //if time-stamp differs,need to update order to local
                    if (_myordertmie != _ordertime)
                    {
                        // Different timestamps mean the server copy has changed. The server copy
                        // is written to the local store, and the caller gets an error asking to
                        // enter payment again.
                        sqlResult.ErrMessage = string.Format("手机订单[{0}]有更新，请重新进入结账！", _order.OrderNo);
                        new SaleOrderDao().Insert(_saleorder);
                        return sqlResult;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so the check then passes.
                GLog.Instance.WriteLog("判断订单是否有更新出现异常，原因:" + ex.Message, GLogEnum.Error);

            }
            return sqlResult;
        }

        /// <summary>
        /// 判断该订单是桌位单还是手机扫码单
        /// </summary>
        /// <param name="bill">手机订单对象</param>
        /// <returns></returns>
        public bool IsTableBill(JObject bill)
        {
            try
            {
                var _cardno = "";
                if (bill["CardNo"] != null)
                {
                    _cardno = bill["CardNo"].ToString();
                }
                var _result = GetTableByCardNo(_cardno);
                // GetTableByCardNo gives null on an error or when no rows match. A null result, or
                // one whose JSON text is under five characters long, counts as an order without a
                // table; an empty object "{}" is two characters.
                if (_result == null || _result.ToString().Length < 5)
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                // After an exception is logged, the method goes on to answer true and treats the
                // bill as a table bill.
                GLog.Instance.WriteLog("error from MobileProxy.IsTableBill()，原因:" + ex.Message, GLogEnum.Error);

            }
            return true;
        }
        /// <summary>
        /// 获取本地订单和同步过来订单的差异流水(主要是比对ServerRowNo,本地已保存该键流水，不会重复保存)
        /// </summary>
        /// <param name="_bill"></param>
        /// <returns></returns>
        public List<JObject> NewSaleFlows(JObject _bill)
        {
            // The items of the local copy are loaded. When there is no local copy the list is
            // empty, and every server flow counts as new.
            var _dbSaleFlowItems = SelectSaleItemData(_bill["BillNo"].ToString());
            var _dbRowNo = _dbSaleFlowItems.Select(f => f["ServerRowNo"].ToString()).
                ToList();
            // Server flows whose RowNo is already stored locally as ServerRowNo are dropped, and
            // so are flows with ItemSaleType "3". With local rows 1 and 2 and server rows 1, 2 and
            // 3, only row 3 is returned.
            return JsonConvert.DeserializeObject<List<JObject>>(_bill["SaleFlows"].ToString()).Where(
                f => !_dbRowNo.Contains(f["RowNo"].ToString()) && (f["ItemSaleType"] == null
                || f["ItemSaleType"].ToString() != "3")).ToList();
        }

        #endregion

        /// <summary>
        /// 刷新手机订单(服务器订单)
        /// </summary>
        public SQLResult<JObject> RefreshOnlineMobileOrder()
        {
            SQLResult<JObject> sqlResult = new SQLResult<JObject>();
            //定义销售单服务
            SaleOrderProxy _saleOrderProxy = new SaleOrderProxy();
            //定义List<SaleOrderData>集合对象，存放结果集
            List<SaleOrderData> _saleOrderDatas = new List<SaleOrderData>();
            try
            {
                //获取该门店手机订单(待受理)
                var _result = BillmobilequeryApi();
                // A transport error or a Code 1 reply is returned to the caller at once, before
                // anything is converted.
                if (!string.IsNullOrEmpty(_result.ErrMessage))
                {
                    return _result;
                }

                var _res = _result.Data;
                // Bills are read only from a reply with Code 0 and a non-empty BillList. Otherwise
                // nothing is converted and the method returns an empty result.
                if (_res["Code"].ToString() == 0.ToString() && _res["BillList"] != null && !string.IsNullOrEmpty(_res["BillList"].ToString()))
                {
                    foreach (var single in _res["BillList"].ToArray())
                    {
                        if (single["MobileOrderStatus"] != null)
                        {
                            // Only bills whose MobileOrderStatus text is "0" or "3" are taken; in
                            // the list on ConvertToOrderState, these are placed orders and
                            // accepted orders.
                            if (single["MobileOrderStatus"].ToString() == 0.ToString() ||
                                single["MobileOrderStatus"].ToString() == 3.ToString())
                            {
                                var _bill = JObject.FromObject(single);
                                // Bills for which ExistOfflineBill answers true are skipped. Of
                                // the rest, only those that IsNewMobileBill finds newer than their
                                // local copy are converted.
                                if (_bill["BillNo"] != null && !ExistOfflineBill(_bill["BillNo"].ToString()))
                                {
                                    if (IsNewMobileBill(_bill))
                                    {
                                        _saleOrderDatas.Add(ConvertToSaleOrderData(_bill));
                                    }
                                   
                                }

                            }
                        }

                    }
                }

                // The second pass handles each converted order. The bill JSON is rebuilt from the
                // SaleOrderData, so its status and pay fields are in the form that the checks
                // below compare against.
                _saleOrderDatas.ForEach(f =>
                {
                    var _bill = DeConvertSaleOrderData(f);

                    // A sound plays when the bill is not yet in the push message box.
                    if (!ExistBill(f.OrderNo))
                    {
                        SysTool.playSound(3);
                    }
                    // With auto-receiving on, an order waiting for confirmation goes to
                    // AutoComfrim, and the return skips the rest of the lambda for that order. It
                    // is therefore not saved or printed here.
                    if (ReceivingType && f.State == OrderState.WAITCONFIRM)
                    {

                        AutoComfrim(_bill);
                        return;
                    }
                    // Only flows not yet stored locally are printed, so refreshing an order that
                    // was already printed does not print its old items again.
                    var newsaleflows = NewSaleFlows(_bill);
                    if (newsaleflows != null && newsaleflows.Count > 0)
                    {
                        // Printing happens only for orders in the accepted state. The label and
                        // kitchen ticket run on tasks with just the new flows, while the customer
                        // receipt is printed on this thread with the full item list.
                        if (_bill["MobileOrderStatus"].ToString() == ((int)MOrderStatus.ACCEPTED).ToString())//确认下单后
                        {
                            //打印标签
                            Task.Factory.StartNew(() => new MobileProxy().PrintLabel(_bill, newsaleflows));

                            //添加厨打，后台菜品
                            Task.Factory.StartNew(() => PrintKitBill(_bill, newsaleflows));

                            //打印客单
                            new PrintTemplate().TotalReceipt(f, f.ItemList);
                        }

                    }
                    // The order is saved locally whether or not anything was printed.
                    _saleOrderProxy.Save(f);
                    if (IsTableBill(_bill))
                    {
                        LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
                    }
                    // A paid order with pay flows is moved into the upload tables and marked
                    // CONFIRM on the server. It is then removed from the local mobile store, and
                    // its sale receipt is printed.
                    if (_bill["PayStatus"].ToString() == ((int)PayStatus.YESPAY).ToString() && !string.IsNullOrEmpty(_bill["PayFlows"].ToString()))
                    {
                        GLog.Instance.WriteLog(string.Format("手机订单[{0}]已接单且已付款，流转到订单上传中", _bill["BillNo"].ToString()), GLogEnum.Task);
                        //保存本地订单菜品到订单上传库表
                        CommitMobileOrder(f);

                        //更新扫码点餐订单状态
                        var result = UpdateOrderStatus(_bill, MOrderStatus.CONFIRM);
                        // A failed CONFIRM update is only logged. The local copy is still deleted
                        // and the receipt still printed.
                        if (!string.IsNullOrEmpty(result.ErrMessage))
                        {
                            GLog.Instance.WriteLog(string.Format("扫码点餐订单[{0}]已接单且已付款，更新为结账状态异常:{1}", f.OrderNo, result.ErrMessage), GLogEnum.Task);
                        }
                        //本地缓存订单删除
                        DeleteSaleOrderData(f.OrderNo);
                        //打印客单
                        new PrintTemplate().SaleReceipt(f, f.ItemList);
                    }
                });

            }
            catch (Exception ex)
            {
                // An error in either pass ends the whole refresh. Orders already handled stay
                // handled, and the message is returned without being logged.
                sqlResult.ErrMessage = string.Format("刷新手机订单数据出错,原因:{0}", ex.Message);
            }
            return sqlResult;
        }

        /// <summary>
        /// 转换手机订单的支付状态
        /// </summary>
        /// <param name="_payState">订单支付类型(0-未支付,1-已支付,2-部分支付)</param>
        /// <returns></returns>
        public OrderPayState ConvertToOrderPayState(string _payState)
        {
            try
            {
                // The number is narrowed to byte before the enum cast, and in the default
                // unchecked context "256" becomes 0. Text that is not an integer throws, is
                // logged, and gives Error.
                switch ((PayStatus)(byte)int.Parse(_payState))
                {
                    case PayStatus.NOPAY:
                        return OrderPayState.NoPay;
                    case PayStatus.YESPAY:
                        return OrderPayState.Paid;
                    // Only unpaid and paid have a mapping. Any other value, such as the partial
                    // payment listed in the summary, becomes Error.
                    default:
                        return OrderPayState.Error;
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("手机订单转换支付状态[{0}]失败,原因:{1}", _payState, ex.Message), GLogEnum.Error);
            }
            return OrderPayState.Error;
        }


        /// <summary>
        /// 转换手机订单的状态
        /// </summary>
        /// <param name="_mobileOrderStatus">手机订单状态(0-下单,1-确认，2-拒绝，3-已接单，4-已完成，5-今日未关闭，6-今日已关闭)</param>
        /// <returns></returns>
        public OrderState ConvertToOrderState(string _mobileOrderStatus)
        {
            try
            {
                // Parsing works the same way as for the pay state. Several names change on the
                // way: CONFIRM becomes PAYSUCCESS, ALLSERVED becomes ORDERSUCCESS and NOCLOSED
                // becomes IDLE. DeConvertOrderState maps them back.
                switch ((MOrderStatus)(byte)int.Parse(_mobileOrderStatus))
                {
                    case MOrderStatus.Closed:
                        return OrderState.CLOSED;
                    case MOrderStatus.CONFIRM:
                        return OrderState.PAYSUCCESS;
                    case MOrderStatus.ACCEPTED:
                        return OrderState.ACCEPTED;
                    case MOrderStatus.ALLSERVED:
                        return OrderState.ORDERSUCCESS;
                    case MOrderStatus.REJECT:
                        return OrderState.REJECT;
                    case MOrderStatus.WAITCONFIRM:
                        return OrderState.WAITCONFIRM;
                    case MOrderStatus.NOCLOSED:
                        return OrderState.IDLE;
                    default:
                        return OrderState.Error;
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("手机订单转换状态[{0}]失败,原因:{1}", _mobileOrderStatus, ex.Message), GLogEnum.Error);
            }
            return OrderState.Error;
        }

        /// <summary>
        /// 本地转换手机订单数据,转换为SaleOrderData
        /// </summary>
        /// <param name="_bill">手机销售订单对象</param>
        /// <returns></returns>
        public SaleOrderData ConvertToSaleOrderData(JObject _bill)
        {
            var _saleOrderData = new SaleOrderData();
            try
            {
                // Every key read here with ToString must exist in the bill. A missing key throws,
                // and the whole conversion fails with the wrapped message below.
                _saleOrderData.OrderNo = _bill["BillNo"].ToString();
                // Tenant and branch come from the logged-in operator, not from the bill, so a bill
                // is always converted into the current store.
                _saleOrderData.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                _saleOrderData.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
                _saleOrderData.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
                _saleOrderData.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                _saleOrderData.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;
                _saleOrderData.BillDate = _bill["OperDate"].ToString();
                // This amount is replaced further down by the sum of the converted items.
                _saleOrderData.SaleAmount = decimal.Parse(_bill["SaleMoney"].ToString());
                _saleOrderData.CardNo = _bill["CardNo"].ToString();
                // AreaName is left unset when the server sends the text "null", in any letter
                // case.
                if (_bill["AreaName"] != null && _bill["AreaName"].ToString().ToLower() != "null")
                {
                    _saleOrderData.AreaName = _bill["AreaName"].ToString();
                }

                _saleOrderData.DiscountRate = decimal.Parse(_bill["DiscountRate"].ToString());
                // Enum.Parse accepts either the member name or its number as text.
                // DeConvertSaleOrderData sends the name, while item flows carry the number.
                _saleOrderData.DiscountType = (DiscountType)Enum.Parse(typeof(DiscountType), _bill["DiscountType"].ToString());
                _saleOrderData.ConsumerCount = int.Parse(_bill["CustNum"].ToString());
                // A SaleWay outside the known values leaves SaleType unchanged.
                ToOrderType(_saleOrderData, _bill["SaleWay"].ToString());//订单类型
                _saleOrderData.FromType = OrderFromType.Mobile;
                // State and PayState are both set again further down. ToMobileOrderStatus sets
                // State with the same mapping. PayState is overwritten by parsing the raw number
                // straight into OrderPayState, so the final pay state follows the server's number
                // rather than the mapping in ConvertToOrderPayState.
                _saleOrderData.State = ConvertToOrderState(_bill["MobileOrderStatus"].ToString());
                _saleOrderData.PayState = ConvertToOrderPayState(_bill["PayStatus"].ToString());
                //获得桌位
                var _deskList = GetDeskList(_bill["CardNo"].ToString());

                // Desks are looked up by a name equal to the card number. Each desk found is
                // marked as master, and the last one with an area name decides AreaName.
                _saleOrderData.DeskList = new List<DeskData>();
                foreach (var _single in _deskList)
                {
                    if (_single != null && !string.IsNullOrEmpty(_single.ToString()))
                    {
                        var _desk = _single.ToObject<DeskData>();
                        if (!string.IsNullOrEmpty(_desk.AreaName))
                        {
                            _saleOrderData.AreaName = _desk.AreaName;
                        }
                        _desk.IsMaster = "1";
                        _saleOrderData.DeskList.Add(_desk);
                    }
                }
                // MemberInfo ends up null unless the bill carries both a member id and a member
                // code.
                ToMemder(_saleOrderData, _bill);
                //操作员信息
                var _userData = new UserData();
                // When an operator code is present, the user is loaded from the local user table.
                // Without one, the logged-in operator is used.
                if (!string.IsNullOrEmpty(_bill["OperatorCode"].ToString()))
                {
                    var _data = SelectUserData(_bill["OperatorCode"].ToString()).ToObject<UserData>();
                    if (_data != null)
                    {
                        _userData = _data;
                    }
                }
                else
                {
                    _userData = SysEnvironment.LoginData.OperatorData;
                }
                _saleOrderData.OperatorData = _userData;
                _saleOrderData.Memo = _bill["Memo"].ToString();
                //客户信息
                var _customerInfo = new OrderCustomerData();
                _customerInfo.CustomerName = _bill["CusName"].ToString();
                _customerInfo.Telephone = _bill["CusPhone"].ToString();
                _saleOrderData.CustomerInfo = _customerInfo;
                //开台时间和结账时间
                _saleOrderData.BillDate = _bill["OperDate"].ToString();
                _saleOrderData.EndBillDate = _bill["OperDate"].ToString();
                // UpdateTime takes the server's LastOperDate, and IsNewMobileBill and
                // IsSameUpdateTime compare against this value.
                _saleOrderData.UpdateTime = _bill["LastOperDate"].ToString();
                //源订单号
                _saleOrderData.SourceBillNo = _bill["SourceBillNo"].ToString();
                _saleOrderData.ReturnReason = _bill["ReturnReason"].ToString();
                //手机订单状态
                ToMobileOrderStatus(_saleOrderData, _bill["MobileOrderStatus"].ToString());
                //设置订单支付状态
                _saleOrderData.PayState = (OrderPayState)Enum.Parse(typeof(OrderPayState), _bill["PayStatus"].ToString());
                //菜品明细
                _saleOrderData.ItemList = ConvertToSaleItemData(_bill["SaleFlows"]);
                //支付流水
                ToPayFlow(_saleOrderData, _bill["PayFlows"]);

                _bill["IsTakeAway"].ToString();
                //按菜品明细重新计算订单金额
                _saleOrderData.SaleAmount = decimal.Zero;
                // The order amount is rebuilt from the items, each adding its discounted amount
                // plus its attachment and child amounts. Two items, each with 20 of discounted
                // amount and 3 of attachments, give 46.
                foreach (var _item in _saleOrderData.ItemList)
                {
                    _saleOrderData.SaleAmount += (_item.SaleRealAmount + _item.AttachAmount + _item.ChildAttachAmount + _item.ChildddPriceAmount);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("error from MobileProxy.ConvertToSaleOrderData():" + ex.Message);
            }
            return _saleOrderData;
        }


        /// <summary> 
        /// 判断是外送订单还是堂食订单还是插单
        /// </summary>
        /// <param name="_saleOrderData">本地订单对象</param>
        /// <param name="_saleway">手机订单类型</param>
        public void ToOrderType(SaleOrderData _saleOrderData, string _saleway)
        {
            // An empty SaleWay leaves SaleType unchanged, and so does any value outside "0" to
            // "4".
            if (string.IsNullOrEmpty(_saleway))
                return;
            switch (_saleway)
            {
                case "0":
                    _saleOrderData.SaleType = OrderType.SALE;
                    break;
                case "1":
                    _saleOrderData.SaleType = OrderType.INSERT;
                    break;
                case "2":
                    _saleOrderData.SaleType = OrderType.MEMBERRECHARGE;
                    break;
                case "3":
                    _saleOrderData.SaleType = OrderType.TAKEAWAY;
                    break;
                // Both "3" and "4" map to takeaway, and DeConvertOrderType writes takeaway back as
                // "4".
                case "4":
                    _saleOrderData.SaleType = OrderType.TAKEAWAY;
                    break;
            }
        }

        /// <summary>
        /// 判断是会员并赋值
        /// </summary>
        /// <param name="saleOrderData">本地订单</param>
        /// <param name="_data">手机订单</param>
        /// <returns></returns>
        public void ToMemder(SaleOrderData saleOrderData, JToken _data)
        {
            // A member is recognised only when both HexMemberId and MemberCode are present,
            // non-empty, not "0" and not "null" in any letter case. Otherwise MemberInfo is set to
            // null.
            var _memberInfo = new MemberData();
            //判断是会员
            if (_data["HexMemberId"] != null && !string.IsNullOrEmpty(_data["HexMemberId"].ToString()) && _data["HexMemberId"].ToString() != "0" && _data["HexMemberId"].ToString().ToLower() != "null"
                && _data["MemberCode"] != null && !string.IsNullOrEmpty(_data["MemberCode"].ToString()) && _data["MemberCode"].ToString() != "0" && _data["MemberCode"].ToString().ToLower() != "null")
            {
                //会员ID (当前不存本地)
                _memberInfo.HexMemberId = _data["HexMemberId"].ToString();
                //会员卡号
                _memberInfo.MemberCode = _data["MemberCode"].ToString();
                //会员名称
                _memberInfo.MemberName = _data["MemberName"].ToString();

                // The member discount rate is parsed as a short, so "95" works while "9.5" throws
                // and fails the whole order conversion. RemainScore and SavingRemainAmt must also
                // be present and numeric.
                var _consumeinfo = new ConsumeInfoData();
                //当前消费折扣率
                _consumeinfo.DiscountRate = short.Parse(_data["DiscountRate"].ToString());
                _memberInfo.CurrentConsumeInfoData = _consumeinfo;
                //如果是会员，剩于积分点数(当前不存本地)
                _memberInfo.RemainScore = int.Parse(_data["RemainScore"].ToString());
                //如果是会员且为储值时，储值卡剩余金额(当前不存本地)
                _memberInfo.RemainAmount = decimal.Parse(_data["SavingRemainAmt"].ToString());
                // The member type carries only its name from the bill.
                var _Memberty = new MemberTypeData();
                _Memberty.MemberTypeName = _data["MemberCategoryName"].ToString();
                _memberInfo.MemberTypeData = _Memberty;
            }
            else
            {
                _memberInfo = null;
            }
            saleOrderData.MemberInfo = _memberInfo;

        }
               
        /// <summary>
        /// 手机订单状态转换(是否允许修改)
        /// </summary>
        /// <param name="saleOrderData"></param>
        /// <param name="_data"></param>
        private void ToMobileOrderStatus(SaleOrderData saleOrderData, JToken _data)
        {
            if (_data == null)
                return;

            // The parse sits outside the try, so non-numeric text throws to
            // ConvertToSaleOrderData. A value that matches no case leaves State as it was.
            var _status = int.Parse(_data.ToString());
            try
            {
                switch (_status)
                {
                    case (int)MOrderStatus.Closed:
                        saleOrderData.State = OrderState.CLOSED;
                        break;
                    case (int)MOrderStatus.CONFIRM:
                        saleOrderData.State = OrderState.PAYSUCCESS;
                        break;
                    case (int)MOrderStatus.ACCEPTED:
                        saleOrderData.State = OrderState.ACCEPTED;
                        break;
                    case (int)MOrderStatus.ALLSERVED:
                        saleOrderData.State = OrderState.ORDERSUCCESS;
                        break;
                    case (int)MOrderStatus.REJECT:
                        saleOrderData.State = OrderState.REJECT;
                        break;
                    case (int)MOrderStatus.WAITCONFIRM:
                        saleOrderData.State = OrderState.WAITCONFIRM;
                        break;
                    case (int)MOrderStatus.NOCLOSED:
                        saleOrderData.State = OrderState.IDLE;
                        break;
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("手机订单转换状态[{0}]失败,原因:{1}", _status.ToString(), ex.Message), GLogEnum.Error);
            }
        }


        /// <summary>
        /// 转换手机订单里的金额明细
        /// </summary>
        public List<SaleItemData> ConvertToSaleItemData(JToken _saleFlows)
        {
            var _itemList = new List<SaleItemData>();
            try
            {
                // Package children are skipped at the top level, whether marked by ItemSaleType
                // "2" or by a PackageItemId above zero, because they are rebuilt under their
                // parent below. The && binds before ||, so the PackageItemId test applies only
                // when that key exists.
                foreach (var _item in _saleFlows)
                {
                    //ItemSaleType 0-正常菜 1-套餐主菜 2-套餐子菜 3-加价菜 
                    //套餐子菜直接跳过
                    if ((_item["ItemSaleType"] != null && _item["ItemSaleType"].ToString() == "2")
                        || _item["PackageItemId"] != null && int.Parse(_item["PackageItemId"].ToString()) > 0)//是附加套餐子菜
                        continue;

                    var _saleItemData = new SaleItemData();

                    var _detailResult = ConvertToSaleItemDataDetail(_saleItemData, _item);
                    // A failed top-level item aborts the whole list, and with it the order
                    // conversion.
                    if (!string.IsNullOrEmpty(_detailResult.ErrMessage))
                    {
                        throw new Exception(_detailResult.ErrMessage);
                    }

                    //套餐主菜子菜处理
                    if (_item["ItemSaleType"].ToString() == "1"
                        || _saleItemData.ItemData != null && _saleItemData.ItemData.ChildItems != null && _saleItemData.ItemData.ChildItems.Count > 0)
                    {
                        // An item is treated as a package when it is marked ItemSaleType "1", or
                        // when its base item data has children. Its children are then rebuilt
                        // here.
                        _saleItemData.ChildItems = new List<SaleItemData>();

                        //用手机订单里PackageDetails子菜
                        if (_item["PackageDetails"] != null && !string.IsNullOrEmpty(_item["PackageDetails"].ToString())
                            && _item["PackageDetails"].ToString().ToLower() != "[]" && _item["PackageDetails"].ToString().ToLower() != "null")
                        {
                            // Children come from the bill's PackageDetails when that value is
                            // present and is not empty, "[]" or "null". A child that fails to
                            // convert is logged and still added, holding the fields that were
                            // filled before the failure.
                            foreach (var _packageItem in _item["PackageDetails"])
                            {
                                var _childSaleItem = new SaleItemData();
                                var _result = ConvertToSaleItemDataDetail(_childSaleItem, _packageItem);
                                if (!string.IsNullOrEmpty(_result.ErrMessage))
                                {
                                    GLog.Instance.WriteLog(_result.ErrMessage, GLogEnum.Error);
                                }
                                _saleItemData.ChildItems.Add(_childSaleItem);
                            }
                        }
                        else//按basedata取
                        {
                            // Without details, the children are built from the base item data
                            // through SaleOrderTool, with decimal.One as the second argument.
                            var _packageSaleItem = SaleOrderTool.CreateSaleItemData(_saleItemData.ItemData, decimal.One);
                            _saleItemData.ChildItems = _packageSaleItem.ChildItems;
                        }
                    }
                    _itemList.Add(_saleItemData);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("error from MobileProxy.ConvertToSaleItemData():" + ex.Message);
            }
            return _itemList;
        }

        /// <summary>
        /// 菜品金额详细
        /// </summary>
        /// <returns></returns>
        public SQLResult<SaleItemData> ConvertToSaleItemDataDetail(SaleItemData saleItemData, JToken _item)
        {
            //添加菜品明细详情
            var sqlResult = new SQLResult<SaleItemData>();
            try
            {
                // HexItemId is a base-16 string. A value that is not valid hex throws, and this
                // line is then reported through ErrMessage, which ConvertToSaleItemData
                // raises as an error for top-level items.
                var _itemData = SelectItemData(Convert.ToInt64(_item["HexItemId"].ToString(), 16), _item["ItemCode"].ToString(), _item["ItemName"].ToString());
                // An item that is unknown locally gets a blank ItemData, which the steps below
                // fill from the flow.
                if (_itemData == null)
                {
                    _itemData = new ItemData();
                }
                saleItemData.TenantId = SysEnvironment.LoginData.OperatorData.TenantId; //客户Id
                saleItemData.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode; //客户代码
                saleItemData.TenantName = SysEnvironment.LoginData.OperatorData.TenantName; //客户名称    
                saleItemData.BranchId = SysEnvironment.LoginData.OperatorData.BranchId; // 门店Id
                saleItemData.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode; // 门店代码
                // RowNo and ServerRowNo both take the server's row number. NewSaleFlows relies on
                // ServerRowNo to tell stored rows from new ones.
                saleItemData.RowNo = int.Parse(_item["RowNo"].ToString());
                saleItemData.ServerRowNo = int.Parse(_item["RowNo"].ToString());
                saleItemData.SaleQuantity = decimal.Parse(_item["Qty"].ToString());
                saleItemData.OriginalPrice = decimal.Parse(_item["OriginalPrice"].ToString());
                //菜品折扣类型
                saleItemData.DiscountType = (DiscountType)Enum.Parse(typeof(DiscountType), _item["DiscountType"].ToString());
                //备注
                saleItemData.Memo = _item["Memo"].ToString();
                //销售方式
                saleItemData.ActionType = SeleItemActionType.Sale;
                #region 转换附加属性

                //添加配料
                var _ProInfreadydnts =
                    ConvertToSaleFlowIngredientData(_item["SaleFlowIngredient"].ToString());
                // Ingredient, flavor and spec entries all go into AttachPropertyItemList, and
                // their PropertyCode tells them apart.
                if (!string.IsNullOrEmpty(_ProInfreadydnts.ErrMessage))
                {
                    throw new Exception(_ProInfreadydnts.ErrMessage);
                }
                saleItemData.AttachPropertyItemList.AddRange(_ProInfreadydnts.Data);

                //添加口味
                saleItemData.AttachPropertyItemList.AddRange(ConvertToFlavorsJson(_item["FlavorsJson"].ToString(),_item["FlavorsTemp"].ToString()));
                #endregion

                //添加规格
                CalculateSpecPrice(saleItemData, _item);
                //重新计算
                saleItemData.SalePrice = decimal.Parse(_item["Price"].ToString());
                // The server's Price includes the spec share, because DeConvertSaleItemData_datail
                // writes SalePrice plus SpecPrice. The spec part is therefore removed in the same
                // proportion as the item was discounted. With OriginalPrice 20, OriginalSpecPrice
                // 5 and Price 20, the rate is 20 / 25 × 100 = 80, and SalePrice becomes 20 − 5 ×
                // 80 / 100 = 16.
                if (saleItemData.OriginalSpecPrice > decimal.Zero)
                {
                    var _rate = new decimal(100);
                    // A zero Price keeps the rate at 100, so the whole spec price is subtracted
                    // and the negative result is clamped to 0 below.
                    if (saleItemData.SalePrice > decimal.Zero)
                    {
                        _rate = saleItemData.SalePrice / (saleItemData.OriginalPrice +
                                                          saleItemData.OriginalSpecPrice) * 100;
                    }
                    saleItemData.SalePrice = saleItemData.SalePrice - saleItemData.OriginalSpecPrice * _rate / 100;
                    if (saleItemData.SalePrice < 0)
                    {
                        saleItemData.SalePrice = 0;
                    }
                }
                
                //菜式优惠提示
                saleItemData.TPPaidMeg = _item["TPPaidMeg"].ToString();
                //套餐对象Id
                if (_item["HexItemId"] != null && !string.IsNullOrEmpty(_item["HexItemId"].ToString()))
                {
                    // The item id is taken from the flow's HexItemId even when the local item was
                    // found, so the stored ItemId matches the server's.
                    _itemData.ItemId = Convert.ToInt64(_item["HexItemId"].ToString(), 16);
                }
                //菜品代码
                if (_item["ItemCode"] != null && !string.IsNullOrEmpty(_item["ItemCode"].ToString()))
                {
                    _itemData.ItemCode = _item["ItemCode"].ToString();
                }
                //菜品名称
                if (_item["ItemName"] != null && !string.IsNullOrEmpty(_item["ItemName"].ToString()))
                {
                    _itemData.ItemName = _item["ItemName"].ToString();
                }
                //菜品单位名称
                if (_item["UnitName"] != null && !string.IsNullOrEmpty(_item["UnitName"].ToString()))
                {
                    _itemData.UnitName = _item["UnitName"].ToString();
                }
                // CategoryId must be present and numeric, or the item fails.
                _itemData.CategoryId = int.Parse(_item["CategoryId"].ToString());
                //赠菜并入菜品基本信息
                if (_itemData.ItemId == -1)
                {
                    // Id -1 marks a gift item. Its category and code are forced to -1, so every
                    // gift item shares the same category and code.
                    _itemData.CategoryId = -1;
                    _itemData.ItemCode = "-1";
                }
                // The price data is replaced whenever the local item has none or the server sends
                // an original price above zero, so the server's price wins over the local one.
                if (_itemData.PriceData == null ||
                    decimal.Parse(_item["OriginalPrice"].ToString()) > decimal.Zero)
                {
                    var _itemPriceData = new ItemPriceData();
                    _itemPriceData.RetailPrice = decimal.Parse(_item["OriginalPrice"].ToString());
                    _itemData.PriceData = _itemPriceData;
                }
                // Print options are created only when the local item has none, and only then do
                // they take the flow's PrinterNo. Existing local options are kept.
                if (_itemData.PrintOptionData == null)
                {
                    _itemData.PrintOptionData = new ItemOptionPrintData();
                    if (_item["PrinterNo"] != null)
                    {
                        _itemData.PrintOptionData.PrinterNo = _item["PrinterNo"].ToString();
                    }
                }
                //厨单三种单品进行优化单品打印标签不影响
                if (_itemData.CategoryId == 0)
                {
                    // Items in category 0 have label printing switched off. The step above
                    // guarantees that the options object exists.
                    _itemData.PrintOptionData.LabelPrintOpened = "N";
                }
                saleItemData.ItemData = _itemData;
                saleItemData.DiscountReason = DiscountReason.None;
                if (_item["DiscountType"] != null)
                {
                    //菜品折扣类型
                    saleItemData.DiscountType = (DiscountType)Enum.Parse(typeof(DiscountType), _item["DiscountType"].ToString());
                }
                // The sale price is capped at the original price, so an original of 18 with a
                // computed sale price of 20 ends as 18.
                if (saleItemData.OriginalPrice < saleItemData.SalePrice)
                {
                    saleItemData.SalePrice = saleItemData.OriginalPrice;
                }
                if (_item["ProgressState"] != null)
                {
                    saleItemData.ProgressState = (SaleItemProgressStatus)Enum.Parse(typeof(SaleItemProgressStatus), _item["ProgressState"].ToString());
                }
                if (_item["PrinterNo"] != null)
                {
                    saleItemData.PrinterNo = _item["PrinterNo"].ToString();
                }
                if (_item["LabelPrint"] != null)
                {
                    saleItemData.LabelPrint = _item["LabelPrint"].ToString();
                }

                // The presented and warning flags always come from the item data, whether it is
                // local or blank.
                saleItemData.IsPresented = _itemData.IsPresented;
                saleItemData.WarnOne = _itemData.WarnOne;
                saleItemData.WarnTwo = _itemData.WarnTwo;
            }
            catch (Exception ex)
            {
                // Errors are reported in ErrMessage rather than thrown. The converted item is
                // written into the passed saleItemData, and Data is never assigned.
                sqlResult.ErrMessage = "error from MobileProxy.ConvertToSaleItemDataDetail():" + ex.Message;
                GLog.Instance.WriteLog(sqlResult.ErrMessage, GLogEnum.Error);
            }
            return sqlResult;
        }
        /// <summary>
        /// 获取配料
        /// </summary>
        /// <param name="_SaleFlowIngredientjson"></param>
        /// <returns></returns>
        private SQLResult<List<AttachPropertyItemData>> ConvertToSaleFlowIngredientData(string _SaleFlowIngredientjson)
        {
            var sqlsult = new SQLResult<List<AttachPropertyItemData>>();
            try
            {
                // A JSON null reaches this method as empty text and gives an empty list.
                if (string.IsNullOrEmpty(_SaleFlowIngredientjson))
                {
                    sqlsult.Data = new List<AttachPropertyItemData>();
                    return sqlsult;
                }
                // The text must be a JSON array. Anything else throws, and the error is reported
                // through ErrMessage, which ConvertToSaleItemDataDetail rethrows.
                var _SaleFlowIngredients = (JArray)JsonConvert.DeserializeObject(_SaleFlowIngredientjson);
                var _AttachPropertys = new List<AttachPropertyItemData>();
                foreach (JObject single in _SaleFlowIngredients)
                {
                    // Entries that lack a name, both quantity keys, or a price are skipped.
                    if (single["Name"] == null || (single["Qty"] == null && single["Quantity"] == null)
                     || single["Price"] == null)
                    {
                        continue;
                    }
                    var _package = new AttachPropertyItemData();
                    //添加配料ID
                    _package.PropertyItemName = single["Name"].ToString();
                    if (single["Qty"] != null)
                    {
                        _package.Quantity = decimal.Parse(single["Qty"].ToString());
                    }
                    // When both Qty and Quantity are present, Quantity wins because it is read
                    // second.
                    if (single["Quantity"] != null)
                    {
                        _package.Quantity = decimal.Parse(single["Quantity"].ToString());
                    }
                    _package.Price = decimal.Parse(single["Price"].ToString());
                    // HexId is parsed in base 16, and without it the property id is 0.
                    if (single["HexId"] != null)
                    {
                        _package.PropertyId = Convert.ToInt64(single["HexId"].ToString(), 16);
                    }
                    else
                    {
                        _package.PropertyId = 0;
                    }
                    if (single["Id"] != null)
                    {
                        long _id = 0;
                        // An Id that does not parse leaves ItemId at 0.
                        long.TryParse(single["Id"].ToString(), out _id);
                        _package.ItemId = _id;
                    }
                 
                    // "condiments" is the code that TranToIngredients and the IngredientAmount sum
                    // filter on when items are written back.
                    _package.PropertyCode = "condiments";
                    _AttachPropertys.Add(_package);
                }
                sqlsult.Data = _AttachPropertys;
            }
            catch (Exception ex)
            {
                sqlsult.ErrMessage = string.Format("error from MobileProxy.ConvertToSaleFlowIngredientData():{0}", ex.Message);
            }
            return sqlsult;
        }
        /// <summary>
        /// 转换口味
        /// </summary>
        /// <param name="_flavorsjson"></param>
        /// <param name="_flavorsTemp"></param>
        /// <returns></returns>
        private List<AttachPropertyItemData> ConvertToFlavorsJson(string _flavorsjson, string _flavorsTemp)
        {
            // Flavors come from both FlavorsJson and FlavorsTemp, and the empty text that a JSON
            // null turns into is skipped.
            if (string.IsNullOrEmpty(_flavorsjson) && string.IsNullOrEmpty(_flavorsTemp))
            {
                return new List<AttachPropertyItemData>();
            }

            var _flavors = new List<JObject>();
            if (!string.IsNullOrEmpty(_flavorsjson))
            {
                _flavors.AddRange(JsonConvert.DeserializeObject<List<JObject>>(_flavorsjson));
            }
            // FlavorsTemp is also ignored when it holds the text "null".
            if (!string.IsNullOrEmpty(_flavorsTemp) && _flavorsTemp.ToLower() != "null")
            {
                _flavors.AddRange(JsonConvert.DeserializeObject<List<JObject>>(_flavorsTemp));
            }

            var _AttachPropertys = new List<AttachPropertyItemData>();
            foreach (var single in _flavors)
            {
                //添加口味
                var _package = new AttachPropertyItemData();
                // Ids are read before the name and price check, but an entry that fails that check
                // is simply dropped.
                if (single["HexId"] != null)
                {
                    _package.PropertyId = Convert.ToInt64(single["HexId"].ToString(), 16);
                }
                else
                {
                    _package.PropertyId = 0;
                }
                if (single["Id"] != null)
                {
                    long _id = 0;
                    long.TryParse(single["Id"].ToString(), out _id);
                    _package.ItemId = _id;
                }
                // Entries without a name or price are skipped, and each flavor that is kept counts
                // once.
                if (single["Name"] == null || single["Price"] == null)
                {
                    continue;
                }
                _package.PropertyItemName = single["Name"].ToString();
                _package.Price = decimal.Parse(single["Price"].ToString());
                _package.Quantity = decimal.One;
                _package.PropertyCode = "taste";
                _AttachPropertys.Add(_package);
            }
            return _AttachPropertys;
        }

        /// <summary>
        /// 转换规格
        /// </summary>
        /// <param name="_ItemSpecName">规格名称</param>
        /// <param name="_Price">规格金额</param>
        /// <returns></returns>
        private List<AttachPropertyItemData> ToItemSpecNameData(string _ItemSpecName, decimal _Price = 0m)
        {
            if (string.IsNullOrEmpty(_ItemSpecName))
            {
                return new List<AttachPropertyItemData>();
            }
            // A negative spec price is clamped to 0. A discount that makes Price lower than
            // OriginalPrice therefore never produces a negative spec entry.
            if (_Price < decimal.Zero)
            {
                _Price = decimal.Zero;
            }
            var _spec = new AttachPropertyItemData();
            var _AttachPropertys = new List<AttachPropertyItemData>();
            _spec.PropertyItemName = _ItemSpecName;
            _spec.Price = _Price;
            _spec.Quantity = decimal.One;
            // When a name is given, the list holds exactly one "spec" entry.
            _spec.PropertyCode = "spec";
            _AttachPropertys.Add(_spec);
            return _AttachPropertys;
        }

        /// <summary>
        /// 计算规格金额并添加规格
        /// </summary>
        /// <param name="saleItemData"></param>
        /// <param name="_item"></param>
        private void CalculateSpecPrice(SaleItemData saleItemData, JToken _item)
        {
            var _specAmount = decimal.Zero;
            if (_item["SpecAmount"] != null && !string.IsNullOrEmpty(_item["SpecAmount"].ToString()))
            {
                _specAmount = decimal.Parse(_item["SpecAmount"].ToString());
            }
            // Without an explicit SpecAmount, the spec price is Price minus OriginalPrice. Prices
            // of 25 and 20 give 5, while 15 and 20 give −5, which ToItemSpecNameData clamps to 0.
            if (_specAmount == decimal.Zero)
            {
                _specAmount = decimal.Parse(_item["Price"].ToString()) - decimal.Parse(_item["OriginalPrice"].ToString());
            }
            // A spec entry is added only when the flow has an ItemSpecName key. A JSON null name
            // becomes empty text and adds nothing.
            if (_item["ItemSpecName"] != null)
            {
                saleItemData.AttachPropertyItemList.AddRange(ToItemSpecNameData(_item["ItemSpecName"].ToString(), _specAmount));
            }
        }

        /// <summary>
        /// 手机订单支付流水转换
        /// </summary>
        /// <param name="saleOrderData"></param>
        /// <param name="_data"></param>
        /// <returns></returns>
        private void ToPayFlow(SaleOrderData saleOrderData, JToken _data)
        {
            try
            {
                // A missing PayFlows key throws when it is iterated, and the rethrow below then
                // fails the order conversion.
                foreach (var _item in _data)
                {


                    var _p = new PayItemData();
                    var _payMode = new PayModeData();
                    _p.RowNo = int.Parse(_item["RowNo"].ToString());
                    // PaymentId feeds both the pay item's PayId and the pay mode's PayModeId.
                    // Every other key read here must also be present.
                    _p.PayId = int.Parse(_item["PaymentId"].ToString());
                    _p.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                    _p.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
                    _p.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
                    _p.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                    _p.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;
                    _payMode.CurrencyId = long.Parse(_item["CurrencyId"].ToString());
                    _payMode.CurrencyRate = decimal.Parse(_item["CurrencyRate"].ToString());
                    _p.PayAmount = decimal.Parse(_item["PayAmt"].ToString());
                    _p.PayCardNo = _item["PayCardNo"].ToString();
                    _p.PayScore = int.Parse(_item["PayScore"].ToString());
                    _p.PayOrderNo = _item["PayOrderNo"].ToString();
                    _p.Memo = _item["Memo"].ToString();
                    _payMode.PayModeCode = _item["PaymentCode"].ToString();
                    _payMode.PayModeName = _item["PaymentName"].ToString();
                    _payMode.CurrencyName = _item["CurrencyName"].ToString();
                    _payMode.PayModeId = int.Parse(_item["PaymentId"].ToString());
                    _p.PayMode = _payMode;

                    saleOrderData.PayList.Add(_p);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("error from MobileProxy.ToPayFlow():" + ex.Message);
            }
        }

        #region 本地转换手机订单数据,转换为JObject

        /// <summary>
        /// 将本地订单转换为手机订单格式
        /// </summary>
        /// <param name="_saleOrderData">本地订单</param>
        /// <returns></returns>
        public JObject DeConvertSaleOrderData(SaleOrderData _saleOrderData)
        {
            var _bill = new JObject();
            try
            {
                // Fields that the POS does not track are sent as JSON null.
                _bill["HexId"] = null;
                _bill["BillNo"] = _saleOrderData.OrderNo;
                _bill["ClientCode"] = null;
                _bill["SaleWay"] = DeConvertOrderType(_saleOrderData.SaleType);
                _bill["SaleMoney"] = _saleOrderData.SaleAmount;
                _bill["HexMemberId"] = _saleOrderData.MemberId;
                //会员信息
                if (_saleOrderData.MemberInfo != null)
                {
                    _bill["MemberCode"] = _saleOrderData.MemberInfo.MemberCode;
                    _bill["MemberName"] = _saleOrderData.MemberInfo.MemberName;
                    if (_saleOrderData.MemberInfo.MemberTypeData != null)
                    {
                        _bill["MemberCategoryName"] = _saleOrderData.MemberInfo.MemberTypeData.MemberTypeName;
                    }
                    _bill["RemainScore"] = _saleOrderData.MemberInfo.RemainScore;
                    _bill["SavingRemainAmt"] = _saleOrderData.MemberInfo.RemainAmount;
                }
                _bill["DiscountRate"] = _saleOrderData.DiscountRate;
                //桌位
                if (_saleOrderData.DeskData != null && string.IsNullOrEmpty(_saleOrderData.CardNo))
                {
                    // The desk name is used as the card number only when the order has a desk but
                    // no CardNo.
                    _bill["CardNo"] = _saleOrderData.DeskData.DeskName;
                }
                else
                {
                    _bill["CardNo"] = _saleOrderData.CardNo;
                }
                _bill["AreaName"] = _saleOrderData.AreaName;
                _bill["IsTakeAway"] = false;
                // DiscountType is written as the member name, which ConvertToSaleOrderData parses
                // back with Enum.Parse.
                _bill["DiscountType"] = _saleOrderData.DiscountType.ToString();
                // OperatorData and CustomerInfo must be set. A null one throws and is rethrown
                // with this method's prefix.
                _bill["OperatorCode"] = _saleOrderData.OperatorData.UserCode;
                _bill["OperDate"] = _saleOrderData.BillDate;
                _bill["Memo"] = _saleOrderData.Memo;
                //菜品明细及支付流水
                _bill["SaleFlows"] = DeConvertSaleItemDatas(_saleOrderData.ItemList);
                // The item and pay lists are required too, and each is converted by its own
                // DeConvert method.
                _bill["PayFlows"] = DeConvertPayItemData(_saleOrderData.PayList);
                //客户信息
                _bill["CusName"] = _saleOrderData.CustomerInfo.CustomerName;
                _bill["CusPhone"] = _saleOrderData.CustomerInfo.Telephone;
                _bill["ClientType"] = 7;
                _bill["PosFlows"] = null;
                _bill["SaleStatus"] = 0;
                _bill["HexSourceBillId"] = null;
                _bill["SourceBillNo"] = null;
                _bill["ReturnReason"] = null;
                // The guest count is sent as text, which ConvertToSaleOrderData reads back with
                // int.Parse.
                _bill["CustNum"] = _saleOrderData.ConsumerCount.ToString();
                _bill["DiscountAmt"] = _saleOrderData.DiscountAmount;
                _bill["ReturnBillInfos"] = null;
                //订单状态及支付状态
                _bill["MobileOrderStatus"] = DeConvertOrderState(_saleOrderData.State);
                // Status and pay state are written as numbers, and unmapped values become 0 in
                // both.
                _bill["PayStatus"] = DeConvertOrderPayState(_saleOrderData.PayState);
                _bill["OfflineMember"] = null;
                _bill["Version"] = null;
                // LastOperDate is the local UpdateTime, and ConvertToSaleOrderData reads it back
                // into UpdateTime.
                _bill["LastOperDate"] = _saleOrderData.UpdateTime;
            }
            catch (Exception ex)
            {
                throw new Exception("error from MobileProxy.DeConvertSaleOrderData():" + ex.Message);
            }
            return _bill;
        }

        /// <summary>
        /// 将菜品明细转换为手机订单格式
        /// </summary>
        /// <param name="_saleItemData"></param>
        /// <returns></returns>
        public JArray DeConvertSaleItemDatas(List<SaleItemData> _saleItemData)
        {
            var _list = new List<JObject>();
            try
            {
                // Each item carries its package children inside PackageDetails rather than as
                // separate entries in this array.
                foreach (var _sale in _saleItemData)
                {
                    var _item = DeConvertSaleItemData(_sale);
                    _list.Add(_item);

                }
            }
            catch (Exception ex)
            {
                throw new Exception("error from MobileProxy.DeConvertSaleItemData():" + ex.Message);
            }
            return JArray.FromObject(_list);
        }

        /// <summary>
        /// 转换明细(包含套餐子菜子菜)
        /// </summary>
        /// <param name="_sale">订单子菜</param>
        /// <returns></returns>
        public JObject DeConvertSaleItemData(SaleItemData _sale)
        {
            var _item = new JObject();
            try
            {
                _item = DeConvertSaleItemData_datail(_sale);

                // Children are written with the same detail converter and stored under
                // PackageDetails. The JSON round trip turns the list into a JToken array.
                if (_sale.ChildItems != null && _sale.ChildItems.Count > 0)
                {
                    var _itemList = new List<JObject>();
                    foreach (var _saleitem in _sale.ChildItems)
                    {
                        var _tempitemObj = DeConvertSaleItemData_datail(_saleitem);
                        _itemList.Add(_tempitemObj);
                    }
                    _item["PackageDetails"] = JsonConvert.DeserializeObject<JToken>(JsonConvert.SerializeObject(_itemList));
                }
            }
            catch (Exception ex)
            {
                throw new Exception("error from MobileProxy.DeConvertSaleItemData():" + ex.Message);
            }
            return _item;
        }

        /// <summary>
        /// Builds one server flow from one item without its children, for both top-level items and
        /// package children. The amount fields hold the discounted total and the discount itself.
        /// An original total of 30 with a sale total of 24 gives Amount 24 and DiscountPrice 6.
        /// </summary>
        public JObject DeConvertSaleItemData_datail(SaleItemData _sale)
        {
            var _item = new JObject();
            // RowNo carries ServerRowNo, so the server keeps addressing the row by its own number.
            // The item id is written in base 16: 255 becomes "ff", and the gift id -1 becomes
            // sixteen "f" digits, which ConvertToSaleItemDataDetail parses back to -1.
            try
            {
                //唯一ID
                _item["RowNo"] = _sale.ServerRowNo;
                //菜品ID
                _item["HexItemId"] = Convert.ToString(_sale.ItemId, 16);
                //原价
                _item["OriginalPrice"] = _sale.OriginalPrice;
                //数量
                _item["Qty"] = _sale.SaleQuantity;
                //售价
                _item["Price"] = _sale.SalePrice + _sale.SpecPrice;
                // Price includes the spec price, which ConvertToSaleItemDataDetail removes again.
                // Under a taste or attachment activity discount, the flavor and ingredient amounts
                // are sent as 0.
                if (_sale.DiscountType == DiscountType.TasteActivity || _sale.DiscountType == DiscountType.AttachActivity)
                {
                    _item["FlavorAddAmount"] = 0;
                    _item["IngredientAmount"] = 0;
                }
                else
                {
                    _item["FlavorAddAmount"] = _sale.TasteAmount;
                    // The ingredient amount is the summed Amount of the "condiments" entries.
                    _item["IngredientAmount"] = _sale.AttachPropertyItemList.GetSumValue<AttachPropertyItemData>("Amount", "PropertyCode", "condiments");
                }
                //菜品折扣后金额
                _item["Amount"] = _sale.SaleRealAmount + _sale.AttachAmount + _sale.ChildAttachAmount + _sale.ChildddPriceAmount;
                //折扣金额
                _item["DiscountPrice"] = _sale.OriginalRealAmount + _sale.OriginalAttcahAmount + _sale.OriginalChildAttcahAmount + _sale.OriginalChildddPriceAmount - (_sale.SaleRealAmount + _sale.AttachAmount + _sale.ChildAttachAmount + _sale.ChildddPriceAmount);
                //菜品折扣类型
                _item["DiscountType"] = ((int)_sale.DiscountType).ToString();
                //菜品类型
                _item["ItemType"] = 0;
                //sql加type标记  0-正常流水 1-聚合菜主菜 2-聚合菜子菜 3-敬酒加价菜
                _item["ItemSaleType"] = 0.ToString();
                _item["PackageDetails"] = null;
                // ItemSaleType becomes "1" for an item with children. The ParentId check further
                // down runs afterwards, so an item with a parent always ends as "2".
                if (_sale.ChildItems != null && _sale.ChildItems.Count > 0)
                {
                    _item["ItemSaleType"] = 1.ToString();

                }
                // FlavorList and FlavorsJson carry the same serialized taste list.
                _item["FlavorList"] =
                    JsonConvert.SerializeObject(TranToSaleflavor(_sale.AttachPropertyItemList));
                _item["ItemSpecName"] = _sale.AttachPropertyItemList.GetValueString("PropertyItemName", "PropertyCode", "spec", false);

                //退货数量 若是退单则没有此节点
                _item["ReturnQty"] = _sale.ReturnQuantity;
                _item["Flag"] = null;
                #region 配料及口味等
                //配料
                _item["SaleFlowIngredient"] = TranToIngredients(_sale.AttachPropertyItemList);
                //菜品优惠提示
                _item["TPPaidMeg"] = null;
                #endregion

                //套餐
                if (_sale.ItemData != null)
                {
                    // Items whose ItemData is null are sent without code, name, category or
                    // PackageItemId.
                    if (_sale.ItemData.ParentId > 0)
                    {
                        _item["ItemSaleType"] = 2.ToString();
                    }
                    //对应SaleFlow的PackageItemId，代表套餐ID
                    _item["PackageItemId"] = _sale.ItemData.ParentId;
                    //菜品代码
                    _item["ItemCode"] = _sale.ItemData.ItemCode;
                    //菜品名称
                    _item["ItemName"] = _sale.ItemData.ItemName;
                    //菜品单位Name
                    _item["UnitName"] = _sale.UnitName;
                    // CategoryId must come back for ConvertToSaleItemDataDetail, which parses it
                    // without a check.
                    _item["CategoryId"] = _sale.ItemData.CategoryId;
                }

                //备注
                _item["Memo"] = _sale.Memo;
                //加料
                _item["Ingredient"] = TranToIngredients(_sale.AttachPropertyItemList);
                //口味
                _item["FlavorsIds"] = _sale.AttachPropertyItemList.GetValueString("PropertyItemId", "PropertyCode", "taste", false);
                _item["FlavorsJson"] = JsonConvert.SerializeObject(TranToSaleflavor(_sale.AttachPropertyItemList));
                // FlavorsTemp is sent as null, so on the way back the flavors come only from
                // FlavorsJson.
                _item["FlavorsTemp"] = null;

                // DiscountType is written again as a number, replacing the text form set above.
                _item["DiscountType"] = (int)_sale.DiscountType;
                _item["ProgressState"] = (int)_sale.ProgressState;
                _item["PrinterNo"] = _sale.PrinterNo;
                _item["LabelPrint"] = _sale.LabelPrint;
                // SpecAmount is the summed Amount of the "spec" entries, which CalculateSpecPrice
                // reads back on conversion.
                _item["SpecAmount"] = _sale.AttachPropertyItemList.GetSumValue<AttachPropertyItemData>("Amount", "PropertyCode",
                    "spec");
            }
            catch (Exception ex)
            {
                throw new Exception("error from MobileProxy.DeConvertSaleItemData():" + ex.Message);
            }
            return _item;
        }

        /// <summary>
        /// 将支付流水转换为手机订单格式
        /// </summary>
        /// <param name="_payItemData"></param>
        /// <returns></returns>
        public JArray DeConvertPayItemData(List<PayItemData> _payItemData)
        {
            var _list = new List<JObject>();
            try
            {
                // Every pay item must have a PayMode. A null one throws and is rethrown with this
                // method's prefix.
                _payItemData.ForEach(f =>
                {
                    var _item = new JObject();
                    _item["CurrencyId"] = f.PayMode.CurrencyId;
                    _item["CurrencyName"] = f.PayMode.CurrencyName;
                    _item["CurrencyRate"] = f.PayMode.CurrencyRate;
                    _item["Memo"] = f.Memo;
                    _item["PayAmt"] = f.PayAmount;
                    _item["PayCardNo"] = f.PayCardNo;
                    _item["PaymentCode"] = f.PayMode.PayModeCode;
                    _item["PaymentName"] = f.PayMode.PayModeName;
                    _item["PaymentId"] = f.PayMode.PayModeId;
                    _item["PayOrderNo"] = f.PayOrderNo;
                    _item["PayScore"] = f.PayScore;
                    // RowNo is narrowed to short, which wraps in the default unchecked context, so
                    // 40000 becomes −25536.
                    _item["RowNo"] = (short)f.RowNo;
                    _list.Add(_item);

                });
            }
            catch (Exception ex)
            {
                throw new Exception("error from MobileProxy.DeConvertPayItemData():" + ex.Message);
            }
            return JArray.FromObject(_list);
        }

        /// <summary>
        /// 本地订单类型转换为手机订单类型
        /// </summary>
        /// <param name="_saleway">本地订单类型</param>
        /// <returns></returns>
        public string DeConvertOrderType(OrderType _saleway)
        {
            var _str = string.Empty;
            try
            {
                // SALE gives "0", INSERT "2", MEMBERRECHARGE "3" and TAKEAWAY "4". Any other type
                // gives an empty string, which ToOrderType ignores on the way back.
                switch (_saleway)
                {
                    case OrderType.SALE:
                        _str = "0";
                        break;
                    case OrderType.INSERT:
                        _str = "2";
                        break;
                    case OrderType.MEMBERRECHARGE:
                        _str = "3";
                        break;
                    case OrderType.TAKEAWAY:
                        _str = "4";
                        break;
                }

            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("手机订单转换支付状态[{0}]失败,原因:{1}", _saleway.ToString(), ex.Message), GLogEnum.Error);
            }
            return _str;
        }

        /// <summary>
        /// 本地订单支付状态转换为手机订单支付状态
        /// </summary>
        /// <param name="_payState">本地订单支付状态</param>
        /// <returns></returns>
        public int DeConvertOrderPayState(OrderPayState _payState)
        {
            var _str = 0;
            try
            {
                // Paid gives 1, and every other state, Error included, gives 0.
                switch (_payState)
                {
                    case OrderPayState.NoPay:
                        _str = 0;
                        break;
                    case OrderPayState.Paid:
                        _str = 1;
                        break;
                }

            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("手机订单转换支付状态[{0}]失败,原因:{1}", _payState.ToString(), ex.Message), GLogEnum.Error);
            }
            return _str;
        }

        /// <summary>
        /// 本地订单状态转换为手机订单状态
        /// </summary>
        /// <param name="_status">本地订单状态</param>
        /// <returns></returns>
        public int DeConvertOrderState(OrderState _status)
        {
            var _str = 0;
            try
            {
                // This is the reverse of ConvertToOrderState. A state with no case, such as Error,
                // gives 0.
                switch (_status)
                {
                    case OrderState.CLOSED:
                        _str = (int)MOrderStatus.Closed;
                        break;
                    case OrderState.PAYSUCCESS:
                        _str = (int)MOrderStatus.CONFIRM;
                        break;
                    case OrderState.ACCEPTED:
                        _str = (int)MOrderStatus.ACCEPTED;
                        break;
                    case OrderState.ORDERSUCCESS:
                        _str = (int)MOrderStatus.ALLSERVED;
                        break;
                    case OrderState.REJECT:
                        _str = (int)MOrderStatus.REJECT;
                        break;
                    case OrderState.WAITCONFIRM:
                        _str = (int)MOrderStatus.WAITCONFIRM;
                        break;
                    case OrderState.IDLE:
                        _str = (int)MOrderStatus.NOCLOSED;
                        break;

                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("手机订单转换状态[{0}]失败,原因:{1}", _status.ToString(), ex.Message), GLogEnum.Error);
            }
            return _str;
        }

        /// <summary>
        /// 转换成口味
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private List<JObject> TranToSaleflavor(List<AttachPropertyItemData> data)
        {
            var _list = new List<JObject>();
            if (data.Where(m => m.PropertyCode == "taste") != null)
            {
                data.Where(m => m.PropertyCode == "taste").ToList().ForEach(m =>
                {
                    var _singleresult = new JObject();
                    _singleresult["HexId"] = string.Format("{0:x}", m.PropertyItemId);
                    _singleresult["Id"] = m.ItemId;
                    // HexId and Id each fall back to the other field when their own is 0. With
                    // PropertyItemId 0 and ItemId 26, HexId is "1a" and Id is 26. HexId is written
                    // as lowercase hex, which ConvertToFlavorsJson parses back in base 16.
                    if (m.PropertyItemId == 0)
                    {
                        _singleresult["HexId"] = string.Format("{0:x}", m.ItemId);
                    }
                    if (m.ItemId == 0)
                    {
                        _singleresult["Id"] = m.PropertyItemId;
                    }
                    _singleresult["Name"] = m.PropertyItemName;
                    _singleresult["OriginalPrice"] = m.Price;
                    _singleresult["Price"] = m.Price;
                    _singleresult["Qty"] = m.Quantity;
                    _list.Add(_singleresult);
                });
            }
            return _list;
        }

        /// <summary>
        /// 转换成加料
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private string TranToIngredients(List<AttachPropertyItemData> data)
        {
            string result = null;
            var _list = new List<JObject>();
            if (data.Where(m => m.PropertyCode == "condiments") != null)
            {
                data.Where(m => m.PropertyCode == "condiments").ToList().ForEach(m =>
                {
                    var _singleresult = new JObject();
                    _singleresult["HexId"] = string.Format("{0:x}", m.PropertyItemId);
                    _singleresult["Id"] = m.ItemId;
                    _singleresult["HexId"] = string.Format("{0:x}", m.PropertyItemId);
                    _singleresult["Id"] = m.ItemId;
                    // Condiments use the same id fallback as flavors.
                    if (m.PropertyItemId == 0)
                    {
                        _singleresult["HexId"] = string.Format("{0:x}", m.ItemId);
                    }
                    if (m.ItemId == 0)
                    {
                        _singleresult["Id"] = m.PropertyItemId;
                    }
                    _singleresult["Name"] = m.PropertyItemName;
                    _singleresult["Price"] = m.Price;
                    _singleresult["Qty"] = m.Quantity;
                    _list.Add(_singleresult);
                });
                // The condiment list is returned as JSON text, which is "[]" when the item has no
                // condiments.
                result = JsonConvert.SerializeObject(_list);
            }
            return result;
        }

        #endregion

        /// <summary>
        /// 修改本地订单的更新时间
        /// </summary>
        /// <param name="_billNo">订单号</param>
        /// <param name="_time">更新时间</param>
        private JObject ChangeBillLastOperDate(string _billNo, DateTime _time)
        {
            // The time is stored as text, accurate to the second.
            var _Time = _time.ToString("yyyy-MM-dd HH:mm:ss");
            var _result = SelectSaleOrderData(_billNo);
            // A missing local order makes SelectSaleOrderData report an error. Nothing is then
            // written, and null is returned.
            if (string.IsNullOrEmpty(_result.ErrMessage))
            {
                var _oLocalorderData = _result.Data;
                _oLocalorderData.UpdateTime = _Time;
                // The whole local order is saved again with the new UpdateTime.
                return UpdateSaleOrderData(_oLocalorderData);
            }
            return null;

        }

        /// <summary>
        /// 恢复本地订单的更新时间
        /// </summary>
        /// <param name="_billNo">订单号</param>
        /// <param name="_time">原更新时间</param>
        private void RestoreBillLastOperDate(string _billNo, string _time)
        {
            DateTime _oldTime;
            // Only a time that parses is written back. An empty or unparsable time leaves the
            // current stamp in place.
            if (DateTime.TryParse(_time, out _oldTime))
            {
                ChangeBillLastOperDate(_billNo, _oldTime);
            }
        }

        /// <summary>
        /// 比较本地和在线数据
        /// </summary>
        /// <param name="_order"></param>
        /// <param name="_onlineOrder"></param>
        /// <returns></returns>
        private bool CompareLoalAndOnline(SaleOrderData _order, SaleOrderData _onlineOrder)
        {
            return true;
        }


        /// <summary>
        /// 新增手机订单到本地
        /// </summary>
        /// <param name="_saleOrderData">订单信息</param>
        /// <returns></returns>
        public bool InsertSaleOrderData(JObject _saleOrderData)
        {
            //新增手机订单
            var _dao = new SaleOrderDao();
            try
            {
                // A conversion failure is rethrown with this method's prefix rather than returned
                // as false.
                var _order = ConvertToSaleOrderData(_saleOrderData);
                GLog.Instance.WriteLog(string.Format("增加手机订单[{0}]到本地", _order.OrderNo), GLogEnum.Log);

                // PreInsertSaleOrderData updates an existing local copy. When there is none, or
                // the update fails, its Data is null or its ErrMessage is set, and the order is
                // inserted as new.
                var _result = PreInsertSaleOrderData(_order);

                if (!string.IsNullOrEmpty(_result.ErrMessage) || _result.Data == null)
                {
                    _result = _dao.Insert(_order);
                }
                // A failed update or insert is logged and reported as false.
                if (!string.IsNullOrEmpty(_result.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("增加手机订单[{1}]到本地出错，原因:{0}", _result.ErrMessage, _order.OrderNo), GLogEnum.Error);
                    return false;
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("增加手机订单到本地异常，原因:{0}", ex.Message), GLogEnum.Error);
                throw new Exception("error from MobileProxy.InsertSaleOrderData():" + ex.Message);
            }

            return true;

        }

        /// <summary>
        /// 加菜时，判断本地是否已有副本，有则更新，没有则新增(后台不存在时间戳,如重复,会引起小数据库变化,但目前沒有其他打印动作,不影响)
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> PreInsertSaleOrderData(SaleOrderData _saleOrderData)
        {
            var _dao = new SaleOrderDao();
            var _proxy = new SaleOrderProxy();
            var _sqlResult = new SQLResult<SaleOrderData>();
            try
            {
                // The local copy is read through SaleOrderProxy rather than through this class's
                // SelectSaleOrderData.
                var _localResult = _proxy.SelectSaleOrderData(_saleOrderData.OrderNo);
                var _loacalOrder = _localResult.Data;
                if (string.IsNullOrEmpty(_localResult.ErrMessage) && _loacalOrder != null)
                {
                    // Only the items, amount, timestamp, states and card number are copied onto
                    // the local copy, with AreaName copied only when non-empty. Every other local
                    // field, such as members and payments, is kept.
                    _loacalOrder.ItemList = _saleOrderData.ItemList;
                    _loacalOrder.SaleAmount = _saleOrderData.SaleAmount;
                  
                    _loacalOrder.UpdateTime = _saleOrderData.UpdateTime;
                    _loacalOrder.State = _saleOrderData.State;
                    _loacalOrder.PayState = _saleOrderData.PayState;
                    _loacalOrder.CardNo = _saleOrderData.CardNo;
                    if (!string.IsNullOrEmpty(_saleOrderData.AreaName))
                    {
                        _loacalOrder.AreaName = _saleOrderData.AreaName;
                    }
                    _sqlResult = _dao.Update(_loacalOrder);
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("error from MobileProxy.PreInsertSaleOrderData()异常，原因:{0}", ex.Message), GLogEnum.Error);
                // Exceptions go into ErrKey and leave ErrMessage and Data empty, so
                // InsertSaleOrderData falls back to inserting.
                _sqlResult.ErrKey = "error from MobileProxy.PreInsertSaleOrderData():" + ex.Message;
            }
            return _sqlResult;
        }

        /// <summary>
        /// 转义SQL字符串值中的单引号
        /// </summary>
        /// <param name="_value"></param>
        /// <returns></returns>
        private static string EscapeSqlValue(string _value)
        {
            // Each single quote is doubled so the value can sit inside a quoted SQL literal, and
            // "O'Neil" becomes "O''Neil". A null input stays null and formats as empty text.
            return _value == null ? null : _value.Replace("'", "''");
        }

        /// <summary>
        /// 本地查询单条订单
        /// 主要用于进入结账前的订单时间戳判断
        /// </summary>
        /// <param name="_billno"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> SelectSaleOrderData(string _billno)
        {
            var sqlResult = new SQLResult<SaleOrderData>();
            //调用数据存储方法
            var _dao = new SaleOrderDao();
            //定义查询对象
            var _query = new SaleOrderQuery();
            try
            {
                _query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                // The filter matches one bill in the logged-in tenant and branch. Tenant and
                // branch are written in as numbers, and the bill number is quoted after escaping.
                _query.Where = string.Format(" a.TenantId = {0} and a.BranchId = {1} and a.BillNo='{2}' ", SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId, EscapeSqlValue(_billno));
                // Member, item and desk data are attached, so ChangeBillLastOperDate can save the
                // returned order back whole.
                _query.IsAttachMemberInfo = "1";
                _query.IsAttachItems = "1";
                _query.IsAttachDesks = "1";
                var _result = _dao.Select(_query);
                if (string.IsNullOrEmpty(_result.ErrMessage))
                {
                    // First throws when nothing matches, and the catch turns that into ErrMessage.
                    // Callers therefore see a missing order and a failed query the same way.
                    sqlResult.Data = _result.Data.First();
                }
                sqlResult.ErrMessage = _result.ErrMessage;
            }
            catch (Exception ex)
            {
                sqlResult.ErrMessage = string.Format("查找手机订单到本地异常，原因:{0}", ex.Message);
                GLog.Instance.WriteLog(
                    string.Format("error from MobileProxy.SelectSaleOrderData() \n 查找手机订单到本地异常，原因:{0}", ex.Message),
                    GLogEnum.Error);
            }
            return sqlResult;
        }


        /// <summary>
        /// 删除本地手机订单
        /// </summary>
        /// <param name="_billno">订单号</param>
        /// <returns></returns>
        public bool DeleteSaleOrderData(string _billno)
        {
            var _dao = new SaleOrderDao();
            var _SaleOrderData = new SaleOrderData();
            try
            {
                // Only OrderNo is filled on the order handed to Delete.
                _SaleOrderData.OrderNo = _billno;
                var _result = _dao.Delete(_SaleOrderData);
                // A failed delete is logged and returns false, while an exception is rethrown.
                if (!string.IsNullOrEmpty(_result.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("删除手机订单到本地出错，原因:{0}", _result.ErrMessage), GLogEnum.Error);
                    return false;
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("删除手机订单到本地异常，原因:{0}", ex.Message), GLogEnum.Error);
                throw new Exception("error from MobileProxy.DeleteSaleOrderData():" + ex.Message);
            }

            return true;

        }

        /// <summary>
        /// 查询订单流水集合,主要用于查订单时更新小数据空间操作
        /// </summary>
        /// <returns></returns>
        public List<JObject> SelectSaleItemData(string _billno)
        {
            var _dao = new SaleOrderDao();
            var _query = new SaleOrderQuery();
            var _result = new SQLResult<List<SaleOrderData>>();
            var _list = new List<JObject>();
            try
            {
                _query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                _query.Where = string.Format(" a.TenantId = {0} and a.BranchId = {1} and a.BillNo='{2}' ", SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId, EscapeSqlValue(_billno));
                _query.IsAttachItems = "1";
                _query.IsAttachMemberInfo = "1";
                _query.IsAttachDesks = "1";
                // A query error is only logged, and the method then returns whatever items came
                // back, possibly none.
                _result = _dao.Select(_query);
                if (!string.IsNullOrEmpty(_result.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("查找手机订单流水到本地出错，原因:{0}", _result.ErrMessage), GLogEnum.Error);
                }
                // The items of every matching order are flattened into one list of JObjects, which
                // NewSaleFlows reads for ServerRowNo.
                if (_result.Data != null && _result.Data.Count > 0)
                {
                    foreach (var _single in _result.Data)
                    {
                        foreach (var _item in _single.ItemList)
                        {
                            _list.Add(JObject.FromObject(_item));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("查找手机订单流水到本地异常，原因:{0}", ex.Message), GLogEnum.Error);
                throw new Exception("error from MobileProxy.SelectSaleItemData():" + ex.Message);
            }
            return _list;
        }

        /// <summary>
        /// 获取桌位上所有订单
        /// </summary>
        /// <param name="_cardNo"></param>
        /// <returns></returns>
        private List<JObject> GetTableAllSaleFlow(string _cardNo)
        {
            var _list = new List<JObject>();
            //调用数据存储方法
            var _dao = new SaleOrderDao();
            //定义查询对象
            var _query = new SaleOrderQuery();
            try
            {
                _query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                // Every local order with this card number is returned, mobile or not, with only
                // items attached. MergerMobileBill filters out the MB orders.
                _query.Where = string.Format(" a.TenantId = {0} and a.BranchId = {1} and CardNo='{2}' ", SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId, EscapeSqlValue(_cardNo));
                _query.IsAttachItems = "1";
                var _result = _dao.Select(_query);
                if (!string.IsNullOrEmpty(_result.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("获取桌位[{0}]上所有非手机订单的菜品流水出错,原因:{1}", _cardNo, _result.ErrMessage), GLogEnum.Error);
                }
                if (_result.Data != null && _result.Data.Count > 0)
                {
                    foreach (var _ss in _result.Data)
                    {
                        // Each order is converted to the server's bill format so that its
                        // SaleFlows can be sent as they are.
                        var _bill = DeConvertSaleOrderData(_ss);
                        _list.Add(_bill);
                    }
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("获取桌位[{0}]上所有非手机订单的菜品流水异常,原因:{1}", _cardNo, ex.Message), GLogEnum.Error);
                throw new Exception("error from MobileProxy.GetTableAllSaleFlow():" + ex.Message);
            }
            return _list;
        }

        /// <summary>
        /// 获取桌位信息
        /// </summary>
        /// <param name="_cardNo"></param>
        /// <returns></returns>
        private List<JObject> GetDeskList(string _cardNo)
        {
            var _list = new List<JObject>();
            //调用数据存储方法
            var _dao = new DeskDao();
            //定义查询对象
            var _query = new DeskQuery();
            try
            {
                _query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                // Desks are matched by name within the branch, and the tenant is passed through
                // the query's TenantId property.
                _query.Where = string.Format(" a.BranchId = {0} and a.Name='{1}' ", SysEnvironment.LoginData.OperatorData.BranchId, EscapeSqlValue(_cardNo));
                var _result = _dao.Select(_query);
                if (!string.IsNullOrEmpty(_result.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("获取桌位[{0}]上所有非手机订单的菜品流水出错,原因:{1}", _cardNo, _result.ErrMessage), GLogEnum.Error);
                }
                if (_result.Data != null && _result.Data.Count > 0)
                {
                    // The JSON round trip turns the desk records into JObjects, which
                    // ConvertToSaleOrderData turns back into DeskData.
                    _list.AddRange(JsonConvert.DeserializeObject<List<JObject>>(JsonConvert.SerializeObject(_result.Data)));
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("获取桌位[{0}]上所有非手机订单的菜品流水异常,原因:{1}", _cardNo, ex.Message), GLogEnum.Error);
                throw new Exception("error from MobileProxy.GetDeskList():" + ex.Message);
            }
            return _list;
        }


        /// <summary>
        /// 本地修改手机订单
        /// </summary>
        /// <param name="_saleOrderData"></param>
        public JObject UpdateSaleOrderData(SaleOrderData _saleOrderData)
        {
            var _dao = new SaleOrderDao();
            SQLResult<SaleOrderData> _result;
            try
            {
                GLog.Instance.WriteLog(string.Format("修改手机订单[{0}]", _saleOrderData.OrderNo), GLogEnum.Log);
                // A failed update is only logged, and the returned JObject is built from whatever
                // Data the DAO gave back.
                _result = _dao.Update(_saleOrderData);
                if (!string.IsNullOrEmpty(_result.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("修改手机订单到本地出错，原因:{0}", _result.ErrMessage), GLogEnum.Error);
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("修改手机订单到本地异常，原因:{0}", ex.Message), GLogEnum.Error);
                throw new Exception("error from MobileProxy.UpdateSaleOrderData():" + ex.Message);
            }
            return JObject.FromObject(_result.Data);
        }

        /// <summary>
        /// 根据代码查询人员Json数据
        /// </summary>
        /// <param name="_code">用户代码</param>
        /// <returns></returns>
        public JObject SelectUserData(string _code)
        {
            var _userDao = new UserDao();
            var _userQuery = new UserQuery();
            SQLResult<UserData> _result;
            try
            {
                _userQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                // The user is matched by code in the current tenant and branch. A query error is
                // logged, and the result's Data is still converted.
                _userQuery.Where = string.Format(" TenantId = {0} and BranchId = {1} and Code='{2}' ", SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId, EscapeSqlValue(_code));
                _result = _userDao.Select(_userQuery);
                if (!string.IsNullOrEmpty(_result.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("查找手机订单到本地出错，原因:{0}", _result.ErrMessage), GLogEnum.Error);
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("查找手机订单到本地异常，原因:{0}", ex.Message), GLogEnum.Error);
                throw new Exception("error from MobileProxy.SelectUserData():" + ex.Message);
            }
            return JObject.FromObject(_result.Data);
        }

        /// <summary>
        /// 根据菜品ID或者菜品代码查询菜品对象
        /// </summary>
        /// <param name="_itemid">菜品ID</param>
        /// <param name="_itemcode">菜品代码</param>
        /// <param name="_itemname">菜品名称</param>
        /// <returns></returns>
        public ItemData SelectItemData(long _itemid, string _itemcode = "", string _itemname = "")
        {
            // The lookup by id, code and name goes to ItemProxy. ConvertToSaleItemDataDetail
            // treats a null result as an unknown item.
            return new ItemProxy().SelectItemData(_itemid, _itemcode, _itemname);
        }

        /// <summary>
        /// 查看消息盒子中是否有相应订单
        /// </summary>
        /// <param name="_billno"></param>
        /// <returns></returns>
        public bool ExistBill(string _billno)
        {
            return new PushMobilebuffDao().ExistBill(_billno);
        }

        /// <summary>
        /// 查看相应消息是否线下已处理中心
        /// </summary>
        /// <param name="_billno"></param>
        /// <returns></returns>
        public bool ExistOfflineBill(string _billno)
        {
            return new PushMobilebuffDao().ExistOfflineBill(_billno);
        }

        /// <summary>
        /// 调用桌位接口，用于查询会员信息
        /// </summary>
        /// <param name="_cardno"></param>
        /// <returns></returns>
        public JObject GetTableByCardNo(string _cardno)
        {
            var _dao = new PushMobilebuffDao();
            // Errors are logged and give null, as does an empty result. Otherwise the first row is
            // returned as JSON, and IsTableBill uses a null result to spot a bill without a table.
            var _result = _dao.GetTableByCardNo(_cardno);
            if (!string.IsNullOrEmpty(_result.ErrMessage))
            {
                GLog.Instance.WriteLog("error from MobileProxy.GetTableByCardNo()" + _result.ErrMessage, GLogEnum.Error);
                return null;
            }
            if (_result.Data != null && _result.Data.Count > 0)
            {
                return JObject.FromObject(_result.Data.First());
            }
            return null;
        }

        /// <summary>
        /// 打印厨单
        /// </summary>
        /// <param name="bill">手机订单(不可为空)</param>
        /// <param name="newsaleflows">新加菜式或修改菜式,可为空</param>
        public void PrintKitBill(JObject bill, List<JObject> newsaleflows = null)
        {
            try
            {
                // The whole bill is converted even when only new flows are printed, because the
                // order is passed to the printer along with the flows.
                var _saleorder = ConvertToSaleOrderData(bill);
                var _saleflows = _saleorder.ItemList;
                // When new flows are given, only those are printed. Otherwise every item of the
                // bill is printed.
                if (newsaleflows != null)//修改菜品数量或加菜时走
                {
                    _saleflows = ConvertToSaleItemData(JToken.FromObject(newsaleflows));
                }
                new KitchenPrintProxy().KitPrint(_saleorder, _saleflows, KitPrintType.ItemChange);
                // After the kitchen print, every printed flow is marked Printed and pushed to the
                // server through UpdateProgressStateItem and MobileBillUpdateItem, which also
                // refreshes the local copy. For a bill whose number does not start with "MB", that
                // push does nothing.
                UpdateProgressStateItem(_saleorder, _saleflows, SaleItemProgressStatus.Printed);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("error from MobileProxy.PrintKitBill()：" + ex.Message, GLogEnum.Error);
                // Errors are logged and rethrown. When this runs on a task, as in AutoComfrim and
                // RefreshOnlineMobileOrder, the exception stays inside that task.
                throw new Exception("error from MobileProxy.PrintKitBill()：" + ex.Message);
            }
        }

        /// <summary>
        /// 打印账单
        /// </summary>
        /// <param name="bill">手机订单(不可为空)</param>
        /// <param name="newsaleflows">新加菜式或修改菜式,可为空</param>
        public void PrintBill(JObject bill, List<JObject> newsaleflows = null)
        {
            try
            {
                var _saleorder = ConvertToSaleOrderData(bill);
                var _saleflows = _saleorder.ItemList;
                if (newsaleflows != null)//修改菜品数量或加菜时走
                {
                    _saleflows = ConvertToSaleItemData(JToken.FromObject(newsaleflows));
                }
                // Follows the same pattern as PrintKitBill to print the sale receipt, with no
                // progress update afterwards.
                new PrintTemplate().SaleReceipt(_saleorder, _saleflows);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("error from MobileProxy.PrintBill()：" + ex.Message, GLogEnum.Error);
                throw new Exception("error from MobileProxy.PrintBill()：" + ex.Message);
            }
        }

        /// <summary>
        /// 打印客单
        /// </summary>
        /// <param name="bill">手机订单(不可为空)</param>
        /// <param name="newsaleflows">新加菜式或修改菜式,可为空</param>
        public void PrinTotaltBill(JObject bill, List<JObject> newsaleflows = null)
        {
            try
            {
                var _saleorder = ConvertToSaleOrderData(bill);
                var _saleflows = _saleorder.ItemList;

                if (newsaleflows != null)//修改菜品数量或加菜时走
                {
                    _saleflows = ConvertToSaleItemData(JToken.FromObject(newsaleflows));
                }
                // Follows the same pattern to print the customer total receipt.
                new PrintTemplate().TotalReceipt(_saleorder, _saleflows);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("error from MobileProxy.PrinTotaltBill()：" + ex.Message, GLogEnum.Error);
                throw new Exception("error from MobileProxy.PrinTotaltBill()：" + ex.Message);
            }
        }

        /// <summary>
        /// 打印标签
        /// </summary>
        /// <param name="bill">手机订单(不可为空)</param>
        /// <param name="newsaleflows">新加菜式或修改菜式,可为空</param>
        public void PrintLabel(JObject bill, List<JObject> newsaleflows = null)
        {
            try
            {
                var _saleorder = ConvertToSaleOrderData(bill);
                var _saleflows = _saleorder.ItemList;

                if (newsaleflows != null)//修改菜品数量或加菜时走
                {
                    _saleflows = ConvertToSaleItemData(JToken.FromObject(newsaleflows));
                }
                // Follows the same pattern to print labels, passing true as the third argument.
                new PrintTemplate().PrintLabel(_saleorder, _saleflows, true);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("error from MobileProxy.PrintLabel()：" + ex.Message, GLogEnum.Error);
                throw new Exception("error from MobileProxy.PrintLabel()：" + ex.Message);
            }
        }

        /// <summary>
        /// 更新手机订单状态，同步到服务器
        /// </summary>
        /// <param name="_bill"></param>
        /// <param name="_status"></param>
        /// <param name="payType"></param>
        /// <returns></returns>
        public SQLResult<JObject> UpdateOrderStatus(JObject _bill, MOrderStatus _status, PayType payType = PayType.duizhang)
        {
            var _result = new SQLResult<JObject>();
            // ErrMessage starts as an empty string, so callers can test it with IsNullOrEmpty on
            // every path.
            _result.ErrMessage = string.Empty;
            var _dao = new SaleOrderDao();
            var _saleOrderData = new SaleOrderData();
            try
            {
                var _request = new JObject();
                _request["OrderNo"] = _bill["BillNo"].ToString();
                _request["Status"] = (int)_status;
                // PayType is sent as null unless the payment type is Hand.
                _request["PayType"] = null;
                if (payType == PayType.Hand)
                {
                    _request["PayType"] = (int)payType;
                }
                _result = UpdateMOrderApi(_request);
                if (!string.IsNullOrEmpty(_result.ErrMessage))
                {
                    return _result;
                }
                var _responseData = _result.Data;
                // A Code of 0 means the server took the new status, and only then is the local
                // state changed.
                if (_responseData["Code"] != null && _responseData["Code"].ToString() == 0.ToString())
                {
                    _saleOrderData.OrderNo = _bill["BillNo"].ToString();
                    // The local state is set by casting the status enum's number directly to
                    // OrderState, not through ConvertToOrderState.
                    _saleOrderData.State = (OrderState)_status;
                    _dao.UpdateState(_saleOrderData);
                    // The merge runs only when a bill moves from status "0" to ACCEPTED and
                    // MergeBillType is on. MobileOrderStatus must be present in the bill, or the
                    // catch reports the failure.
                    if (_bill["MobileOrderStatus"].ToString() == 0.ToString() && _status == MOrderStatus.ACCEPTED)
                    {
                        if (MergeBillType)
                        {
                            MergerMobileBill(_bill);
                        }
                    }
                }
                else
                {
                    // A reply saying the order cannot be accepted means it was already accepted
                    // elsewhere. The local copy is deleted, and the store's orders are fetched
                    // again.
                    if (_responseData["Message"].ToString().Contains("不能接单操作"))
                    {
                        _result.ErrMessage = string.Format("重复接单,订单[{0}]已被接单", _bill["BillNo"].ToString());
                        DeleteSaleOrderData(_bill["BillNo"].ToString());
                        // RefreshOnlineMobileOrder may in turn accept orders through AutoComfrim,
                        // which calls back into this method.
                        var _res = RefreshOnlineMobileOrder();


                        if (!string.IsNullOrEmpty(_res.ErrMessage))
                        {
                            GLog.Instance.WriteLog("重新同步线上订单,异常:" + _res.ErrMessage, GLogEnum.Log);
                        }
                    }
                    else
                    {
                        _result.ErrMessage = _responseData["Message"].ToString();
                        GLog.Instance.WriteLog(string.Format("更新手机订单[{0}]失败:{1}", _bill["BillNo"].ToString(), _responseData["Message"].ToString()), GLogEnum.Error);
                    }
                }

            }
            catch (Exception ex)
            {
                // Exceptions, including one rethrown by MergerMobileBill, are logged and returned
                // as ErrMessage.
                _result.ErrMessage = string.Format("更新手机订单(服务器订单)[{0}]异常:{1}", _bill["BillNo"].ToString(), ex.Message);
                GLog.Instance.WriteLog(_result.ErrMessage, GLogEnum.Error);
            }
            return _result;
        }

        /// <summary>
        /// 更新当前订单状态
        /// </summary>
        public SQLResult<JObject> UpdateOrderStatus(SaleOrderData _saleOrderData, MOrderStatus _status, PayType payType = PayType.duizhang)
        {
            // The order is first turned into bill JSON, so the status update works from the same
            // fields that the JObject overload reads.
            var _bill = DeConvertSaleOrderData(_saleOrderData);
            return UpdateOrderStatus(_bill, _status, payType);
        }

        /// <summary>
        /// 本地数据状态改变
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        public SQLResult<bool> CommitMobileOrder(SaleOrderData _order)
        {
            var sqlResult = new SQLResult<bool>();
            // An order with no number is refused before anything is saved.
            if (string.IsNullOrEmpty(_order.OrderNo))
            {
                sqlResult.ErrMessage = "error from MobileProxy.CommitMobileOrder(),原因:订单号为可空";
                return sqlResult;
            }
            // SaveToOffline is called with false as its second argument, and the upload starts
            // only when that save succeeds.
            var _sqlResult = new SaleOrderProxy().SaveToOffline(_order, false);
            if (string.IsNullOrEmpty(_sqlResult.ErrMessage))
            {
                //上传数据到服务器
                var _exchangeProxy = new DataExchangeProxy();
                _exchangeProxy.UploadData(true);
            }
            // ErrMessage reflects only the save, and Data is not set.
            sqlResult.ErrMessage = _sqlResult.ErrMessage;
            return sqlResult;
        }

        /// <summary>
        /// Sets every item of the order to the given progress state, changing the caller's items in
        /// place, and pushes them all through MobileBillUpdateItem. A false result, for example for
        /// a paid bill, becomes a generic error message.
        /// </summary>
        public SQLResult<SaleOrderData> UpdateProgressStateOrder(SaleOrderData _saleOrderData, SaleItemProgressStatus _state)
        {
            var result = new SQLResult<SaleOrderData>();
            try
            {
                var _saleOrderProxy = new SaleOrderProxy();
                var _bill = DeConvertSaleOrderData(_saleOrderData);
                var _saleflows = new List<JObject>();
                foreach (var single in _saleOrderData.ItemList)
                {
                    single.ProgressState = _state;
                    var _tempsigle = DeConvertSaleItemData(single);
                    _saleflows.Add(_tempsigle);
                }

                var _flag = MobileBillUpdateItem(_bill, null, false, _saleflows);
                if (!_flag)
                {
                    result.ErrMessage = string.Format("error from MobileProxy.UpdateProgressStateOrder():{0}", "更新手机订单到服务器出错");
                }

            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("error from MobileProxy.UpdateProgressStateItem():{0}", ex.Message), GLogEnum.Error);
                result.ErrMessage = string.Format("error from MobileProxy.UpdateProgressStateItem():{0}", ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 本地订单更改扫码点餐订单状态操作
        /// 具体实现
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <param name="_saleItemDatas"></param>
        /// <param name="_state"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> UpdateProgressStateItem(SaleOrderData _saleOrderData, List<SaleItemData> _saleItemDatas, SaleItemProgressStatus _state)
        {
            var result = new SQLResult<SaleOrderData>();
            try
            {
                var _saleOrderProxy = new SaleOrderProxy();
                var _bill = DeConvertSaleOrderData(_saleOrderData);
                var _saleflows = new List<JObject>();
                // Only the listed items are changed and pushed, and each one is changed in place
                // on the caller's objects.
                foreach (var single in _saleItemDatas)
                {
                    single.ProgressState = _state;
                    var _tempsigle = DeConvertSaleItemData(single);
                    _saleflows.Add(_tempsigle);

                }

                // For a bill whose number does not start with "MB", MobileBillUpdateItem returns
                // true without a server call, so no error is reported.
                var _flag = MobileBillUpdateItem(_bill, null, false, _saleflows);
                if (!_flag)
                {
                    result.ErrMessage = string.Format("error from MobileProxy.UpdateProgressStateItem():{0}", "更新手机订单到服务器出错");
                }

            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("error from MobileProxy.UpdateProgressStateItem():{0}", ex.Message), GLogEnum.Error);
                result.ErrMessage = string.Format("error from MobileProxy.UpdateProgressStateItem():{0}", ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 将当前扫码点餐订单移台操作
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <param name="_cardno"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> TransferDeskOrder(SaleOrderData _saleOrderData, string _cardno)
        {
            var result = new SQLResult<SaleOrderData>();
            try
            {
                var _saleOrderProxy = new SaleOrderProxy();
                // CardNo is set on the caller's order before the update, so the order keeps the
                // new table even if the server call fails.
                _saleOrderData.CardNo = _cardno;
                var _updateResult = MobileBillUpdateOrder(_saleOrderData);
                if (!string.IsNullOrEmpty(_updateResult.ErrMessage))
                {
                    // The detailed server error is replaced here by a generic message.
                    result.ErrMessage = string.Format("error from MobileProxy.TransferDeskOrder():{0}", "更新手机订单到服务器出错");
                }

            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("error from MobileProxy.TransferDeskOrder():{0}", ex.Message), GLogEnum.Error);
                result.ErrMessage = string.Format("error from MobileProxy.TransferDeskOrder():{0}", ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 查询单个手机订单
        /// </summary>
        /// <param name="_billNo"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> SelectMobileBill(string _billNo)
        {
            var _sqlResult = new SQLResult<SaleOrderData>();
            try
            {
                var _request = new JObject();
                _request["BillNo"] = _billNo;
                var _result = SelectMobileBillsApi(_request);
                if (string.IsNullOrEmpty(_result.ErrMessage))
                {
                    var _resData = _result.Data;
                    // A reply with a non-zero Code or no BillList leaves Data null.
                    if (_resData["Code"].ToString() == 0.ToString() && _resData["BillList"] != null)
                    {
                        var _billlist = new List<SaleOrderData>();
                        foreach (var single in _resData["BillList"].ToArray())
                        {
                            _billlist.Add(ConvertToSaleOrderData(JObject.FromObject(single)));
                        }
                        // All returned bills are converted but only the first is kept. An empty
                        // BillList makes First throw, and the catch reports that as an error.
                        _sqlResult.Data = _billlist.First();
                    }
                    // ErrMessage takes the reply's Message on every reply that gets this far.
                    // Callers such as IsSameUpdateTime therefore treat any non-empty Message as a
                    // failure.
                    _sqlResult.ErrMessage = _resData["Message"].ToString();
                }
                else
                {
                    _sqlResult.ErrMessage = _result.ErrMessage;
                }
            }
            catch (Exception ex)
            {
                _sqlResult.ErrMessage = string.Format("查询单个手机订单交易数据失败,原因:{0}", ex.Message);
                GLog.Instance.WriteLog(string.Format("error from MobileProxy.SelectMobileBills()\n{0}", _sqlResult.ErrMessage), GLogEnum.Error);
            }
            return _sqlResult;
        }

        /// <summary>
        /// 查询手机订单交易数据
        /// </summary>
        /// <param name="_saleOrderQuery"></param>
        /// <param name="_pageIndex"></param>
        /// <param name="_pageSize"></param>
        /// <returns></returns>
        public PaginationResult<List<SaleOrderData>> SelectMobileBills(SaleOrderQuery _saleOrderQuery, int _pageIndex,
            int _pageSize)
        {
            // The result keeps the page index and size as passed, before the zero-size correction
            // below.
            var _paginationResult = new PaginationResult<List<SaleOrderData>>(_pageIndex, _pageSize);
            _paginationResult.RecNum = 0;
            _paginationResult.PageCount = 0;
            // A page size of 0 becomes 1 for the request and the page count, which keeps the
            // rounding below from dividing by zero.
            if (_pageSize == 0)
                _pageSize = 1;
            try
            {
                var _request = new JObject();
                _request["BillNo"] = _saleOrderQuery.SearchText;
                _request["TimeFrom"] = _saleOrderQuery.FromDate;
                // A ten-character value without a time gets " 23:59:59" appended, so the range
                // includes that whole day. This changes the caller's query object.
                if (_saleOrderQuery.ToDate.Length == 10)
                {
                    _saleOrderQuery.ToDate = _saleOrderQuery.ToDate + " 23:59:59";
                }
                _request["TimeTo"] = _saleOrderQuery.ToDate;
                // The local page index counts from 0 and the server's from 1, so index 0 asks the
                // server for page 1.
                _request["PageIndex"] = _pageIndex + 1;
                _request["PageSize"] = _pageSize;



                // SelectMobileBillsApi adds Code to this request before sending it.
                SQLResult<JObject> _result = SelectMobileBillsApi(_request);

                if (string.IsNullOrEmpty(_result.ErrMessage))
                {
                    var _responseData = _result.Data;
                    if (_responseData["Code"].ToString() == 0.ToString())
                    {
                        if (_responseData["BillList"] != null)
                        {
                            var _billlist = new List<SaleOrderData>();
                            foreach (var _single in _responseData["BillList"].ToArray())
                            {

                                _billlist.Add(ConvertToSaleOrderData(JObject.FromObject(_single)));
                            }
                            _paginationResult.Data = _billlist;
                        }
                        // RecNum defaults to the number of bills on this page and is replaced by
                        // the server's total in ObjectData when that is present. A non-numeric
                        // ObjectData makes TryParse set it to 0.
                        var _recNum = _paginationResult.Data.Count();
                        if (_responseData["ObjectData"] != null && !string.IsNullOrEmpty(_responseData["ObjectData"].ToString()) && _responseData["ObjectData"].ToString().ToLower() != "null")
                        {
                            int.TryParse(_responseData["ObjectData"].ToString(), out _recNum);
                        }
                        _paginationResult.RecNum = _recNum;
                        if (_paginationResult.RecNum > 0)
                        {
                            // Rounds up to whole pages. For example, 20 records at page size 10
                            // give 2 pages.
                            _paginationResult.PageCount = (_paginationResult.RecNum + _pageSize - 1) / _pageSize;
                        }
                    }
                    // Message is copied on every reply, as in SelectMobileBill.
                    _paginationResult.ErrMessage = _responseData["Message"].ToString();
                }
                else
                {
                    _paginationResult.ErrMessage = _result.ErrMessage;
                }
            }
            catch (Exception ex)
            {
                _paginationResult.ErrMessage = string.Format("查询手机订单交易数据失败,原因:{0}", ex.Message);
                // An exception whose message contains "异常#1" is reported as a timed-out request,
                // stamped with the current time. Other exceptions keep their own text.
                if (ex.Message.Contains("异常#1"))
                {
                    _paginationResult.ErrMessage = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "请求服务器超时，请重新查询！";
                }
                GLog.Instance.WriteLog(string.Format("error from MobileProxy.SelectMobileBills()\n{0}", _paginationResult.ErrMessage), GLogEnum.Error);
            }
            return _paginationResult;
        }

    }
}
