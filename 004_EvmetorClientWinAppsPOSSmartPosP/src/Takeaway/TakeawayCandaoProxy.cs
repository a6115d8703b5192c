/*
 * Connects the POS client to a remote takeaway order service. It reads order lists and details,
 * posts order, refund and delivery status changes, and turns the service's order objects into
 * local sale bills, return bills and payment lines. Action methods such as accepting, rejecting,
 * finishing or refunding first post a status change through one of the Update*StatusApi methods.
 * Only when that post returns no error do they store bills through SaveToLocal, which writes the
 * offline store, logs return rows and starts an upload. Conversion runs from the two
 * ConvertToSaleOrderData variants through a shared header mapper, the item mapper and the payment
 * mapper, with tenant and branch data taken from the logged-in operator. Network and save methods
 * report failures in ErrMessage, while the print helpers rethrow.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Authorize.User;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.ReturnItemLog;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Takeaway.Candao.ApiRequest.MeiTuan;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Takeaway.Candao.ApiResponse;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Takeaway.Candao.ApiResponse.MeiTuan;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Takeaway.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.DataExchange;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.ReturnItemLog;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.PrintTicket.PrintModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Takeaway
{
    /// <summary>
    /// 餐道美团接口
    /// </summary>
    public class TakeawayCandaoProxy
    {
        private static readonly string _updateEleMessageTime = string.Empty;

        #region 接口访问参数

        private static string m_token;
        private readonly List<JObject> meituanOrders = new List<JObject>();
        /// <summary>
        /// One HTTP helper serves every remote call made by this instance. Each response is read as
        /// a BaseCandaoApiResponse, and callers treat a status of 1 as success and any other value
        /// as an error whose msg becomes ErrMessage.
        /// </summary>
        private readonly myhttpHelper m_myhttpHelper = new myhttpHelper();
        /// <summary>
        /// Selects which number becomes the bill's FlowNo in ConvertToSaleOrderData_Common. "0"
        /// picks the order's sn, and any other value picks thirdSn. A missing configuration, at any
        /// step of the null-conditional chain, gives "1". Like the other settings below, it is read
        /// once when the instance is constructed.
        /// </summary>
        private string m_thirdSn = EasyConfig.EasyConfigCy.Instance?.Config?.environmentConfig?.ThirdSn ?? "1";
        /// <summary>
        /// When this is "0", every extra row that ConvertToSaleOrderData appends (delivery fee, box
        /// fee, discounts, tableware, merchant-borne amount, service fee) gets ":NoPrintReceipt"
        /// added to its Memo. The default "1" leaves those memos alone.
        /// </summary>
        private string m_candaoReceiptPrintOther = EasyConfig.EasyConfigCy.Instance?.Config?.environmentConfig?.CandaoReceiptPrintOther ?? "1";
        /// <summary>
        /// Affects discount rows only. A value of "0" marks them ":NoPrintReceipt" even when the
        /// general receipt setting above is not "0".
        /// </summary>
        private string m_candaoReceiptPrintDiscounts = EasyConfig.EasyConfigCy.Instance?.Config?.environmentConfig?.CandaoReceiptPrintDiscounts ?? "1";
        /// <summary>
        /// When this is "1", ConvertToSaleItemData attaches a box property to any row whose boxNum
        /// is above zero. The default "0" never adds it.
        /// </summary>
        private string m_candaoItemAttachBox = EasyConfig.EasyConfigCy.Instance?.Config?.environmentConfig?.CandaoItemAttachBox ?? "0";
        /// <summary>
        /// When this is "1", ConvertToSaleOrderData also appends zero-priced information rows for
        /// the merchant-borne discount and the platform commission. The default "0" omits both
        /// rows.
        /// </summary>
        private string m_candaoMerchantBearPrice = EasyConfig.EasyConfigCy.Instance?.Config?.environmentConfig?.CandaoMerchantBearPrice ?? "0";
        private static JObject m_takeawayapitoken = new JObject();

        #endregion 接口访问参数

        #region 餐道美团Api

        /// <summary>
        /// 查询美团账单列表
        /// </summary>
        public SQLResult<GetOrderListClientResponse> GetOrderList(SaleOrderQuery _saleOrderQuery, TakeawayMenuType _status, PagerViewModel _page, OrderDeliverType orderDeliverType = OrderDeliverType.All)
        {
            // The calling thread is blocked for 100 ms before the request is built. GetOrder waits
            // 1000 ms in the same position.
            Thread.Sleep(100);
            SQLResult<GetOrderListClientResponse> _sqlResult = new SQLResult<GetOrderListClientResponse>();
            try
            {
                // The menu tab and the delivery filter are turned into numeric code lists for the
                // request body. A list may be empty and is still sent as an empty array. For
                // example, the Refund tab sends status [] with refundstatus holding only
                // REFUNDING.
                List<int> _listStatus = ConvertToTakeawayOrderStatus(_status);
                List<int> _refundlistStatus = ConvertToTakeawayOrderRefundStatus(_status);
                List<int> _orderTypes = ConvertToTakeawayOrderDeliverType(orderDeliverType);
                var apiBody = new JObject();
                apiBody["branchId"] = SysEnvironment.LoginData.OperatorData.BranchId;
                // The local pager counts from zero and the request counts from one, so CurrentPage
                // 0 goes out as page 1.
                apiBody["page"] = _page.CurrentPage + 1;
                apiBody["PageSize"] = _page.PageSize;
                // Serializing the List<int> and parsing it back yields a JSON array token such as
                // [10,12,21,14] that can be stored in the JObject.
                apiBody["status"] = JsonConvert.DeserializeObject<JToken>(JsonConvert.SerializeObject(_listStatus));
                apiBody["refundstatus"] = JsonConvert.DeserializeObject<JToken>(JsonConvert.SerializeObject(_refundlistStatus));
                // The orderTypes key is added only for the Takeout filter or the Delivery tab. In
                // every other case the key is absent from the body.
                if (orderDeliverType == OrderDeliverType.Takeout || _status == TakeawayMenuType.Delivery)
                {
                    apiBody["orderTypes"] = JsonConvert.DeserializeObject<JToken>(JsonConvert.SerializeObject(_orderTypes));
                }
                // Search text and the date range are passed through unchanged from the query
                // object, including null values.
                apiBody["Filter"] = _saleOrderQuery.SearchText;
                apiBody["beginTime"] = _saleOrderQuery.FromDate;
                apiBody["endTime"] = _saleOrderQuery.ToDate;
                // Data is copied before the status check, so a caller can receive whatever data
                // the service returned alongside an error message.
                var _apiResult = m_myhttpHelper.Post<BaseCandaoApiResponse<GetOrderListClientResponse>>(SysConfig.API_CLIENTCANDAOMEITUAN_ORDERS, apiBody);
                _sqlResult.Data = _apiResult.data;
                if (_apiResult.status != 1)
                {
                    _sqlResult.ErrMessage = _apiResult.msg;
                }
            }
            catch (Exception e)
            {
                // Exceptions from the HTTP post, or from a null link in the SysEnvironment login
                // chain, end here as a message. Unlike GetOrder, nothing is written to the log.
                _sqlResult.ErrMessage = string.Format("获取餐道美团单据列表异常,原因：{0}", e.Message);
            }
            return _sqlResult;
        }

        /// <summary>
        /// 查询单据详情
        /// </summary>
        /// <returns></returns>
        public SQLResult<TakeawayOrder> GetOrder(string orderId, TakeawayMenuType _status)
        {
            // Blocks for one second before each detail request. ArgeeRefund pays this delay too,
            // because it calls this method after a successful refund post.
            Thread.Sleep(1000);
            SQLResult<TakeawayOrder> _sqlResult = new SQLResult<TakeawayOrder>();
            try
            {
                var apiBody = new JObject();
                // The body carries only the branch and the service-side orderId; the _status
                // argument does not reach the request.
                apiBody["branchId"] = SysEnvironment.LoginData.OperatorData.BranchId;
                apiBody["orderId"] = orderId;
                var _apiResult = m_myhttpHelper.Post<BaseCandaoApiResponse<TakeawayOrder>>(SysConfig.API_CLIENTCANDAOMEITUAN_ORDER, apiBody);
                _sqlResult.Data = _apiResult.data;
                if (_apiResult.status != 1)
                {
                    _sqlResult.ErrMessage = _apiResult.msg;
                }
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("获取餐道美团单据信息，失败,原因：{0}", e.Message));
                _sqlResult.ErrMessage = string.Format("获取餐道美团单据信息，失败,原因：{0}", e.Message);
            }
            return _sqlResult;
        }

        /// <summary>
        /// 更新订单状态
        /// </summary>
        public SQLResult<JObject> UpdateOrderStatusApi(ClientUpdateOrderStatusRequest request)
        {
            Thread.Sleep(100);
            SQLResult<JObject> _sqlResult = new SQLResult<JObject>();
            try
            {
                // An empty subStoreId is filled as "{TenantId}_{BranchId}"; for example, tenant 12
                // and branch 3 give "12_3". The caller's request object is changed in place, so
                // reusing it keeps that value.
                if (string.IsNullOrEmpty(request.subStoreId))
                {
                    request.subStoreId = string.Format("{0}_{1}", SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId);
                }
                // The whole request object becomes the JSON body, with property names as keys.
                // Fields the caller left unset are serialized too, with Json.NET's default null
                // handling.
                var apiBody = JObject.FromObject(request);
                var _apiResult = m_myhttpHelper.Post<BaseCandaoApiResponse>(SysConfig.API_CLIENTCANDAOMEITUAN_UPDATEORDERSTATUS, apiBody);
                // Data is set only on success and only when the response carries data. On failure
                // Data stays null and only ErrMessage is filled.
                if (_apiResult.status != 1)
                {
                    _sqlResult.ErrMessage = _apiResult.msg;
                }
                else if (_apiResult.data != null)
                {
                    // The response data has no fixed type at this point, so it is converted into a
                    // JObject. If the data does not serialize to a JSON object, FromObject throws
                    // and the catch below reports it.
                    _sqlResult.Data = JObject.FromObject(_apiResult.data);
                }
            }
            catch (Exception e)
            {
                _sqlResult.ErrMessage = string.Format("餐道美团更新订单状态异常,原因：{0}", e.Message);
            }
            return _sqlResult;
        }

        /// <summary>
        /// Follows the same steps as UpdateOrderStatusApi: fill subStoreId when empty, post, and
        /// map the status to ErrMessage. It posts a refund-status request to the refund endpoint,
        /// and ArgeeRefund and RejectRefund rely on it.
        /// </summary>
        public SQLResult<JObject> UpdateRefundStatusApi(ClientUpdateRefundStatusRequest request)
        {
            Thread.Sleep(100);
            SQLResult<JObject> _sqlResult = new SQLResult<JObject>();
            try
            {
                if (string.IsNullOrEmpty(request.subStoreId))
                {
                    request.subStoreId = string.Format("{0}_{1}", SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId);
                }
                var apiBody = JObject.FromObject(request);
                var _apiResult = m_myhttpHelper.Post<BaseCandaoApiResponse>(SysConfig.API_CLIENTCANDAOMEITUAN_UPDATEREFUNDSTATUS, apiBody);
                if (_apiResult.status != 1)
                {
                    _sqlResult.ErrMessage = _apiResult.msg;
                }
                else if (_apiResult.data != null)
                {
                    _sqlResult.Data = JObject.FromObject(_apiResult.data);
                }
            }
            catch (Exception e)
            {
                _sqlResult.ErrMessage = string.Format("餐道美团更新订单退款状态异常,原因：{0}", e.Message);
            }

            return _sqlResult;
        }

        /// <summary>
        /// Follows the same steps as UpdateOrderStatusApi for a delivery-status request, posted to
        /// the delivery endpoint.
        /// </summary>
        public SQLResult<JObject> UpdateDeliveryStatusApi(ClientUpdateDeliveryStatusRequest request)
        {
            Thread.Sleep(100);
            SQLResult<JObject> _sqlResult = new SQLResult<JObject>();
            try
            {
                if (string.IsNullOrEmpty(request.subStoreId))
                {
                    request.subStoreId = string.Format("{0}_{1}", SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId);
                }
                var apiBody = JObject.FromObject(request);
                var _apiResult = m_myhttpHelper.Post<BaseCandaoApiResponse>(SysConfig.API_CLIENTCANDAOMEITUAN_UPDATEDELIVERYSTATUS, apiBody);
                if (_apiResult.status != 1)
                {
                    _sqlResult.ErrMessage = _apiResult.msg;
                }
                else if (_apiResult.data != null)
                {
                    _sqlResult.Data = JObject.FromObject(_apiResult.data);
                }
            }
            catch (Exception e)
            {
                _sqlResult.ErrMessage = string.Format("餐道美团更新订单配送状态异常,原因：{0}", e.Message);
            }
            return _sqlResult;
        }

        /// <summary>
        /// 接单
        /// </summary>
        public SQLResult<JObject> ConfirmOrder(SaleOrderData _order)
        {
            SQLResult<JObject> _sqlResult = new SQLResult<JObject>();

            // The order id is read with ?. so that a null order reaches the check below and gets a
            // message instead of an exception.
            string _orderId = _order?.OrderId;
            if (_order == null)
            {
                _sqlResult.ErrMessage = "请选择配送订单！";
                return _sqlResult;
            }

            if (string.IsNullOrEmpty(_orderId))
            {
                _sqlResult.ErrMessage = "订单号不能为空！";
                return _sqlResult;
            }

            try
            {
                GLog.Instance.WriteLog(string.Format("确认餐道美团单据:{0}", _orderId));

                var request = new ClientUpdateOrderStatusRequest();
                request.orderId = _orderId;
                // TAKE is posted first, and the bill is stored locally only after the service
                // accepts it. A rejected or failed post leaves the local store untouched.
                request.status = TakeawayOrderStatus.TAKE;
                _sqlResult = UpdateOrderStatusApi(request);
                if (!string.IsNullOrEmpty(_sqlResult.ErrMessage))
                {
                    return _sqlResult;
                }
                // The bill is saved with update set to false. A bill already stored under this
                // OrderNo is not rewritten, but upload status, return-row logging and the upload
                // step still run inside SaveToLocal.
                SQLResult<string> saveResult = SaveToLocal(_order, UploadState.UploadSccess, false);
                if (!string.IsNullOrEmpty(saveResult.ErrMessage))
                {
                    // Save errors are appended to the remote result's empty message. A non-empty
                    // ErrMessage after this point therefore means the service accepted the order
                    // but the local copy may be missing.
                    _sqlResult.ErrMessage += string.Format("订单[{0}]保存数据到本地出错:{1}", _order.OrderNo, saveResult.ErrMessage);
                }
            }
            catch (Exception e)
            {
                _sqlResult.ErrMessage = string.Format("确认餐道美团单据[{0}]失败,原因：{1}", _orderId, e.Message);
                GLog.Instance.WriteLog(_sqlResult.ErrMessage);
            }
            return _sqlResult;
        }

        /// <summary>
        /// 取消订单
        /// </summary>
        public SQLResult<JObject> CancelOrder(SaleOrderData _order, string reason)
        {
            SQLResult<JObject> _sqlResult = new SQLResult<JObject>();
            string _orderId = _order.OrderId;
            string _orderno = _order.OrderNo;
            var jsonBody = new JObject();
            try
            {
                var request = new ClientUpdateOrderStatusRequest();
                request.orderId = _orderId;
                // A rejection always carries the BUSY reason code with its fixed display name. The
                // operator's text travels only in cancelNote.
                request.status = TakeawayOrderStatus.REJECT;
                request.cancelReason = TakeawayCancelReason.BUSY;
                request.cancelReasonName = "餐厅繁忙";
                request.cancelNote = reason;
                // The remote rejection comes first. Any error returns at once, so no local state
                // changes when the service refuses.
                _sqlResult = UpdateOrderStatusApi(request);
                if (!string.IsNullOrEmpty(_sqlResult.ErrMessage))
                {
                    // When the service message contains the phrase for a failed cancellation, a
                    // hint to contact the customer is appended before returning.
                    if (_sqlResult.ErrMessage.Contains("取消订单失败"))
                    {
                        _sqlResult.ErrMessage = _sqlResult.ErrMessage + "\n请联系用户取消订单！";
                    }
                    return _sqlResult;
                }
                //如果已经是接单状态，转成退菜单去退款
                if (_order.State != OrderState.Prepare)
                {
                    // A bill past Prepare is marked Return and saved, and then a separate return
                    // bill is built from it and saved. Both saves use update false, so a bill
                    // already stored keeps its stored version.
                    _order.State = OrderState.Return;
                    SQLResult<string> saveResult = SaveToLocal(_order, UploadState.UploadSccess, false);
                    if (!string.IsNullOrEmpty(saveResult.ErrMessage))
                    {
                        _sqlResult.ErrMessage += string.Format("订单[{0}]保存数据到本地出错:{1}", _order.OrderNo, saveResult.ErrMessage);
                    }
                    // ConvertToReturnData builds the return bill under OrderNo + "_1", pointing
                    // back to this bill. That is the same number ArgeeRefund checks, so one refund
                    // path does not store a second return bill for the same order.
                    SQLResult<SaleOrderData> returnResult = ConvertToReturnData(_order);
                    if (string.IsNullOrEmpty(returnResult.ErrMessage))
                    {
                        if (returnResult.Data != null)
                        {
                            SQLResult<string> saveReturnResult = SaveToLocal(returnResult.Data, UploadState.UploadSccess, false);
                            if (!string.IsNullOrEmpty(saveReturnResult.ErrMessage))
                            {
                                _sqlResult.ErrMessage += string.Format("订单[{0}]保存退菜数据到本地出错:{1}", _orderno, saveReturnResult.ErrMessage);
                            }
                        }
                        else
                        {
                            // This assignment replaces, not appends, any earlier save message, so
                            // only the conversion problem is reported.
                            _sqlResult.ErrMessage = string.Format("订单[{0}]转成退菜订单时返回空订单", _orderno);
                        }
                    }
                    else
                    {
                        // The conversion error also overwrites earlier save messages collected
                        // above.
                        _sqlResult.ErrMessage = string.Format("订单[{0}]转成退菜订单时出错，原因:{1}", _orderno, returnResult.ErrMessage);
                    }
                }
                else
                {
                    _sqlResult.ErrMessage = string.Format("订单[{0}]拒单成功", _orderno);
                }
            }
            catch (Exception e)
            {
                _sqlResult.ErrMessage = string.Format("取消餐道美团单据[{0}]失败,原因：{1}", _orderno, e.Message);
                GLog.Instance.WriteLog(_sqlResult.ErrMessage);
            }
            return _sqlResult;
        }

        /// <summary>
        /// 同意退款
        /// </summary>
        public SQLResult<string> ArgeeRefund(SaleOrderData _order, string reason)
        {
            var _sqlResult = new SQLResult<string>();
            SaleOrderData _returnOrder = null;
            if (string.IsNullOrEmpty(reason))
            {
                // An empty or null reason is replaced by the default agree text before it is
                // posted.
                reason = "同意退款";
            }
            SQLResult<JObject> _updateResult;
            string _orderId = _order.OrderId;
            try
            {
                var request = new ClientUpdateRefundStatusRequest();
                request.orderId = _orderId;
                request.agreeReason = reason;
                request.status = TakeawayOrderRefundStatus.REFUND_AGREE;
                // The refund agreement is posted first. Everything after depends on its ErrMessage
                // being empty.
                _updateResult = UpdateRefundStatusApi(request);
                if (!string.IsNullOrEmpty(_updateResult.ErrMessage))
                {
                    _sqlResult.ErrMessage = _updateResult.ErrMessage;
                }
                // This shared EleHelper value is cleared whether or not the refund post succeeded.
                EleHelper.UpdateOrderDate = string.Empty;
                if (string.IsNullOrEmpty(_updateResult.ErrMessage))
                {
                    // After a successful post, a fresh copy of the order is fetched so that its
                    // latest refund record can become the return bill. Only a result with no error
                    // and non-null data is converted.
                    SQLResult<TakeawayOrder> _getOrderResult = GetOrder(_orderId, TakeawayMenuType.Complete);
                    if (string.IsNullOrEmpty(_getOrderResult.ErrMessage) && _getOrderResult.Data != null)
                    {
                        _returnOrder = ConvertToSaleOrderData_Refund(_getOrderResult.Data);
                    }
                    //数据不完整，从原订单生成程退菜订单
                    if (_returnOrder == null || _returnOrder.ItemList == null || _returnOrder.ItemList.Count < 1)
                    {
                        // The fallback runs when the fetched order produced no return bill or one
                        // with no rows. It rebuilds the return bill from the local bill that was
                        // passed in.
                        SQLResult<SaleOrderData> returnResult = ConvertToReturnData(_order);
                        if (string.IsNullOrEmpty(returnResult.ErrMessage) && returnResult.Data != null)
                        {
                            _returnOrder = returnResult.Data;
                        }
                        else
                        {
                            // When the fallback also fails, its message is kept and _returnOrder
                            // stays null, so nothing is saved or printed.
                            _sqlResult.ErrMessage = returnResult.ErrMessage;
                        }
                    }
                    if (_returnOrder != null)
                    {
                        // The existence check uses the return bill's number, which carries the
                        // "_1" suffix, so it detects a return bill from either conversion path.
                        SaleOrderProxy _saleOrderProxy = new SaleOrderProxy();
                        //存在订单的情况不重复保存订单
                        if (!_saleOrderProxy.Exist(_returnOrder.OrderNo).Data)
                        {
                            // The original bill is marked Return and saved before the return bill.
                            // Both saves go through SaveToLocal, which also records the return
                            // bill's Add rows in the return log.
                            _order.State = OrderState.Return;
                            SQLResult<string> saveResult = SaveToLocal(_order, UploadState.UploadSccess, false);
                            if (!string.IsNullOrEmpty(saveResult.ErrMessage))
                            {
                                _sqlResult.ErrMessage += string.Format("订单[{0}]保存数据到本地出错:{1}", _order.OrderNo, saveResult.ErrMessage);
                            }
                            SQLResult<string> saveReturnResult = SaveToLocal(_returnOrder, UploadState.UploadSccess, false);
                            if (!string.IsNullOrEmpty(saveReturnResult.ErrMessage))
                            {
                                _sqlResult.ErrMessage += string.Format("订单[{0}]保存退菜数据到本地出错:{1}", _order.OrderNo, saveReturnResult.ErrMessage);
                            }
                        }
                        // The kitchen return ticket is printed even when the return bill already
                        // existed, so repeating the call prints again. A print exception lands in
                        // the catch below and replaces ErrMessage.
                        PrinterKit(_returnOrder, true);
                    }
                }
            }
            catch (Exception e)
            {
                _sqlResult.ErrMessage = string.Format("同意退款异常,单号:{0},原因：{1}", _orderId, e.Message);
                GLog.Instance.WriteLog(_sqlResult.ErrMessage);
            }
            return _sqlResult;
        }

        /// <summary>
        /// 拒绝退款
        /// </summary>
        public SQLResult<string> RejectRefund(SaleOrderData _order, string reason)
        {
            var _sqlResult = new SQLResult<string>();
            if (string.IsNullOrEmpty(reason))
            {
                // An empty or null reason is replaced by the default reject text.
                reason = "拒绝退款";
            }

            string _orderId = _order.OrderId;
            try
            {
                // This shared EleHelper flag is cleared before the post, so it stays false even if
                // the rejection fails.
                EleHelper.RefundTip = false;
                var request = new ClientUpdateRefundStatusRequest();
                request.orderId = _orderId;
                request.refuseReason = reason;
                request.status = TakeawayOrderRefundStatus.REFUND_REJECT;
                // Only the remote refund status changes here; nothing is saved, converted or
                // printed locally.
                SQLResult<JObject> _updateResult = UpdateRefundStatusApi(request);
                if (!string.IsNullOrEmpty(_updateResult.ErrMessage))
                {
                    _sqlResult.ErrMessage = _updateResult.ErrMessage;
                }
            }
            catch (Exception e)
            {
                _sqlResult.ErrMessage = string.Format("拒绝退款异常,单号:{0},原因：{1}", _orderId, e.Message);
                GLog.Instance.WriteLog(_sqlResult.ErrMessage);
            }
            return _sqlResult;
        }

        /// <summary>
        /// 立即备餐
        /// </summary>
        /// <returns></returns>
        public SQLResult<JObject> DeliveringOrder(string _orderId)
        {
            SQLResult<JObject> _sqlResult = new SQLResult<JObject>();
            try
            {
                var request = new ClientUpdateOrderStatusRequest();
                request.orderId = _orderId;
                // Posts PREPARE. ConvertToOrderState maps that status to the local Deliverimg
                // state when the order is read back.
                request.status = TakeawayOrderStatus.PREPARE;
                // The result of UpdateOrderStatusApi is returned as is. That method already
                // catches its own exceptions, so this catch only sees failures outside it.
                _sqlResult = UpdateOrderStatusApi(request);
            }
            catch (Exception e)
            {
                _sqlResult.ErrMessage = string.Format("餐道美团单据立即备餐异常,单号:{0},原因：{1}", _orderId, e.Message);
                GLog.Instance.WriteLog(_sqlResult.ErrMessage);
            }
            return _sqlResult;
        }

        /// <summary>
        /// 备餐完成
        /// </summary>
        public SQLResult<JObject> DeliveredOrder(string _orderId)
        {
            SQLResult<JObject> _sqlResult = new SQLResult<JObject>();
            try
            {
                var request = new ClientUpdateOrderStatusRequest();
                request.orderId = _orderId;
                // Posts FINDISH_PREPARE, which ConvertToOrderState maps to the local Delivered
                // state.
                request.status = TakeawayOrderStatus.FINDISH_PREPARE;
                _sqlResult = UpdateOrderStatusApi(request);
            }
            catch (Exception e)
            {
                _sqlResult.ErrMessage = string.Format("餐道美团单据备餐完成异常,单号:{0},原因：{1}", _orderId, e.Message);
                GLog.Instance.WriteLog(_sqlResult.ErrMessage);
            }
            return _sqlResult;
        }

        /// <summary>
        /// 完成订单
        /// </summary>
        public SQLResult<JObject> FinishOrder(SaleOrderData _order)
        {
            SQLResult<JObject> _sqlResult = new SQLResult<JObject>();

            // Same guard order as ConfirmOrder: a null order and then an empty order id each
            // return a message before any remote call.
            string _orderId = _order?.OrderId;
            if (_order == null)
            {
                _sqlResult.ErrMessage = "请选择配送订单！";
                return _sqlResult;
            }

            if (string.IsNullOrEmpty(_orderId))
            {
                _sqlResult.ErrMessage = "订单号不能为空！";
                return _sqlResult;
            }

            try
            {
                GLog.Instance.WriteLog(string.Format("确认餐道美团单据:{0}", _orderId));

                var request = new ClientUpdateOrderStatusRequest();
                request.orderId = _orderId;
                // Posts COMPLETE, which ConvertToOrderState reads back as ClosedBill. The local
                // bill is saved with whatever State it already holds, because this method does not
                // change it.
                request.status = TakeawayOrderStatus.COMPLETE;
                _sqlResult = UpdateOrderStatusApi(request);
                if (!string.IsNullOrEmpty(_sqlResult.ErrMessage))
                {
                    return _sqlResult;
                }
                // With update false, a bill already stored locally is not rewritten, though
                // SaveToLocal still runs its upload-status and upload steps.
                SQLResult<string> saveResult = SaveToLocal(_order, UploadState.UploadSccess, false);
                if (!string.IsNullOrEmpty(saveResult.ErrMessage))
                {
                    _sqlResult.ErrMessage += string.Format("订单[{0}]保存数据到本地出错:{1}", _order.OrderNo, saveResult.ErrMessage);
                }
            }
            catch (Exception e)
            {
                _sqlResult.ErrMessage = string.Format("确认餐道美团单据[{0}]失败,原因：{1}", _orderId, e.Message);
                GLog.Instance.WriteLog(_sqlResult.ErrMessage);
            }
            return _sqlResult;
        }

        /// <summary>
        /// 获取餐道美团门店信息
        /// </summary>
        /// <returns></returns>
        public SQLResult<TakeawayStoreInfo> GetPoiInfo()
        {
            SQLResult<TakeawayStoreInfo> _sqlResult = new SQLResult<TakeawayStoreInfo>();
            try
            {
                var apiBody = new JObject();
                apiBody["branchId"] = SysEnvironment.LoginData.OperatorData.BranchId;
                // The sub-store key is built the same way as in the update methods: tenant id,
                // underscore, branch id.
                apiBody["subStoreId"] = string.Format("{0}_{1}", SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId);
                var _apiResult = m_myhttpHelper.Post<BaseCandaoApiResponse<TakeawayStoreInfo>>(SysConfig.API_CLIENTCANDAOMEITUAN_ORDERS, apiBody);
                // As in GetOrderList, data is kept even when the status marks an error.
                _sqlResult.Data = _apiResult.data;
                if (_apiResult.status != 1)
                {
                    _sqlResult.ErrMessage = _apiResult.msg;
                }
            }
            catch (Exception e)
            {
                _sqlResult.ErrMessage = string.Format("获取餐道美团门店异常,原因：{0}", e.Message);
            }
            return _sqlResult;
        }

        public SQLResult<JObject> OpenPoi()
        {
            SQLResult<JObject> _sqlResult = new SQLResult<JObject>();

            var jsonBody = new JObject();
            jsonBody["poiId"] = EleHelper.PoiId;
            String branchCode = SysEnvironment.LoginData.OperatorData.BranchCode;

            return _sqlResult;
        }
        public SQLResult<JObject> ClosePoi()
        {
            SQLResult<JObject> _sqlResult = new SQLResult<JObject>();

            var jsonBody = new JObject();
            jsonBody["poiId"] = EleHelper.PoiId;
            String branchCode = SysEnvironment.LoginData.OperatorData.BranchCode;

            return _sqlResult;
        }
        public SQLResult<JObject> UpdateOpenTime(string _openTime)
        {
            SQLResult<JObject> _sqlResult = new SQLResult<JObject>();

            var jsonBody = new JObject();
            jsonBody["poiId"] = EleHelper.PoiId;
            jsonBody["openTime"] = _openTime;
            String branchCode = SysEnvironment.LoginData.OperatorData.BranchCode;
            return _sqlResult;
        }
        public SQLResult<JObject> PoiUpdateAtuoConfirm(bool _isAuto)
        {
            SQLResult<JObject> _sqlResult = new SQLResult<JObject>();


            return _sqlResult;
        }

        #endregion 餐道美团Api

        #region 美团单据处理

        public void PrintOrder(SaleOrderData _order)
        {
            // The receipt, the kitchen tickets and the labels print in that order on the caller's
            // thread. An exception in one step skips the later steps and propagates; PrintBill
            // catches and logs it.
            PrintTemplate _printServ = new PrintTemplate();
            _printServ.PrinteEleBill(_order);
            //打印厨打
            PrinterKit(_order);
            //打印标签
            PrinterLabel(_order);
        }

        public void PrintReturnOrder(SaleOrderData order)
        {
            // The kitchen return print runs on a thread-pool task and this method returns at once.
            // The continuation logs a failed print with error level.
            Task.Factory.StartNew(() =>
            {
                //厨播打印
                PrinterKit(order, true);
            }).ContinueWith((task) =>
            {
                if (task.Exception != null)
                {
                    string err = "餐道美团订单退菜厨单打印失败，原因：" + task.Exception.Message;
                    GLog.Instance.WriteLog(err, GLogEnum.Error);
                    throw new Exception(err);
                }
            });
        }

        public void PrinterKit(SaleOrderData bill, bool returnbill = false)
        {
            try
            {
                KitchenPrintProxy kitchenPrint = new KitchenPrintProxy();
                if (returnbill)
                {
                    // For a return bill, only rows whose ActionType is Add are printed, with the
                    // Return ticket type. ConvertToSaleItemData marks return rows that way, and
                    // ConvertToReturnData does the same for bills it rebuilds.
                    kitchenPrint.KitPrint(bill, bill.ItemList.FindAll(f => f.ActionType == SeleItemActionType.Add), KitPrintType.Return);
                }
                else
                {
                    // For a normal bill every row is sent to kitchen printing. Rows built from
                    // order-level amounts carry printer "0" from ConvertToSaleItemData.
                    kitchenPrint.KitPrint(bill, bill.ItemList);
                }
            }
            catch (Exception ex)
            {
                // The failure is logged at error level and then rethrown, so callers such as
                // PrintOrder and ArgeeRefund still see it.
                GLog.Instance.WriteLog("餐道美团单据，接收回调，打印厨打失败，原因：" + ex.Message, GLogEnum.Error);
                throw ex;
            }
        }

        public void PrinterLabel(SaleOrderData bill)
        {
            try
            {
                var _printModel = new PrintTemplate();
                // Labels are requested for every row of the bill. Errors are rethrown without
                // logging here.
                _printModel.PrintLabel(bill, bill.ItemList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion 美团单据处理

        #region 处理美团单据

        /// <summary>
        /// Defaults are UploadClear and update false, but every caller in this class passes
        /// UploadSccess. With update false, an already stored bill is never overwritten.
        /// </summary>
        public SQLResult<string> SaveToLocal(SaleOrderData order, UploadState _uploadState = UploadState.UploadClear, bool update = false)
        {
            SQLResult<string> _sqlResult = new SQLResult<string>();
            try
            {
                // FromType is converted with ToString() before the try body continues, so a null
                // order throws here and is reported through the catch.
                GLog.Instance.WriteLog(string.Format("保存餐道美团单据[{0}]到本地，来源[{1}]", order.OrderNo, order.FromType.ToString()));
                SaleOrderProxy _saleOrderProxy = new SaleOrderProxy();
                DataExchangeProxy d = new DataExchangeProxy();
                // The result starts with no error, so the block below also runs when the offline
                // save is skipped because the bill already exists.
                SQLResult<SaleOrderData> _existsResult = new SQLResult<SaleOrderData>();
                // Presence is checked by OrderNo, which for bills from the service is the
                // extOrderId, or that number plus "_1" for return bills.
                if (!_saleOrderProxy.Exist(order.OrderNo).Data || update)
                {
                    _existsResult = _saleOrderProxy.SaveToOffline(order);
                    if (!string.IsNullOrEmpty(_existsResult.ErrMessage))
                    {
                        _sqlResult.ErrMessage += string.Format("保存数据到本地出错:{0}", _existsResult.ErrMessage);
                    }
                }

                // This block runs only when the offline save succeeded or was skipped. A failed
                // save keeps its message and skips the upload-status update and the return-row
                // log.
                if (string.IsNullOrEmpty(_existsResult.ErrMessage))
                {
                    // The upload status is written only for bills that carry at least one payment
                    // line.
                    if (order.PayList != null && order.PayList.Count > 0)
                    {
                        UpdateUploadStatus(order.OrderNo, _uploadState);
                    }
                    // SaveReturnItem logs only rows whose ActionType is Add, so a normal sale bill
                    // passes it an empty list. Its message replaces ErrMessage, which is empty at
                    // this point.
                    SQLResult<List<ReturnItemData>> returnList = SaveReturnItem(order);
                    _sqlResult.ErrMessage = returnList.ErrMessage;
                }
                DataExchangeProxy _dataExchangeProxy = new DataExchangeProxy();
                // The upload is started after every save attempt, including skipped and failed
                // ones, because it sits outside the error check.
                _dataExchangeProxy.UploadData(true);
            }
            catch (Exception e)
            {
                // If an exception occurs, it is logged and its message is added to ErrMessage.
                GLog.Instance.WriteLog(string.Format("餐道美团单据，保存到本地失败,单号:{0},原因:{1}", order.OrderNo, e.Message), GLogEnum.Error);
                _sqlResult.ErrMessage += string.Format("保存到本地失败,原因:{0}", e.Message);
            }
            return _sqlResult;
        }

        /// <summary>
        /// 记录退菜日志
        /// </summary>
        /// <param name="_returnOrder"></param>
        /// <returns></returns>
        private SQLResult<List<ReturnItemData>> SaveReturnItem(SaleOrderData _returnOrder)
        {
            SQLResult<List<ReturnItemData>> _sqlResult = new SQLResult<List<ReturnItemData>>();

            List<ReturnItemData> _returnItemDataList = new List<ReturnItemData>();
            ReturnItemProxy _returnItemProxy = new ReturnItemProxy();
            try
            {
                // Each row marked Add becomes one return-log entry. Rows marked Sale are ignored,
                // so only return bills produce entries.
                foreach (var item in _returnOrder.ItemList)
                {
                    if (item.ActionType == SeleItemActionType.Add)
                    {
                        ReturnItemData itemData = new ReturnItemData();
                        itemData.BillNo = _returnOrder.OrderNo;
                        itemData.TenantId = _returnOrder.TenantId;
                        itemData.ItemId = item.ItemId;
                        itemData.ItemName = item.ItemData.ItemName;
                        itemData.UnitName = item.UnitName;
                        itemData.Price = item.SalePrice;
                        itemData.Quantity = item.SaleQuantity;
                        // The entry time comes from the POS work time, not from the order, and the
                        // reason is the bill's ReturnReason shared by every row.
                        itemData.OperDate = SysEnvironment.WorkTime;
                        itemData.Reason = _returnOrder.ReturnReason;
                        // IsPaid, Flag and DataStatus are fixed for every entry written by this
                        // method.
                        itemData.IsPaid = "Y";
                        itemData.Flag = 1;
                        itemData.DataStatus = ReturnItemDataStatus.Sales;
                        _returnItemDataList.Add(itemData);
                    }
                }

                // All entries are written with one InsertList call, and its result, message
                // included, is returned unchanged.
                _sqlResult = _returnItemProxy.InsertList(_returnItemDataList);
            }
            catch (Exception e)
            {
                // Only the exception text is returned. The caller, SaveToLocal, copies it into its
                // own ErrMessage.
                _sqlResult.ErrMessage = e.Message;
            }
            return _sqlResult;
        }

        /// <summary>
        /// 更新单据上传状态
        /// </summary>
        public SQLResult<OfflineOrderData> UpdateUploadStatus(string _orderno, UploadState _uploadState)
        {
            OfflineOrderProxy _offlineOrderProxy = new OfflineOrderProxy();
            OfflineOrderData _offlineOrderData = new OfflineOrderData();
            _offlineOrderData.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            _offlineOrderData.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
            _offlineOrderData.OrderNo = "'" + _orderno + "'";
            // The record is identified by operator tenant, branch and order number, and carries
            // the new upload state for OfflineOrderProxy to apply.
            _offlineOrderData.UploadStatus = _uploadState;
            return _offlineOrderProxy.UpdateUploadStatus(_offlineOrderData);
        }

        /// <summary>
        /// 获取账单列表
        /// </summary>
        public PaginationResult<List<SaleOrderData>> SelectOrders(SaleOrderQuery _saleOrderQuery, TakeawayMenuType _status, PagerViewModel _page, OrderDeliverType orderDeliverType = OrderDeliverType.All)
        {
            PaginationResult<List<SaleOrderData>> _paginationResult = new PaginationResult<List<SaleOrderData>>();
            try
            {
                // The echoed page index is the zero-based local value, not the one-based number
                // sent in the request.
                _paginationResult.PageIndex = _page.CurrentPage;
                _paginationResult.PageSize = _page.PageSize;

                SQLResult<GetOrderListClientResponse> _getOrderListResult = GetOrderList(_saleOrderQuery, _status, _page, orderDeliverType);
                // An error or a missing order list ends the call early. If the list is null but no
                // error was given, the result has empty ErrMessage and null Data.
                if (_getOrderListResult?.Data?.data == null || !string.IsNullOrEmpty(_getOrderListResult.ErrMessage))
                {
                    _paginationResult.ErrMessage = _getOrderListResult.ErrMessage;
                    return _paginationResult;
                }
                List<TakeawayOrder> _takeAwayList = _getOrderListResult.Data.data;

                // Page and record counts come straight from the service response.
                _paginationResult.PageCount = _getOrderListResult.Data.PageCounts;
                _paginationResult.RecNum = _getOrderListResult.Data.ItemCounts;
                List<SaleOrderData> _saleOrderDataList = new List<SaleOrderData>();
                foreach (TakeawayOrder take in _takeAwayList)
                {
                    // Each order goes through ConvertToSaleOrderData with fee rows enabled. That
                    // call appends the extra rows to the response object's own product list.
                    SaleOrderData _saleOrderData = ConvertToSaleOrderData(take);
                    _saleOrderDataList.Add(_saleOrderData);
                }
                _paginationResult.Data = _saleOrderDataList;
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("获取餐道美团单据列表，失败,原因：{0}", e.Message), GLogEnum.Error);
                _paginationResult.ErrMessage = string.Format("获取餐道美团单据列表，失败,原因：{0}", e.Message);
            }
            return _paginationResult;
        }

        /// <summary>
        /// 打印账单
        /// </summary>
        public void PrintBill(SaleOrderData _saleOrderData)
        {
            try
            {
                // Any print exception is logged and swallowed, so callers of PrintBill cannot tell
                // whether anything printed.
                PrintOrder(_saleOrderData);
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("打印餐道美团订单，失败,原因：{0}", e.Message), GLogEnum.Error);
            }
        }

        /// <summary>
        /// 餐道美团去送餐
        /// </summary>
        public SQLResult<JObject> DeliveringOrder(SaleOrderData _order)
        {
            SQLResult<JObject> _sqlResult = new SQLResult<JObject>();

            string _orderId = _order?.OrderId;
            if (_order == null)
            {
                _sqlResult.ErrMessage = "请选择配送订单！";
                return _sqlResult;
            }

            if (string.IsNullOrEmpty(_orderId))
            {
                _sqlResult.ErrMessage = "订单号不能为空！";
                return _sqlResult;
            }

            try
            {
                // The string overload posts PREPARE, and the local save runs only when that post
                // reports no error.
                _sqlResult = DeliveringOrder(_orderId);
                if (string.IsNullOrEmpty(_sqlResult.ErrMessage))
                {
                    // After a successful prepare call, the local order is saved with state Deliverimg.
                    _order.State = OrderState.Deliverimg;
                    SQLResult<string> saveResult = SaveToLocal(_order, UploadState.UploadSccess, false);
                    if (!string.IsNullOrEmpty(saveResult.ErrMessage))
                    {
                        // A save error is appended after the empty remote message, so callers see
                        // only the local problem.
                        _sqlResult.ErrMessage += string.Format("保存数据到本地出错:{0}", saveResult.ErrMessage);
                    }
                }
            }
            catch (Exception e)
            {
                _sqlResult.ErrMessage = string.Format("餐道美团自配送-已配送，失败,原因：{0}", e.Message);
            }
            return _sqlResult;
        }

        /// <summary>
        /// 餐道去送达
        /// </summary>
        public SQLResult<JObject> DeliveredOrder(SaleOrderData _order)
        {
            SQLResult<JObject> _sqlResult = new SQLResult<JObject>();

            string _orderId = _order?.OrderId;
            if (_order == null)
            {
                _sqlResult.ErrMessage = "请选择配送订单！";
                return _sqlResult;
            }

            if (string.IsNullOrEmpty(_orderId))
            {
                _sqlResult.ErrMessage = "订单号不能为空！";
                return _sqlResult;
            }

            try
            {
                // The string overload posts FINDISH_PREPARE, and the local save runs only when
                // that post reports no error.
                _sqlResult = DeliveredOrder(_orderId);
                if (string.IsNullOrEmpty(_sqlResult.ErrMessage))
                {
                    // After a successful finish-preparing call, the local order is saved with
                    // state Delivered.
                    _order.State = OrderState.Delivered;
                    SQLResult<string> saveResult = SaveToLocal(_order, UploadState.UploadSccess, false);
                    if (!string.IsNullOrEmpty(saveResult.ErrMessage))
                    {
                        // As in the Deliverimg path, a save error is appended and the remote
                        // change stays in effect.
                        _sqlResult.ErrMessage += string.Format("保存数据到本地出错:{0}", saveResult.ErrMessage);
                    }
                }
            }
            catch (Exception e)
            {
                _sqlResult.ErrMessage = string.Format("餐道美团自配送-已送达，失败,原因：{0}", e.Message);
            }
            return _sqlResult;
        }

        /// <summary>
        /// Builds a new-sale bill. With IsAddshippingFee true, order-level amounts are appended as
        /// rows to order.products itself, so converting the same TakeawayOrder twice adds those
        /// rows twice.
        /// </summary>
        public SaleOrderData ConvertToSaleOrderData(TakeawayOrder order, bool IsAddshippingFee = true)
        {
            SaleOrderData _orderData = new SaleOrderData();
            ConvertToSaleOrderData_Common(_orderData, order);
            if (IsAddshippingFee)
            {
                // Extra rows are numbered after the highest existing RowNo. For example, products
                // numbered 1 to 3 plus a delivery fee and a box fee give rows 4 and 5. The Count
                // check avoids calling Max on an empty sequence.
                int _orderDetailsMaxNo = 0;
                if (order.products.Count() > 0)
                {
                    _orderDetailsMaxNo = order.products.Select(f => f.RowNo).Max();
                }
                // The delivery-fee row carries the fee as unit price and totals, with quantity 1
                // and pid and upc "-1". Its extTag "otheradd" makes ConvertToSaleItemData turn off
                // kitchen and label printing for it.
                if (order.deliveryFee != 0)
                {
                    _orderDetailsMaxNo++;
                    var item = new TakeawayOrderSaleItem()
                    {
                        RowNo = _orderDetailsMaxNo,
                        PRowNo = 0,
                        name = "配送费",
                        pid = "-1",
                        upc = "-1",
                        num = 1,
                        price = (float)order.deliveryFee,
                        totalPrice = (float)order.deliveryFee,
                        realTimePrice = (float)order.deliveryFee,
                        realTimeTotalPrice = (float)order.deliveryFee,
                        isDiscount = false,
                        orderId = order.orderId,
                        orderNo = order.orderNo,
                        TenantId = order.TenantId,
                        BranchId = order.brandId,
                        extTag = "otheradd"
                    };
                    if (m_candaoReceiptPrintOther == "0")
                    {
                        // The marker is appended to the Memo, and ConvertToSaleItemData copies
                        // that Memo onto the sale row.
                        item.Memo += ":NoPrintReceipt";
                    }
                    order.products.Add(item);
                }
                // The box-fee row follows the same pattern as the delivery fee and takes the next
                // row number, so it sits after the delivery-fee row when both exist.
                if (order.mealFee != 0)
                {
                    _orderDetailsMaxNo++;
                    var item = new TakeawayOrderSaleItem()
                    {
                        RowNo = _orderDetailsMaxNo,
                        PRowNo = 0,
                        name = "餐盒费",
                        pid = "-1",
                        upc = "-1",
                        num = 1,
                        price = (float)order.mealFee,
                        totalPrice = (float)order.mealFee,
                        realTimePrice = (float)order.mealFee,
                        realTimeTotalPrice = (float)order.mealFee,
                        isDiscount = false,
                        orderId = order.orderId,
                        orderNo = order.orderNo,
                        TenantId = order.TenantId,
                        BranchId = order.brandId,
                        extTag = "otheradd"
                    };
                    if (m_candaoReceiptPrintOther == "0")
                    {
                        item.Memo += ":NoPrintReceipt";
                    }
                    order.products.Add(item);
                }
                // Each discount becomes its own row, numbered in list order. Its price is taken as
                // the service sends it, so the sign of the row total matches the discount value.
                if (order.discountList.Count > 0)
                {
                    foreach (var discount in order.discountList)
                    {
                        _orderDetailsMaxNo++;
                        var item = new TakeawayOrderSaleItem()
                        {
                            RowNo = _orderDetailsMaxNo,
                            PRowNo = 0,
                            name = discount.content,
                            pid = "-1",
                            upc = "-1",
                            num = 1,
                            price = (float)discount.price,
                            totalPrice = (float)discount.price,
                            realTimePrice = (float)discount.price,
                            realTimeTotalPrice = (float)discount.price,
                            isDiscount = false,
                            orderId = order.orderId,
                            orderNo = order.orderNo,
                            TenantId = order.TenantId,
                            BranchId = order.brandId,
                            extTag = "otheradd"
                        };
                        // A discount row is hidden from the receipt when either the general
                        // setting or the discount setting is "0". Other extra rows check only the
                        // general setting.
                        if (m_candaoReceiptPrintOther == "0" || m_candaoReceiptPrintDiscounts == "0")
                        {
                            item.Memo += ":NoPrintReceipt";
                        }
                        order.products.Add(item);
                    }
                }
                // The tableware row uses the people count as quantity with zero price and totals,
                // so it shows the count without changing any amount.
                if (order.peopleNum > 0)
                {
                    _orderDetailsMaxNo++;
                    var item = new TakeawayOrderSaleItem()
                    {
                        RowNo = _orderDetailsMaxNo,
                        PRowNo = 0,
                        name = "餐具",
                        pid = "-1",
                        upc = "-1",
                        num = (float)order.peopleNum,
                        price = 0,
                        totalPrice = 0,
                        realTimePrice = 0,
                        realTimeTotalPrice = 0,
                        isDiscount = false,
                        orderId = order.orderId,
                        orderNo = order.orderNo,
                        TenantId = order.TenantId,
                        BranchId = order.brandId,
                        extTag = "otheradd"
                    };
                    if (m_candaoReceiptPrintOther == "0")
                    {
                        item.Memo += ":NoPrintReceipt";
                    }
                    order.products.Add(item);
                }

                // These rows are informational only: price and totals are zero, and the amount
                // appears in the name with its sign flipped and up to two decimals. For example,
                // merchantBearPrice -5.5 gives the suffix "5.5", and a commission of 3 gives "-3".
                if (m_candaoMerchantBearPrice == "1")
                {
                    if (order.merchantBearPrice != 0)
                    {
                        _orderDetailsMaxNo++;
                        var item = new TakeawayOrderSaleItem()
                        {
                            RowNo = _orderDetailsMaxNo,
                            PRowNo = 0,
                            name = "商家承担优惠金额" + (order.merchantBearPrice * -1).ToString("0.##"),
                            pid = "-1",
                            upc = "-1",
                            num = 1,
                            price = 0,
                            totalPrice = 0,
                            realTimePrice = 0,
                            realTimeTotalPrice = 0,
                            isDiscount = false,
                            orderId = order.orderId,
                            orderNo = order.orderNo,
                            TenantId = order.TenantId,
                            BranchId = order.brandId,
                            extTag = "otheradd"
                        };
                        if (m_candaoReceiptPrintOther == "0")
                        {
                            item.Memo += ":NoPrintReceipt";
                        }
                        order.products.Add(item);
                    }

                    if (order.commission != 0)
                    {
                        _orderDetailsMaxNo++;
                        var item = new TakeawayOrderSaleItem()
                        {
                            RowNo = _orderDetailsMaxNo,
                            PRowNo = 0,
                            name = "平台服务费" + (order.commission * -1).ToString("0.##"),
                            pid = "-1",
                            upc = "-1",
                            num = 1,
                            price = 0,
                            totalPrice = 0,
                            realTimePrice = 0,
                            realTimeTotalPrice = 0,
                            isDiscount = false,
                            orderId = order.orderId,
                            orderNo = order.orderNo,
                            TenantId = order.TenantId,
                            BranchId = order.brandId,
                            extTag = "otheradd"
                        };
                        if (m_candaoReceiptPrintOther == "0")
                        {
                            item.Memo += ":NoPrintReceipt";
                        }
                        order.products.Add(item);
                    }
                }
            }
            // Item bindings for the tenant and this takeaway type are read from the local takeaway
            // table on every conversion. With none found, an empty list is used and every row
            // becomes a placeholder item in ConvertToSaleItemData.
            TakeawayItemQuery _takeawayItemQuery = new TakeawayItemQuery();
            _takeawayItemQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            _takeawayItemQuery.Type = TakeawayType.Candao;
            var _takeawayItemResult = new TakeawayDao().Select(_takeawayItemQuery);
            if (_takeawayItemResult.Data == null || _takeawayItemResult.Data.Count == 0)
            {
                GLog.Instance.WriteLog("未获取到餐道美团的菜品绑定");
                _takeawayItemResult.Data = new List<TakeawayItemData>();
            }

            _orderData.ItemList = new List<SaleItemData>();
            // Rows are converted after all extra rows have been appended, so fee, discount and
            // information rows go through the same binding lookup as real products.
            _orderData.ItemList.AddRange(ConvertToSaleItemData(order.products, _takeawayItemResult.Data));
            foreach (var item in _orderData.ItemList)
            {
                // Each row gets the same source as the bill, converted from the order's fromType
                // string.
                item.FromType = ConvertToOrderFromType(order.fromType);
            }
            _orderData.SaleAmount = (decimal)order.merchantPrice;
            _orderData.SaleType = OrderType.NewSale;//餐道美团账单都是新账单
            // Payment lines come from ConvertToPayItemData, which catches its own errors and can
            // return an empty list.
            _orderData.PayList = ConvertToPayItemData(order);

            // When the bill's source has display text, the fixed prefix in every payment-mode name
            // is replaced with it. Replace changes every occurrence of the prefix in the name, not
            // only the first.
            string fromTypeText = SaleOrderTool.GetFromTypeText(_orderData.FromType);
            if (!string.IsNullOrEmpty(fromTypeText) && _orderData.PayList != null)
            {
                foreach (var item in _orderData.PayList)
                {
                    if (item.PayMode?.PayModeName != null) item.PayMode.PayModeName = item.PayMode.PayModeName.Replace("餐道", fromTypeText);
                }
            }
            // The memo becomes the user's note followed by the order memo, with null parts treated
            // as empty. This overwrites the Memo set in ConvertToSaleOrderData_Common.
            _orderData.Memo = $"{order.userNote ?? ""}{order.Memo ?? ""}";
            return _orderData;
        }

        /// <summary>
        /// 用退款订单中的退款信息生成退菜账单
        /// </summary>
        public SaleOrderData ConvertToSaleOrderData_Refund(TakeawayOrder order)
        {
            // The header comes from the shared mapper, so the return bill starts with the sale's
            // dates, customer, states and cancel reason before the return-specific fields are set.
            SaleOrderData _returnOrderData = new SaleOrderData();
            ConvertToSaleOrderData_Common(_returnOrderData, order);

            // The return bill points back to the sale through SourceBillNo, which holds the
            // local bill number.
            _returnOrderData.SaleType = OrderType.ReturnSale;
            _returnOrderData.SourceBillNo = order.extOrderId;
            // The "_1" suffix is the same one ConvertToReturnData uses. A return bill from either
            // path therefore has one predictable number, for example "A100" becoming "A100_1".
            _returnOrderData.OrderNo = _returnOrderData.OrderNo + "_1";
            TakeawayItemQuery _takeawayItemQuery = new TakeawayItemQuery();
            _takeawayItemQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            _takeawayItemQuery.Type = TakeawayType.Candao;
            var _takeawayItemResult = new TakeawayDao().Select(_takeawayItemQuery);
            if (_takeawayItemResult.Data == null || _takeawayItemResult.Data.Count == 0)
            {
                GLog.Instance.WriteLog("未获取到餐道美团的菜品绑定", GLogEnum.Error);
                _takeawayItemResult.Data = new List<TakeawayItemData>();
            }
            //处理菜品
            List<TakeawayOrderSaleItem> _details = new List<TakeawayOrderSaleItem>();

            // Only the last refund record is used. Its reason is appended to any cancel reason
            // already copied by the shared mapper, and earlier refund records add no rows.
            if (order.RefundReasonList != null && order.RefundReasonList.Count > 0)
            {
                var refund = order.RefundReasonList.Last();
                _returnOrderData.ReturnReason += refund.refundReason;
                if (refund.orderRefundProducts != null && refund.orderRefundProducts.Count > 0)
                {
                    // Return rows are numbered from 1 in refund-list order, independent of the
                    // original sale's row numbers.
                    var rowno = 0;
                    foreach (var _product in refund.orderRefundProducts)
                    {
                        rowno++;
                        var _detail = new TakeawayOrderSaleItem();

                        _detail.TenantId = order.TenantId;
                        _detail.BranchId = order.brandId;
                        _detail.orderId = order.orderId;
                        _detail.orderNo = order.orderNo;

                        _detail.RowNo = rowno;
                        _detail.PRowNo = 0;
                        _detail.name = _product.pname;
                        _detail.pid = _product.pid;
                        _detail.subPid = _product.subPid;
                        _detail.upc = "-1";
                        // For a refunded SKU, the original products with the same pid and name
                        // that have SKUs are searched in order. The first SKU with a matching
                        // skuId is copied, and the break stops the search at that match.
                        if (!string.IsNullOrEmpty(_product.skuId))
                        {
                            var skus = order.products.FindAll(f => f.pid == _product.pid && f.name == _product.pname && f.skuList.Count > 0);
                            if (skus != null)
                            {
                                foreach (var sku in skus)
                                {
                                    var _sku = sku.skuList.Find(f => f.skuId == _product.skuId);
                                    if (_sku != null)
                                    {
                                        _detail.skuList.Add(_sku);
                                        break;
                                    }
                                }
                            }
                        }

                        // Quantity comes from the refund record, so a partial refund of 1 out of 3
                        // produces a row with quantity 1.
                        _detail.num = _product.num;
                        _detail.price = _product.price;
                        // The original line total uses the list price times quantity. The
                        // real-time unit price and total take the refund price.
                        _detail.totalPrice = (_product.price * _product.num);
                        _detail.realTimePrice = _product.refundPrice;
                        _detail.realTimeTotalPrice = (_product.refundPrice * _product.num);

                        _detail.isDiscount = false;
                        _details.Add(_detail);
                    }
                }
            }

            _returnOrderData.ItemList = new List<SaleItemData>();
            // Passing true marks every row Add, which is what PrinterKit's return mode and
            // SaveReturnItem select on.
            _returnOrderData.ItemList.AddRange(ConvertToSaleItemData(_details, _takeawayItemResult.Data, true));
            foreach (var item in _returnOrderData.ItemList)
            {
                item.FromType = ConvertToOrderFromType(order.fromType);
            }
            //退单金额都是负值
            _returnOrderData.SaleAmount = decimal.Zero;
            // The bill amount is the sum of each row's computed sale, attachment, child-attachment
            // and child-price amounts from SaleItemData.
            foreach (var item in _returnOrderData.ItemList)
            {
                _returnOrderData.SaleAmount += (item.SaleRealAmount + item.AttachAmount + item.ChildAttachAmount + item.ChildddPriceAmount);
            }
            // The order's price is replaced by that sum before payments are built. In
            // ConvertToPayItemData, the price feeds RealPayAmount when no payment details exist,
            // and PayAmount when merchantPrice is not positive.
            order.price = (float)(decimal)_returnOrderData.SaleAmount;
            _returnOrderData.PayList = ConvertToPayItemData(order);
            // With exactly one payment detail, both amounts of every payment line are set to the
            // summed bill amount. With several details, the proportional split of the original
            // payments is kept unchanged.
            if (order.paymentDetails != null && order.paymentDetails.Count == 1)
            {
                foreach (var pay in _returnOrderData.PayList)
                {
                    pay.PayAmount = _returnOrderData.SaleAmount;
                    pay.RealPayAmount = _returnOrderData.SaleAmount;
                }
            }

            // The same prefix replacement as for new-sale bills, based on the return bill's
            // source.
            string fromTypeText = SaleOrderTool.GetFromTypeText(_returnOrderData.FromType);
            if (!string.IsNullOrEmpty(fromTypeText) && _returnOrderData.PayList != null)
            {
                foreach (var item in _returnOrderData.PayList)
                {
                    if (item.PayMode?.PayModeName != null) item.PayMode.PayModeName = item.PayMode.PayModeName.Replace("餐道", fromTypeText);
                }
            }
            return _returnOrderData;
        }

        private void ConvertToSaleOrderData_Common(SaleOrderData bill, TakeawayOrder order)
        {
            // OrderId keeps the service's id for remote calls, while OrderNo takes extOrderId.
            // OrderNo is the local key used by Exist, SaveToLocal, the return log and the payment
            // lines.
            bill.OrderId = order.orderId;
            bill.OrderNo = order.extOrderId;
            // Missing order or finish times fall back to the current time, formatted as
            // "yyyy-MM-dd HH:mm:ss". A bill with no finish time therefore gets the conversion time
            // as EndBillDate.
            bill.BillDate = (order.orderTime ?? DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss");
            bill.CreateTime = (order.orderTime ?? DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss");
            bill.EndBillDate = (order.finishTime ?? DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss");
            UserData _userdata = new UserData();
            _userdata.UserCode = SysEnvironment.LoginData.OperatorData.UserCode;
            bill.OperatorData = _userdata;
            bill.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            bill.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
            bill.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
            bill.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
            bill.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;
            // FlowNo follows the configured choice, while ThirdFlowNo below always takes thirdSn
            // whatever the setting.
            if (m_thirdSn == "0")
            {
                bill.FlowNo = order.sn;
            }
            else
            {
                bill.FlowNo = order.thirdSn;
            }
            bill.ThirdFlowNo = order.thirdSn;
            if (bill.CustomerInfo == null)
            {
                bill.CustomerInfo = new OrderCustomerData();
            }
            // Customer name, phone and address are copied as given; only the phone gets the
            // trailing-comma cleanup below.
            bill.CustomerInfo.CustomerName = order.name;
            bill.CustomerInfo.Telephone = order.phone;
            bill.CustomerInfo.ArriveAddress = order.address;
            // ArriveNote holds the formatted send time, or the current time when none is given.
            bill.CustomerInfo.ArriveNote = (order.sendTime ?? DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss");
            // One trailing comma is removed from the phone number. A null phone is left as it
            // is.
            if (bill.CustomerInfo.Telephone != null && bill.CustomerInfo.Telephone.EndsWith(","))
            {
                bill.CustomerInfo.Telephone = bill.CustomerInfo.Telephone.Substring(0, bill.CustomerInfo.Telephone.Length - 1);
            }
            // The bill's source, delivery type and state come from the small switch helpers below,
            // each with its own fallback for unlisted values.
            bill.FromType = ConvertToOrderFromType(order.fromType);
            bill.OrderDeliverType = ConvertToOrderDeliverType(order.orderType);
            bill.State = ConvertToOrderState(order.orderStatus);
            // The refund status is mapped only when it is not NONE. A refund status the helper
            // does not list gives None, which the next check then replaces.
            if (order.RefundStatus != TakeawayOrderRefundStatus.NONE)//NONE == 0
            {
                bill.PayState = ConvertToRefundState(order.RefundStatus);
            }
            // When no refund state was set, or it came out None or UnPayed, the pay state follows
            // isPayed. For example, REFUNDING stays Refunding, and NONE with isPayed true gives
            // Payed.
            if (bill.PayState == OrderPayState.None || bill.PayState == OrderPayState.UnPayed)
            {
                bill.PayState = order.isPayed ? OrderPayState.Payed : OrderPayState.UnPayed;
            }

            // takeNo and tableNum are joined, with nulls treated as empty by string concatenation.
            // When both are empty, the order's sn is used instead.
            bill.CardNo = order.takeNo + order.tableNum;
            if (string.IsNullOrEmpty(bill.CardNo))
            {
                bill.CardNo = order.sn;
            }
            bill.ConsumerCount = order.peopleNum;
            bill.Memo = order.Memo;
            // SaleAmount starts at the merchant's received amount. The refund conversion later
            // overwrites it with the summed return rows.
            bill.SaleAmount = (decimal)order.merchantPrice;

            // Only the last cancel record is used. Reason code 501 with a non-empty note takes the
            // note, and any other record takes its CancelName.
            if (order.CancelReasonList != null)
            {
                if (order.CancelReasonList.Count() > 0)
                {
                    var Reason = order.CancelReasonList.Last();
                    if ((int)Reason.Reason == 501 && !string.IsNullOrEmpty(Reason.Note))
                    {
                        bill.ReturnReason = Reason.Note;
                    }
                    else
                    {
                        bill.ReturnReason = Reason.CancelName;
                    }
                }
            }
        }

        private OrderFromType ConvertToOrderFromType(string candaoFromType)
        {
            OrderFromType orderFromType = OrderFromType.Other;
            // Any value not listed, null included, gives Other. "mt" and "mtdp" both map to
            // MTTakeout.
            switch (candaoFromType)
            {
                case "h5": orderFromType = OrderFromType.H5Takeout; break;
                case "web": orderFromType = OrderFromType.WebTakeout; break;
                case "ele": orderFromType = OrderFromType.EleTakeout; break;
                case "mt": orderFromType = OrderFromType.MTTakeout; break;
                case "mtdp": orderFromType = OrderFromType.MTTakeout; break;

            }
            return orderFromType;
        }

        private OrderDeliverType ConvertToOrderDeliverType(TakeawayOrderType orderType)
        {
            // Only the Delivery order type maps to Takeout; every other type is treated as dining
            // in store.
            OrderDeliverType orderDeliverType = OrderDeliverType.DiningInStore;
            if (orderType == TakeawayOrderType.Delivery)
            {
                orderDeliverType = OrderDeliverType.Takeout;
            }
            return orderDeliverType;
        }

        private OrderState ConvertToOrderState(TakeawayOrderStatus _status)
        {
            // Statuses not listed in the switch give None.
            OrderState _state = OrderState.None;
            switch (_status)
            {
                case TakeawayOrderStatus.REJECT: _state = OrderState.Cancel; break;
                case TakeawayOrderStatus.NEW: _state = OrderState.Prepare; break;
                case TakeawayOrderStatus.TAKE: _state = OrderState.Received; break;
                case TakeawayOrderStatus.PREPARE: _state = OrderState.Deliverimg; break;
                case TakeawayOrderStatus.ALL_THIRD_AGREE: _state = OrderState.Return; break;
                case TakeawayOrderStatus.FINDISH_PREPARE: _state = OrderState.Delivered; break;
                case TakeawayOrderStatus.COMPLETE: _state = OrderState.ClosedBill; break;
            }
            return _state;
        }

        private OrderPayState ConvertToRefundState(TakeawayOrderRefundStatus _status)
        {
            // Refund statuses not listed give None. ConvertToSaleOrderData_Common then falls back
            // to the isPayed flag for those.
            OrderPayState _state = OrderPayState.None;
            switch (_status)
            {
                case TakeawayOrderRefundStatus.REFUNDING: _state = OrderPayState.Refunding; break;
                case TakeawayOrderRefundStatus.REFUND_REJECT: _state = OrderPayState.Refunded; break;
                case TakeawayOrderRefundStatus.REFUND_AGREE: _state = OrderPayState.BackRefund; break;
            }
            return _state;
        }

        /// <summary>
        /// 转换商品数据
        /// </summary>
        public List<SaleItemData> ConvertToSaleItemData(List<TakeawayOrderSaleItem> saleItemList, List<TakeawayItemData> takeawayItemDataList, bool _return = false)
        {
            // Rows are converted one to one in input order, with combo children converted
            // recursively. Every row takes tenant, branch and operator from the logged-in operator
            // rather than from the order.
            List<SaleItemData> retList = new List<SaleItemData>();
            foreach (var detail in saleItemList)
            {
                SaleItemData itemData = new SaleItemData();
                itemData.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                itemData.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
                itemData.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
                itemData.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                itemData.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;
                itemData.OperCode = SysEnvironment.LoginData.OperatorData.UserCode;
                if (string.IsNullOrEmpty(itemData.CreateTime))
                {
                    // A fresh SaleItemData is checked, so on a new object the row's CreateTime
                    // becomes the POS work time.
                    itemData.CreateTime = SysEnvironment.WorkTime;
                }
                // Return conversion marks rows Add, and sale conversion marks them Sale. The combo
                // recursion below does not pass the flag, so children are always marked Sale.
                if (_return)
                {
                    itemData.ActionType = SeleItemActionType.Add;
                }
                else
                {
                    itemData.ActionType = SeleItemActionType.Sale;
                }
                itemData.RowNo = detail.RowNo;
                itemData.ParentNo = detail.PRowNo;
                ItemData _itemData = null;
                // Bindings are matched by comparing the row's pid with each binding's EItemId as
                // text. Several bindings for one item, one per spec, can match.
                var takeawayItems = takeawayItemDataList.FindAll(f => detail.pid.Equals(f.EItemId.ToString()));
                if (takeawayItems.Count > 0)
                {
                    // The first matching binding is the default. Each SKU may then pick a more
                    // specific binding by spec id or spec name, and the last SKU to match decides.
                    // The SKU itself is rewritten to the local spec id and, when that id is above
                    // zero, to the local spec name.
                    var takeawayItem = takeawayItems.First();
                    foreach (TakeawayOrderSku sku in detail.skuList)
                    {
                        TakeawayItemData item = takeawayItems.Find(f => f.ESpecId == sku.skuId || f.ESpecName == sku.name);
                        if (item != null)
                        {
                            takeawayItem = item;
                            sku.skuId = item.ItemSpecId.ToString();
                            sku.name = item.ItemSpecId > 0 ? item.ItemSpecName : sku.name;
                        }
                    }
                    _itemData = takeawayItem.ItemData;
                    // A row with no SKU whose binding has a spec gets a synthetic SKU with the
                    // binding's spec and the row price, so the spec property below is still
                    // created.
                    if (detail.skuList.Count == 0 && takeawayItem.ItemSpecId > 0)
                    {
                        detail.skuList.Add(new TakeawayOrderSku() { skuId = takeawayItem.ItemSpecId.ToString(), name = takeawayItem.ItemSpecName, price = detail.price });
                    }
                }

                // Rows with no binding get a placeholder item: id, code and category -1, name and
                // retail price from the row, printer "1" and label printing "Y". Fee rows with pid
                // "-1" end up here unless a binding has EItemId -1.
                if (_itemData == null)
                {
                    _itemData = new ItemData();
                    _itemData.ItemId = -1;
                    _itemData.ItemCode = "-1";
                    _itemData.CategoryId = -1;
                    _itemData.ItemName = detail.name;
                    _itemData.PriceData.RetailPrice = (decimal)detail.price;
                    _itemData.PrintOptionData.PrinterNo = "1";
                    _itemData.PrintOptionData.LabelPrintOpened = "Y";
                }
                //属性
                if (detail.skuList.Count > 0)
                {
                    // Only the first SKU becomes a "spec" property, priced at the SKU price. Zero
                    // row prices are then filled from it. For example, SKU price 12 with
                    // realTimePrice 0 and price 0 gives 12 for both.
                    AttachPropertyItemData _attachPropertyItemData = new AttachPropertyItemData();
                    _attachPropertyItemData.PropertyId = 0;
                    _attachPropertyItemData.PropertyItemId = 0;
                    _attachPropertyItemData.PropertyItemName = detail.skuList.First().name;
                    _attachPropertyItemData.PropertyCode = "spec";
                    _attachPropertyItemData.Quantity = 1;
                    _attachPropertyItemData.Price = (decimal)detail.skuList.First().price;
                    _attachPropertyItemData.VipPrice = (decimal)detail.skuList.First().price;
                    itemData.AttachPropertyItemList.Add(_attachPropertyItemData);
                    if (detail.realTimePrice == 0) { detail.realTimePrice = detail.skuList.First().price; }
                    if (detail.price == 0) { detail.price = detail.realTimePrice; }
                }

                // Each taste option becomes a "taste" property with zero price, so options never
                // change the row amount here.
                if (detail.propertyList.Count > 0)
                {
                    foreach (var property in detail.propertyList)
                    {
                        AttachPropertyItemData _attachPropertyItemData2 = new AttachPropertyItemData();
                        _attachPropertyItemData2.PropertyId = 0;
                        _attachPropertyItemData2.PropertyItemId = 0;
                        _attachPropertyItemData2.PropertyItemName = property.name;
                        _attachPropertyItemData2.PropertyCode = "taste";
                        _attachPropertyItemData2.Quantity = 1;
                        _attachPropertyItemData2.Price = 0;
                        itemData.AttachPropertyItemList.Add(_attachPropertyItemData2);
                    }
                }

                // A box property, with quantity boxNum and unit price boxPrice, is added only when
                // the row has boxes and the box setting is "1".
                if (detail.boxNum > 0 && m_candaoItemAttachBox == "1")
                {
                    AttachPropertyItemData _attachPropertyItemData3 = new AttachPropertyItemData();
                    _attachPropertyItemData3.PropertyId = 0;
                    _attachPropertyItemData3.PropertyItemId = 0;
                    _attachPropertyItemData3.PropertyItemName = "餐盒";
                    _attachPropertyItemData3.PropertyCode = "condiments";
                    _attachPropertyItemData3.Quantity = (decimal)detail.boxNum;
                    _attachPropertyItemData3.Price = (decimal)detail.boxPrice;
                    itemData.AttachPropertyItemList.Add(_attachPropertyItemData3);
                }
                itemData.ItemData = _itemData;
                if (detail.combos.Count > 0)
                {
                    // Combo children use the same binding list and become ChildItems of this row.
                    // Their amounts feed the child totals that bill-level sums add up.
                    List<SaleItemData> comps = ConvertToSaleItemData(detail.combos, takeawayItemDataList);
                    itemData.ChildItems = comps;
                }

                //对称店/总店
                if (itemData.ItemData != null && itemData.ItemData.PriceData != null)
                {
                    itemData.OriginalPrice = (decimal)detail.price;
                }
                else
                {
                    itemData.OriginalPrice = (decimal)detail.price;
                }
                //是否时价
                itemData.DiscountType = DiscountType.None;
                // Unit sale price, quantity and both totals are copied from the service row rather
                // than recalculated. For return rows, the totals are the products computed in the
                // refund conversion.
                itemData.SalePrice = (decimal)detail.realTimePrice;
                itemData.SaleQuantity = (decimal)detail.num;
                itemData.OriginalAmount = (decimal)detail.totalPrice;
                itemData.SaleAmount = (decimal)detail.realTimeTotalPrice;
                itemData.Memo = detail.Memo;
                //配送费/商家票抵菜品不打印厨打
                if (detail.extTag == "otheradd" && itemData.ItemData != null)
                {
                    // Rows built from order-level amounts are excluded from kitchen and label
                    // printing on the sale row. The item's own print options are changed too when
                    // LabelPrintOpened is not empty.
                    itemData.PrinterNo = "0";
                    itemData.LabelPrint = "0";
                    if (itemData.ItemData != null && itemData.ItemData.PrintOptionData != null)
                    {
                        if (!string.IsNullOrEmpty(itemData.ItemData.PrintOptionData.LabelPrintOpened))
                        {
                            itemData.ItemData.PrintOptionData.LabelPrintOpened = "0";
                            itemData.ItemData.PrintOptionData.PrinterNo = "0";
                        }
                    }
                }

                retList.Add(itemData);
            }
            return retList;
        }

        public List<PayItemData> ConvertToPayItemData(TakeawayOrder order)
        {
            List<PayItemData> _payItem = new List<PayItemData>();
            try
            {
                // The tenant's pay mode with the fixed code is read. When it cannot be read, an
                // in-memory mode is built with the same code, a default name and RMB currency, and
                // the error is logged.
                var getResult = SelectPayMode("CANDAO");
                PayModeData _payMode = getResult.Data;
                if (!string.IsNullOrEmpty(getResult.ErrMessage) || _payMode == null)
                {
                    GLog.Instance.WriteLog(string.Format("获取餐道支付方式出错:{0}", getResult.ErrMessage), GLogEnum.Error);
                    _payMode = new PayModeData();
                    _payMode.PayModeCode = "CANDAO";
                    _payMode.PayModeName = "餐道支付";
                    _payMode.CurrencyId = 1;
                    _payMode.CurrencyCode = "RMB";
                    _payMode.CurrencyName = "人民币";
                    _payMode.IsDisabled = "0";
                }
                if (order.paymentDetails != null && order.paymentDetails.Count > 1)//每个支付的金额根据商家实收按比例进行计算
                {
                    // With several payments, the total paid is the sum of their money. The
                    // discount is that total minus merchantPrice when merchantPrice is positive,
                    // and zero otherwise.
                    decimal orderTotalAmount = (decimal)order.paymentDetails.Sum(f => f.money);
                    decimal payDiscount = decimal.Zero;
                    if (order.merchantPrice > 0)
                    {
                        payDiscount = orderTotalAmount - (decimal)order.merchantPrice;
                    }
                    decimal discountamount = 0;
                    decimal payDiscountamount = 0;
                    decimal calculationamount = orderTotalAmount;
                    // A zero total is replaced by 1 only as the divisor, so the share calculation
                    // below cannot divide by zero.
                    if (calculationamount == 0)
                    {
                        calculationamount = 1;
                    }
                    // Every payment except the last takes the share discount × money ÷ total, and
                    // the last takes what remains, so the shares add up to the discount exactly.
                    // For example, payments 30 and 70 with merchantPrice 90 give a discount of 10.
                    // The lines then get PayAmount 27 and 63, while RealPayAmount stays 30 and 70.
                    for (int i = 0; i < order.paymentDetails.Count; i++)
                    {
                        TakeawayOrderPayDetail payDetail = order.paymentDetails[i];
                        //每个餐道支付转成一个支付方式
                        PayModeData _linePayMode = JsonConvert.DeserializeObject<PayModeData>(JsonConvert.SerializeObject(_payMode));
                        // Each line is named from the fixed prefix plus the payment type name. The
                        // conversion methods later replace that prefix with the source's display
                        // text.
                        _linePayMode.PayModeName = "餐道" + payDetail.typeName;
                        PayItemData _payItemData = new PayItemData();
                        _payItemData.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                        _payItemData.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
                        _payItemData.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
                        _payItemData.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                        _payItemData.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;
                        _payItemData.PayMode = _linePayMode;
                        if (i == order.paymentDetails.Count - 1)
                        {
                            //最后一个支付方式先减去前面扣除的金额，以对冲可能产生的精度误差
                            discountamount = (payDiscount - payDiscountamount);
                        }
                        else
                        {
                            discountamount = (payDiscount * (decimal)(payDetail.money) / calculationamount);
                            payDiscountamount += discountamount;
                        }
                        _payItemData.PayAmount = (decimal)payDetail.money - discountamount;
                        // The memo joins the payment's source and memo with no separator.
                        _payItemData.Memo = payDetail.FromType + payDetail.Memo;
                        //实际收
                        _payItemData.RealPayAmount = (decimal)payDetail.money;
                        _payItemData.PayAction = PayAction.Sale;
                        _payItemData.OrderNo = order.extOrderId;
                        _payItem.Add(_payItemData);
                    }
                }
                else//只有一个支付只按商家实收金额记录一个支付项
                {
                    PayItemData _payItemData = new PayItemData();
                    _payItemData.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                    _payItemData.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
                    _payItemData.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
                    _payItemData.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                    _payItemData.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;
                    //实际收
                    _payItemData.RealPayAmount = (decimal)order.price;
                    if (order.paymentDetails != null && order.paymentDetails.Count == 1)
                    {
                        //获取单个支付方式
                        _payMode.PayModeName = "餐道" + order.paymentDetails[0].typeName;
                        _payItemData.RealPayAmount = (decimal)order.paymentDetails[0].money;
                    }
                    _payItemData.PayMode = _payMode;
                    // PayAmount is the merchant's received amount when it is positive, and the
                    // order price otherwise. For example, price 50 with merchantPrice 42 and no
                    // payment details gives PayAmount 42 and RealPayAmount 50.
                    if (order.merchantPrice > 0)
                        _payItemData.PayAmount = (decimal)order.merchantPrice;
                    else _payItemData.PayAmount = (decimal)order.price;
                    _payItemData.PayAction = PayAction.Sale;
                    _payItemData.OrderNo = order.extOrderId;
                    _payItem.Add(_payItemData);
                }
            }
            catch (Exception e)
            {
                // An exception logs the error and returns the lines collected so far, which may be
                // none.
                GLog.Instance.WriteLog(string.Format("获取餐道支付出错:{0}", e.Message), GLogEnum.Error);
            }
            return _payItem;
        }

        public List<int> ConvertToTakeawayOrderStatus(TakeawayMenuType _status)
        {
            // Each tab maps to a fixed list of numeric order-status codes. The Delivery, Received
            // and Take tabs share one list, the Refund tab and any unlisted tab send an empty
            // list, and Complete extends End's single code with one more.
            List<int> _listStatus = new List<int>();
            switch (_status)
            {
                case TakeawayMenuType.New:
                    _listStatus.Add(7);
                    break;
                case TakeawayMenuType.Delivery:
                case TakeawayMenuType.Received:
                case TakeawayMenuType.Take:
                    _listStatus.Add(10);
                    _listStatus.Add(12);
                    _listStatus.Add(21);
                    _listStatus.Add(14);
                    break;
                case TakeawayMenuType.End:
                    _listStatus.Add(-1);//取消的走退单
                    break;
                case TakeawayMenuType.Complete:
                    _listStatus.Add(-1);
                    _listStatus.Add(100);
                    break;
                case TakeawayMenuType.Refund:
                    break;
            }
            return _listStatus;
        }

        public List<int> ConvertToTakeawayOrderRefundStatus(TakeawayMenuType _status)
        {
            // Refund-status codes per tab. The Complete and End tabs share one six-code list,
            // Refund sends only REFUNDING, and New and unlisted tabs send an empty list.
            List<int> List = new List<int>();
            switch (_status)
            {
                case TakeawayMenuType.Delivery:
                case TakeawayMenuType.Received:
                case TakeawayMenuType.Take:
                    List.Add(0);
                    List.Add(2);
                    break;
                case TakeawayMenuType.Complete://已完成和已取消为餐道美团的退菜，退款为餐道美团的退菜
                case TakeawayMenuType.End:
                    List.Add((int)TakeawayOrderRefundStatus.REFUND_AGREE);
                    List.Add(6);
                    List.Add((int)TakeawayOrderRefundStatus.REFUND_REJECT);
                    List.Add(5);
                    List.Add(10);
                    List.Add(7);
                    break;
                case TakeawayMenuType.Refund:
                    List.Add((int)TakeawayOrderRefundStatus.REFUNDING);
                    break;
                case TakeawayMenuType.New:
                    break;
            }
            return List;
        }

        public List<int> ConvertToTakeawayOrderDeliverType(OrderDeliverType orderDeliverType)
        {
            // The Takeout filter sends only the Delivery order type. Every other filter sends the
            // same fixed six-code list.
            List<int> List = new List<int>();
            if (orderDeliverType == OrderDeliverType.Takeout)
            {
                List.Add((int)TakeawayOrderType.Delivery);
            }
            else
            {
                List.Add(0);
                List.Add(5);
                List.Add(6);
                List.Add(4);
                List.Add(3);
                List.Add(1);
            }
            return List;
        }

        /// <summary>
        /// 将订单转为退单
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <returns></returns>
        private SQLResult<SaleOrderData> ConvertToReturnData(SaleOrderData _saleOrderData)
        {
            SQLResult<SaleOrderData> _sqlResult = new SQLResult<SaleOrderData>();
            try
            {
                // The return bill starts from SaleOrderTool.CopySaleOrderData of the given bill,
                // then takes the "_1" suffix, a SourceBillNo pointing at the original number, and
                // the ReturnSale type.
                _sqlResult.Data = SaleOrderTool.CopySaleOrderData(_saleOrderData);
                _sqlResult.Data.OrderNo = _sqlResult.Data.OrderNo + "_1";
                _sqlResult.Data.SourceBillNo = _saleOrderData.OrderNo;
                _sqlResult.Data.SaleType = OrderType.ReturnSale;
                // When the bill already holds Add rows, only those rows are kept, the bill amount
                // is summed from them, and only the first payment line is kept with PayAmount set
                // to that sum.
                List<SaleItemData> _items = _sqlResult.Data.ItemList.FindAll(f => f.ActionType == SeleItemActionType.Add);
                if (_items != null && _items.Count > 0)
                {
                    _sqlResult.Data.ItemList = _items;
                    _sqlResult.Data.SaleAmount = decimal.Zero;
                    foreach (var item in _items)
                    {
                        _sqlResult.Data.SaleAmount += (item.SaleRealAmount + item.AttachAmount + item.ChildAttachAmount + item.ChildddPriceAmount);
                    }
                    //退单金额都是负值
                    if (_sqlResult.Data.PayList != null && _sqlResult.Data.PayList.Count > 0)
                    {
                        PayItemData _payItemData = _sqlResult.Data.PayList[0];
                        _payItemData.PayAmount = _sqlResult.Data.SaleAmount;

                        _sqlResult.Data.PayList = new List<PayItemData>();
                        _sqlResult.Data.PayList.Add(_payItemData);
                    }
                }
                else
                {
                    // With no Add rows, every row is re-marked Add and every payment amount is
                    // negated. For example, payments 20 and 30 become -20 and -30, while
                    // SaleAmount keeps the copied value.
                    foreach (var item in _sqlResult.Data.ItemList)
                    {
                        item.ActionType = SeleItemActionType.Add;
                    }
                    foreach (var item in _sqlResult.Data.PayList)
                    {
                        item.PayAmount *= -1;
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, such as a null item or payment list, ends with Data possibly partly
                // filled and the error text in ErrMessage.
                _sqlResult.ErrMessage = string.Format("将订单转为退单失败，原因:{0}", e.Message);
            }
            return _sqlResult;
        }

        /// <summary>
        /// 查询支付方式
        /// </summary>
        private SQLResult<PayModeData> SelectPayMode(string _code)
        {
            // The pay mode is looked up by the operator's tenant and the given code. The proxy's
            // result, error included, is returned as is.
            PayModeQuery _payModeQuery = new PayModeQuery();
            _payModeQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            _payModeQuery.PayModeCode = _code;
            PayModeProxy _payModeServ = new PayModeProxy();
            return _payModeServ.SelectById(_payModeQuery);
        }

        #endregion 处理美团单据
    }
}
