using EasyConfig;
using Microsoft.AjaxJsonEx;
using Microsoft.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.Extend;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.ReturnItemLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.PrintTakeout;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.Candao;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.Candao.ApiRequest.MeiTuan;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.Candao.ApiResponse;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.Candao.ApiResponse.MeiTuan;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao.MeiTuan;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.DataExchange;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PrintModel;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.ReturnItemLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway.Wwm;
using Evmetor.Client.WinApps.POS.SmartLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway
{
    public class TakeawayCandaoProxy
    {
        //定义变量
        readonly List<JObject> meituanOrders = new List<JObject>();
        readonly myhttpHelper m_myhttpHelper = new myhttpHelper();
        SaleOrderProxy m_saleOrderProxy = new SaleOrderProxy();
        private static readonly string _updateEleMessageTime = string.Empty;

        CandaoProxy m_candaoProxy = new CandaoProxy();
        /// <summary>
        /// These settings are read once per instance. Missing configuration falls back to the
        /// defaults shown.
        /// </summary>
        string m_thirdSn = EasyConfigCy.Instance?.Config?.environmentConfig?.ThirdSn ?? "1";//外卖单号优先使用thirdSn
        string m_candaoReceiptPrintOther = EasyConfigCy.Instance?.Config?.environmentConfig?.CandaoReceiptPrintOther ?? "1";//单据为false同步不打印配送费和餐具费、备注费、打包费
        string m_candaoReceiptPrintDiscounts = EasyConfigCy.Instance?.Config?.environmentConfig?.CandaoReceiptPrintDiscounts ?? "1";//单据为false同步不打印优惠活动
        string m_candaoItemAttachBox = EasyConfigCy.Instance?.Config?.environmentConfig?.CandaoItemAttachBox ?? "0";//单据同步将菜品包装打包为 "餐盒", 加上单个菜品包装费
        string m_candaoMerchantBearPrice = EasyConfigCy.Instance?.Config?.environmentConfig?.CandaoMerchantBearPrice ?? "0";//支付选择商家承担明细信息进行支付时，填 1，其他情况填 0
        //餐道系统token
        static JObject m_takeawayapitoken = new JObject();

        public TakeawayCandaoProxy() { }

        #region 本地请求
        /// <summary>
        /// 获取单据列表(Local)
        /// </summary>
        /// <param name="_saleOrderQuery"></param>
        /// <param name="_status">查询类型</param>
        /// <param name="_page"></param>
        /// <returns></returns>
        public PaginationResult<List<TakeawayOrder>> GetOrderListLocal(SaleOrderQuery _saleOrderQuery, TakeawayMenuType _status, PagerViewModel _page, OrderDeliverType orderDeliverType = OrderDeliverType.Global)
        {
            PaginationResult<List<TakeawayOrder>> result = new PaginationResult<List<TakeawayOrder>>();
            try
            {
                List<int> statusList = ConvertToTakeawayOrderStatus(_status);
                List<int> refundstatus = ConvertToTakeawayOrderRefundStatus(_status);
                List<int> takeawayorderDeliverType = ConvertToTakeawayOrderDeliverType(orderDeliverType);

                TakeawayOrderQuery query = new TakeawayOrderQuery();
                query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                query.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                query.FromDate = _saleOrderQuery.FromDate;
                query.ToDate = _saleOrderQuery.ToDate;
                query.Status = statusList;
                query.Refundstatus = refundstatus;
                if (orderDeliverType == OrderDeliverType.SelfDelivery || _status == TakeawayMenuType.Delivered)
                {
                    query.OrderTypes = takeawayorderDeliverType;
                }
                query.Filter = _saleOrderQuery.SearchText;
                result = m_candaoProxy.SelectPage(query, _page.CurrentPage, _page.PageSize, true);
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("获取餐道美团单据列表(Local)异常,原因：{0}", ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 获取单据列表(Local)
        /// </summary>
        public SQLResult<GetOrderListClientResponse> GetTakeOutOrderList(SaleOrderQuery _saleOrderQuery, TakeawayMenuType _status, PagerViewModel _page, OrderDeliverType orderDeliverType = OrderDeliverType.Global)
        {
            // There is a fixed 100 ms pause before every list request.
            Thread.Sleep(100);
            SQLResult<GetOrderListClientResponse> result = new SQLResult<GetOrderListClientResponse>();
            try
            {
                List<int> statusList = ConvertToTakeawayOrderStatus(_status);
                List<int> refundstatus = ConvertToTakeawayOrderRefundStatus(_status, false);
                List<int> takeawayorderDeliverType = ConvertToTakeawayOrderDeliverType(orderDeliverType);
                JObject p = new JObject();
                p["branchId"] = SysEnvironment.LoginData.OperatorData.BranchId;
                // The server page number is 1-based, while the Ele sub-request gets the 0-based
                // page.
                p["page"] = _page.CurrentPage + 1;
                p["PageSize"] = _page.PageSize;
                p["status"] = JsonConvert.DeserializeObject<JToken>(JsonConvert.SerializeObject(statusList));
                p["refundstatus"] = JsonConvert.DeserializeObject<JToken>(JsonConvert.SerializeObject(refundstatus));
                if (orderDeliverType == OrderDeliverType.SelfDelivery || _status == TakeawayMenuType.Delivered)
                {
                    p["orderTypes"] = JsonConvert.DeserializeObject<JToken>(JsonConvert.SerializeObject(takeawayorderDeliverType));
                }
                p["Filter"] = _saleOrderQuery.SearchText;
                p["orderNo"] = _saleOrderQuery.OrderNo;
                p["beginTime"] = _saleOrderQuery.FromDate;
                p["endTime"] = _saleOrderQuery.ToDate;
                // Ele orders are asked for in the same call, but only when an Ele shop id is set.
                if (EleHelper.PoiId != null)
                {
                    p["elmRequest"] = JObject.FromObject(new
                    {
                        customerId = "",
                        poiId = EleHelper.PoiId.Value,
                        page = _page.CurrentPage,
                        pageSize = _page.PageSize,
                        status = new TakeawayELMProxy().ConvertToMeituanOrderStatus(_status),
                        Filter = string.IsNullOrWhiteSpace(_saleOrderQuery.SearchText) ? _saleOrderQuery.OrderNo : _saleOrderQuery.SearchText
                    });
                }
                BaseCandaoApiResponse<GetOrderListClientResponse> response = m_myhttpHelper.Post<BaseCandaoApiResponse<GetOrderListClientResponse>>(SysConfig.API_CLIENTTAKEAWAY_ORDER, p);

                // Data is kept even when status is not 1, so callers may get data together with an
                // error.
                result.Data = response.data;
                if (response.status != 1)
                {
                    result.ErrMessage = response.msg;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("获取餐道美团单据列表异常,原因：{0}", ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 获取单据信息
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public SQLResult<TakeawayOrder> GetOrder(string orderId)
        {
            SQLResult<TakeawayOrder> result = new SQLResult<TakeawayOrder>();

            try
            {
                SQLResult<CandaoOrder> response = m_candaoProxy.GetOrderDetail(new GetOrderDetailRequest()
                {
                    orderId = orderId
                });
                if (!string.IsNullOrWhiteSpace(response.ErrMessage))
                {
                    result.ErrMessage = response.ErrMessage;
                    return result;
                }

                TakeawayOrder order = m_candaoProxy.ConvertToTakeawayOrder(response.Data);

                result.Data = order;
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("获取餐道美团单据信息，失败,原因：{0}", ex.Message), GLogEnum.ERROR);
                result.ErrMessage = string.Format("获取餐道美团单据信息，失败,原因：{0}", ex.Message);
            }
            return result;
        }

        public SQLResult<CandaoMemberResultFavInfo> GetMemberBalanceOffline(string voucherCode, string couponCode)
        {
            SQLResult<CandaoMemberResultFavInfo> result = new SQLResult<CandaoMemberResultFavInfo>();
            try
            {
                var jsonData = new JObject();
                jsonData["storeId"] = $"{SysEnvironment.LoginData.OperatorData.TenantId}_{SysEnvironment.LoginData.OperatorData.BranchId}";
                jsonData["TenantId"] = SysEnvironment.LoginData.OperatorData.TenantId;
                jsonData["BranchId"] = SysEnvironment.LoginData.OperatorData.BranchId;
                jsonData["fromType"] = "h5";
                jsonData["orderType"] = "2";
                jsonData["voucherCode"] = voucherCode; //"会员券码，非必填
                jsonData["couponCode"] = couponCode;//团购券码，非必填
                jsonData["Channel"] = "mtc";
                GLog.Instance.WriteLog("线下查询会员资产接口请求，" + JsonConvert.SerializeObject(jsonData));
                BaseCandaoApiResponse<CandaoMemberResultFavInfo> response =
                    m_myhttpHelper.Post<BaseCandaoApiResponse<CandaoMemberResultFavInfo>>(
                        SysConfig.API_CLIENTCANDAOMEITUAN_BALANCEOFFLINE, jsonData);

                GLog.Instance.WriteLog("线下查询会员资产接口返回，" + JsonConvert.SerializeObject(response));
                // An empty payload is reported as an error before the status is checked.
                if (response.data == null)
                {
                    result.ErrMessage = "券码查询数据为空";
                    return result;
                }

                result.Data = response.data;
                result.Data.Channel = response.Channel;
                if (response.status != 1)
                {
                    result.ErrMessage = response.msg;
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("线下查询会员资产接口异常，" + ex.ToString());
                result.ErrMessage = string.Format("获取线下查询会员资产,原因：{0}", ex.Message);
            }
            return result;
        }

        public SQLResult<CandaoVerification> MeituanTicketVerification(CandaoVerificationRequest verificationRequest)
        {
            SQLResult<CandaoVerification> result = new SQLResult<CandaoVerification>();
            try
            {
                var jsonData = new JObject();
                jsonData["storeId"] = $"{SysEnvironment.LoginData.OperatorData.TenantId}_{SysEnvironment.LoginData.OperatorData.BranchId}";
                jsonData["fromType"] = "h5";
                jsonData["orderType"] = "2";
                jsonData["optType"] = verificationRequest.optType;
                jsonData["orderId"] = verificationRequest.orderId;
                // The preferential list is sent as a JSON string, not as a nested object.
                jsonData["preferentialstr"] = JsonConvert.SerializeObject(verificationRequest.preferential);
                GLog.Instance.WriteLog("餐道_线下核销会员资产请求，" + JsonConvert.SerializeObject(jsonData));

                BaseCandaoApiResponse<CandaoVerification> response =
                    m_myhttpHelper.Post<BaseCandaoApiResponse<CandaoVerification>>(
                        SysConfig.API_CLIENTCANDAOMEITUAN_MEITUANTICKETVERIFICATION, jsonData);
                result.Data = response.data;
                GLog.Instance.WriteLog("餐道_线下核销会员资产返回，" + JsonConvert.SerializeObject(response));
                if (response.status != 1)
                {
                    result.ErrMessage = response.msg;
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("餐道_线下核销会员资产异常，" + ex.ToString());
                result.ErrMessage = string.Format("获取线下核销会员资产,原因：{0}", ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 餐道美团更新订单状态
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SQLResult<bool> UpdateOrderStatusLocal(ClientUpdateOrderStatusRequest request)
        {
            SQLResult<bool> result = new SQLResult<bool>();

            try
            {
                // When no sub store is given, it defaults to "TenantId_BranchId", the same store
                // key used by the other requests.
                if (string.IsNullOrEmpty(request.subStoreId))
                {
                    request.subStoreId = string.Format("{0}_{1}", SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId);
                }
                UpdateOrderStatusRequest updateOrderStatusRequest = new UpdateOrderStatusRequest
                {
                    brandId = request.brandId,
                    cancelNote = request.cancelNote,
                    cancelReason = (TakeawayCandaoCancelReason)request.cancelReason,
                    cancelReasonName = request.cancelReasonName,
                    extOrderId = request.extOrderId,
                    extOrderNo = request.extOrderNo,
                    orderId = request.orderId,
                    orderNo = request.orderNo,
                    pickUpTime = request.pickUpTime,
                    sn = request.sn,
                    status = (TakeawayCandaoOrderStatus)request.status,
                    storeId = request.storeId,
                    subStoreId = request.subStoreId,
                    takeNo = request.takeNo,
                    thirdSn = request.thirdSn,
                    updateTime = request.updateTime
                };
                // A failure from the platform is passed on in ErrMessage, but Data is still set to
                // true, so callers must check ErrMessage.
                SQLResult<bool> updateResponse = m_candaoProxy.UpdateOrderStatus(updateOrderStatusRequest);
                if (!string.IsNullOrWhiteSpace(updateResponse.ErrMessage))
                {
                    result.ErrMessage = updateResponse.ErrMessage;
                }

                result.Data = true;
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("餐道美团更新订单状态异常,原因：{0}", ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 餐道美团更新订单状态
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SQLResult<bool> UpdateRefundStatusLocal(ClientUpdateRefundStatusRequest request)
        {
            SQLResult<bool> result = new SQLResult<bool>();

            try
            {
                if (string.IsNullOrEmpty(request.subStoreId))
                {
                    request.subStoreId = string.Format("{0}_{1}", SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId);
                }
                UpdateRefundStatusRequest updateRefundStatusRequest = new UpdateRefundStatusRequest()
                {
                    agreeReason = request.agreeReason,
                    brandId = request.brandId,
                    subStoreId = request.subStoreId,
                    storeId = request.storeId,
                    consigneePhone = request.consigneePhone,
                    extOrderId = request.extOrderId,
                    extOrderNo = request.extOrderNo,
                    fromType = request.fromType,
                    orderId = request.orderId,
                    orderNo = request.orderNo,
                    orderRefundProducts = ReConvertToOrderRefundProducts(request.orderRefundProducts),
                    refundId = request.refundId,
                    refundPrice = request.refundPrice,
                    refundReason = request.refundReason,
                    refundType = request.refundType,
                    refuseReason = request.refuseReason,
                    status = request.status,
                };
                SQLResult<bool> updateResponse = m_candaoProxy.UpdateRefundStatus(updateRefundStatusRequest);
                if (!string.IsNullOrWhiteSpace(updateResponse.ErrMessage))
                {
                    result.ErrMessage = updateResponse.ErrMessage;
                }

                result.Data = true;
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("餐道美团更新订单退款状态异常,原因：{0}", ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 餐道美团更新订单状态
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SQLResult<bool> UpdateDeliveryStatusLocal(ClientUpdateDeliveryStatusRequest request)
        {
            SQLResult<bool> result = new SQLResult<bool>();

            try
            {
                if (string.IsNullOrEmpty(request.subStoreId))
                {
                    request.subStoreId = string.Format("{0}_{1}", SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId);
                }
                UpdateDeliveryStatusRequest updateDeliveryStatusRequest = new UpdateDeliveryStatusRequest()
                {
                    brandId = request.brandId,
                    deliveryOrderNo = request.deliveryOrderNo,
                    deliverySysName = request.deliverySysName,
                    deliverySysType = request.deliverySysType,
                    driverStatus = (TakeawayCandaoDriverStatus)request.driverStatus,
                    extOrderId = request.extOrderId,
                    extOrderNo = request.extOrderNo,
                    fromType = request.fromType,
                    orderId = request.orderId,
                    orderNo = request.orderNo,
                    remark = request.remark,
                    riderName = request.riderName,
                    riderPhone = request.riderPhone,
                    sn = request.sn,
                    storeId = request.storeId,
                    subStoreId = request.subStoreId,
                    thirdSn = request.thirdSn,
                };
                SQLResult<bool> updateResponse = m_candaoProxy.UpdateDeliveryStatus(updateDeliveryStatusRequest);
                if (!string.IsNullOrWhiteSpace(updateResponse.ErrMessage))
                {
                    result.ErrMessage = updateResponse.ErrMessage;
                }

                result.Data = true;
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("餐道美团更新订单配送状态异常,原因：{0}", ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 接单
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        public SQLResult<bool> ConfirmOrder(SaleOrderData _order)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            string tmp_orderId = _order?.OrderId;
            if (_order == null)
            {
                result.ErrMessage = "请选择配送订单！";
                return result;
            }
            if (string.IsNullOrEmpty(tmp_orderId))
            {
                result.ErrMessage = "订单号不能为空！";
                return result;
            }

            try
            {
                GLog.Instance.WriteLog(string.Format("确认餐道美团单据:{0}", tmp_orderId));

                ClientUpdateOrderStatusRequest request = new ClientUpdateOrderStatusRequest();
                request.orderId = tmp_orderId;
                request.status = TakeawayOrderStatus.Confirm;

                // The order is saved locally only after the platform accepts the status change. A
                // save error is appended, and the status stays changed.
                result = UpdateOrderStatusLocal(request);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    return result;
                }

                SQLResult<string> saveResult = SaveToLocal(_order, UploadState.None, false);
                if (!string.IsNullOrEmpty(saveResult.ErrMessage))
                {
                    result.ErrMessage += string.Format("订单[{0}]保存数据到本地出错:{1}", _order.OrderNo, saveResult.ErrMessage);
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("确认餐道美团单据[{0}]失败,原因：{1}", tmp_orderId, ex.Message);
                GLog.Instance.WriteLog(result.ErrMessage, GLogEnum.ERROR);
            }
            return result;
        }

        /// <summary>
        /// 拒单
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        public SQLResult<bool> CancelOrder(SaleOrderData _order, string reason)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            string tmp_orderId = _order.OrderId;
            string tmp_orderNo = _order.OrderNo;
            JObject tmp_takeoutOrder = new JObject();
            try
            {
                ClientUpdateOrderStatusRequest request = new ClientUpdateOrderStatusRequest();
                request.orderId = tmp_orderId;
                request.status = TakeawayOrderStatus.Cancel;
                request.cancelReason = TakeawayCancelReason.BusyRefuse;
                request.cancelReasonName = "餐厅繁忙";
                request.cancelNote = reason;

                result = UpdateOrderStatusLocal(request);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    // When cancelling fails on the platform side, the message asks the staff to
                    // have the customer cancel.
                    if (result.ErrMessage.Contains("取消订单失败"))
                    {
                        result.ErrMessage += "\n请联系用户取消订单！";
                    }
                    return result;
                }

                // Refusing a still-unconfirmed order is only reported through ErrMessage as a
                // success text, with nothing saved. Refusing an accepted order saves it as
                // cancelled along with a full return record.
                if (_order.State != OrderState.UnConfirm)
                {
                    _order.State = OrderState.Cancel;
                    SQLResult<string> saveResult = SaveToLocal(_order, UploadState.None, false);
                    if (!string.IsNullOrEmpty(saveResult.ErrMessage))
                    {
                        result.ErrMessage += string.Format("订单[{0}]保存数据到本地出错:{1}", _order.OrderNo, saveResult.ErrMessage);
                    }
                    SQLResult<SaleOrderData> returnOrderResult = ConvertToReturnData(_order);
                    if (string.IsNullOrEmpty(returnOrderResult.ErrMessage))
                    {
                        if (returnOrderResult.Data != null)
                        {
                            SQLResult<string> saveReturnOrderResult = SaveToLocal(returnOrderResult.Data, UploadState.None, false);
                            if (!string.IsNullOrEmpty(saveReturnOrderResult.ErrMessage))
                            {
                                result.ErrMessage += string.Format("订单[{0}]保存退项数据到本地出错:{1}", _order.OrderNo, saveReturnOrderResult.ErrMessage);
                            }
                        }
                        else
                        {
                            result.ErrMessage = string.Format("订单[{0}]转成退项订单时返回空订单", tmp_orderNo);
                        }
                    }
                    else
                    {
                        result.ErrMessage = string.Format("订单[{0}]转成退项订单时出错，原因:{1}", tmp_orderNo, returnOrderResult.ErrMessage);
                    }
                }
                else
                {
                    result.ErrMessage = string.Format("订单[{0}]拒单成功", tmp_orderNo);
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("取消餐道美团单据[{0}]失败,原因：{1}", tmp_orderNo, ex.Message);
                GLog.Instance.WriteLog(result.ErrMessage, GLogEnum.ERROR);
            }
            return result;
        }

        /// <summary>
        /// 同意退款
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        public SQLResult<string> ArgeeRefund(SaleOrderData _order, string reason)
        {
            //是否已经退单 用户和的扫码点餐退单（计算整单价格时为0）
            SQLResult<string> result = new SQLResult<string>();
            SaleOrderData returnOrder = null;
            if (string.IsNullOrEmpty(reason))
            {
                reason = "同意退款";
            }

            string tmp_orderId = _order.OrderId;
            SQLResult<bool> updateResult;
            try
            {
                ClientUpdateRefundStatusRequest request = new ClientUpdateRefundStatusRequest();
                request.orderId = tmp_orderId;
                request.agreeReason = reason;
                request.status = TakeawayOrderRefundStatus.Refunded;
                updateResult = UpdateRefundStatusLocal(request);
                if (!string.IsNullOrEmpty(updateResult.ErrMessage))
                {
                    result.ErrMessage = updateResult.ErrMessage;
                }
                // Clearing this date is assumed to force the next poll to fetch again.
                EleHelper.UpdateOrderDate = string.Empty;
                if (string.IsNullOrEmpty(updateResult.ErrMessage)) // 退款成功
                {
                    SQLResult<TakeawayOrder> takeoutOrderResponse = GetOrder(tmp_orderId);
                    if (string.IsNullOrEmpty(takeoutOrderResponse.ErrMessage) && takeoutOrderResponse.Data != null)
                    {
                        // The return record is built first from the platform's refunded products.
                        // If it has no rows, a return is derived from the local order.
                        returnOrder = ConvertToSaleOrderData_Refund(takeoutOrderResponse.Data);
                    }
                    if (returnOrder == null || returnOrder.ItemList == null || returnOrder.ItemList.Count < 1)
                    {
                        SQLResult<SaleOrderData> returnOrderResult = ConvertToReturnData(_order);
                        if (string.IsNullOrEmpty(returnOrderResult.ErrMessage) && returnOrderResult.Data != null)
                        {
                            returnOrder = returnOrderResult.Data;
                        }
                        else
                        {
                            result.ErrMessage = returnOrderResult.ErrMessage;
                        }
                    }
                    if (returnOrder != null)
                    {
                        // Both records are saved only when the return number is new, so a repeated
                        // agree does not create duplicates. The kitchen refund ticket is printed
                        // every time.
                        if (m_saleOrderProxy.Exist(returnOrder.OrderNo).Data == false) //退单是否在本地存储过
                        {
                            _order.State = OrderState.Cancel;
                            SQLResult<string> saveResult = SaveToLocal(_order, UploadState.None, false);
                            if (!string.IsNullOrEmpty(saveResult.ErrMessage))
                            {
                                result.ErrMessage += string.Format("订单[{0}]保存数据到本地出错:{1}", _order.OrderNo, saveResult.ErrMessage);
                            }

                            SQLResult<string> saveReturnResult = SaveToLocal(returnOrder, UploadState.None, false);
                            if (!string.IsNullOrEmpty(saveReturnResult.ErrMessage))
                            {
                                result.ErrMessage += string.Format("订单[{0}]保存退项数据到本地出错:{1}", _order.OrderNo, saveReturnResult.ErrMessage);
                            }
                        }
                        PrinterKit(returnOrder, true);
                    }
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("同意退款异常,单号:{0},原因：{1}", tmp_orderId, ex.Message);
                GLog.Instance.WriteLog(result.ErrMessage, GLogEnum.ERROR);
            }
            return result;
        }

        /// <summary>
        /// 拒绝退款
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        public SQLResult<string> RejectRefund(SaleOrderData _order, string reason)
        {
            SQLResult<string> result = new SQLResult<string>();
            if (string.IsNullOrEmpty(reason))
            {
                reason = "拒绝退款";
            }
            string tmp_orderId = _order.OrderId;
            try
            {
                EleHelper.RefundTip = false;
                ClientUpdateRefundStatusRequest request = new ClientUpdateRefundStatusRequest();
                request.orderId = tmp_orderId;
                request.refuseReason = reason;
                request.status = TakeawayOrderRefundStatus.Cancel;
                SQLResult<bool> updateResult = UpdateRefundStatusLocal(request);
                if (!string.IsNullOrEmpty(updateResult.ErrMessage))
                {
                    result.ErrMessage = updateResult.ErrMessage;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("拒绝退款异常,单号:{0},原因：{1}", tmp_orderId, ex.Message);
                GLog.Instance.WriteLog(result.ErrMessage, GLogEnum.ERROR);
            }
            return result;
        }

        /// <summary>
        /// 接单立即备餐
        /// </summary>
        /// <returns></returns>
        public SQLResult<bool> DeliveringOrder(string _orderId)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            try
            {
                ClientUpdateOrderStatusRequest request = new ClientUpdateOrderStatusRequest();
                request.orderId = _orderId;
                request.status = TakeawayOrderStatus.Delivering;
                result = UpdateOrderStatusLocal(request);
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("餐道美团单据立即备餐异常,单号:{0},原因：{1}", _orderId, ex.Message);
                GLog.Instance.WriteLog(result.ErrMessage, GLogEnum.ERROR);
            }
            return result;
        }

        /// <summary>
        /// 接单无需配送-已送达
        /// </summary>
        /// <returns></returns>
        public SQLResult<bool> DeliveredOrder(string _orderId)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            try
            {
                ClientUpdateOrderStatusRequest request = new ClientUpdateOrderStatusRequest();
                request.orderId = _orderId;
                request.status = TakeawayOrderStatus.Delivered;
                result = UpdateOrderStatusLocal(request);
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("餐道美团单据备餐完成异常,单号:{0},原因：{1}", _orderId, ex.Message);
                GLog.Instance.WriteLog(result.ErrMessage, GLogEnum.ERROR);
            }
            return result;
        }

        /// <summary>
        /// 配送完成
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        public SQLResult<bool> FinishOrder(SaleOrderData _order)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            string tmp_orderId = _order?.OrderId;
            if (_order == null)
            {
                result.ErrMessage = "请选择配送订单！";
                return result;
            }
            if (string.IsNullOrEmpty(tmp_orderId))
            {
                result.ErrMessage = "订单号不能为空！";
                return result;
            }

            try
            {
                GLog.Instance.WriteLog(string.Format("确认餐道美团单据:{0}", tmp_orderId));

                ClientUpdateOrderStatusRequest request = new ClientUpdateOrderStatusRequest();
                request.orderId = tmp_orderId;
                request.status = TakeawayOrderStatus.Finished;

                result = UpdateOrderStatusLocal(request);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    return result;
                }

                SQLResult<string> saveResult = SaveToLocal(_order, UploadState.None, false);
                if (!string.IsNullOrEmpty(saveResult.ErrMessage))
                {
                    result.ErrMessage += string.Format("订单[{0}]保存数据到本地出错:{1}", _order.OrderNo, saveResult.ErrMessage);
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("确认餐道美团单据[{0}]失败,原因：{1}", tmp_orderId, ex.Message);
                GLog.Instance.WriteLog(result.ErrMessage, GLogEnum.ERROR);
            }
            return result;
        }

        /// <summary>
        /// 获取门店信息
        /// </summary>
        /// <returns></returns>
        public SQLResult<TakeawayStoreInfo> GetPoiInfo()
        {
            SQLResult<TakeawayStoreInfo> result = new SQLResult<TakeawayStoreInfo>();
            try
            {
                JObject p = new JObject();
                p["branchId"] = SysEnvironment.LoginData.OperatorData.BranchId;
                p["subStoreId"] = $"{SysEnvironment.LoginData.OperatorData.TenantId}_{SysEnvironment.LoginData.OperatorData.BranchId}";
                BaseCandaoApiResponse<TakeawayStoreInfo> response = m_myhttpHelper.Post
                    <BaseCandaoApiResponse<TakeawayStoreInfo>>
                        (SysConfig.API_CLIENTCANDAOMEITUAN_ORDERS, p);

                result.Data = response.data;
                if (response.status != 1)
                {
                    result.ErrMessage = response.msg;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("获取餐道美团门店异常,原因：{0}", ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 开启门店
        /// </summary>
        public SQLResult<JObject> OpenPoi()
        {
            SQLResult<JObject> response = new SQLResult<JObject>();
            JObject p = new JObject();
            p["poiId"] = EleHelper.PoiId;
            string branchCode = SysEnvironment.LoginData.OperatorData.BranchCode;

            // The request built here is never sent, so an empty result comes back.
            return response;
        }

        /// <summary>
        /// 关闭门店
        /// </summary>
        public SQLResult<JObject> ClosePoi()
        {
            SQLResult<JObject> response = new SQLResult<JObject>();
            JObject p = new JObject();
            p["poiId"] = EleHelper.PoiId;
            string branchCode = SysEnvironment.LoginData.OperatorData.BranchCode;

            return response;
        }

        /// <summary>
        /// 设置开门时间
        /// </summary>
        public SQLResult<JObject> UpdateOpenTime(string _openTime)
        {
            SQLResult<JObject> response = new SQLResult<JObject>();
            JObject p = new JObject();
            p["poiId"] = EleHelper.PoiId;
            p["openTime"] = _openTime;
            string branchCode = SysEnvironment.LoginData.OperatorData.BranchCode;

            return response;
        }

        /// <summary>
        /// 配置平台自动确认订单策略
        /// </summary>
        /// <param name="_isAuto"></param>
        /// <returns></returns>
        public SQLResult<JObject> PoiUpdateAtuoConfirm(bool _isAuto)
        {
            SQLResult<JObject> response = new SQLResult<JObject>();
            return response;
        }
        #endregion

        #region 单据操作
        /// <summary>
        /// 打印单据
        /// </summary>
        /// <param name="_order"></param>
        public void PrintOrder(SaleOrderData _order, bool ib_printBill = false, TakeawayOrder _takeawayOrder = null)
        {
            if (_takeawayOrder == null)
            {
                // Without a takeaway record, this falls back to the Ele bill template. Kitchen
                // tickets and labels are printed only when ib_printBill is false.
                _takeawayOrder = SelectBySaleOrder(_order);
            }
            if (_takeawayOrder != null)
            {
                new TakeoutPrintTemplate().SaleReceipt(_takeawayOrder);
            }
            else
            {
                new Setting.PrintTicket.PrintModel.PrintTemplate().PrinteEleBill(_order);
            }

            if (!ib_printBill)
            {
                PrinterKit(_order);
                PrinterLabel(_order);
            }
        }

        public void PrintReturnOrder(SaleOrderData order)
        {
            Task.Factory.StartNew(() =>
            {
                PrinterKit(order, true);
            }).ContinueWith((task) =>
            {
                if (task.Exception != null)
                {
                    string mw_orderMessage = string.Format("餐道美团订单退项厨单打印失败，原因：{0}", task.Exception.Message);
                    GLog.Instance.WriteLog(mw_orderMessage, GLogEnum.WARN);
                    // This throws inside the continuation, so the exception stays on the
                    // unobserved task and never reaches the caller.
                    throw new Exception(mw_orderMessage);
                }
            });
        }

        /// <summary>
        /// 打印厨单
        /// </summary>
        /// <param name="bill"></param>
        /// <param name="returnbill"></param>
        public void PrinterKit(SaleOrderData bill, bool returnbill = false)
        {
            try
            {
                if (returnbill)
                {
                    // A refund ticket contains only rows marked as returned.
                    new KitchenPrintProxy().KitPrint(bill, bill.ItemList.FindAll(f => { return f.ActionType == SeleItemActionType.ReturnGoods; }), KitPrintType.RefundGoods);
                }
                else
                {
                    new KitchenPrintProxy().KitPrint(bill, bill.ItemList, KitPrintType.Order);
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("餐道美团单据，接收回调，打印厨打失败，原因：" + ex.Message, GLogEnum.WARN);
                throw ex;
            }
        }

        /// <summary>
        /// 打印标签
        /// </summary>
        /// <param name="bill"></param>
        public void PrinterLabel(SaleOrderData bill)
        {
            try
            {
                new Setting.PrintTicket.PrintModel.PrintTemplate().PrintLabel(bill, bill.ItemList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public TakeawayOrder SelectBySaleOrder(SaleOrderData _order)
        {
            TakeawayOrderQuery query = new TakeawayOrderQuery();
            query.TenantId = _order.TenantId;
            query.BranchId = _order.BranchId;
            query.OrderId = _order.OrderNo;
            SQLResult<List<TakeawayOrder>> result = new TakeawayOrderDao().Select(query);
            if (result.Data == null)
            {
                return null;
            }
            // The query key is the order number, and the match is confirmed on extOrderId. The
            // first match wins.
            return result.Data.FirstOrDefault(f => { return f.extOrderId == _order.OrderNo; });
        }

        public SQLResult<string> SaveToLocal(SaleOrderData order, UploadState _uploadState = UploadState.None, bool update = false)
        {

            SQLResult<string> result = new SQLResult<string>();
            try
            {
                GLog.Instance.WriteLog(string.Format("保存餐道美团单据[{0}]到本地，来源[{1}]", order.OrderNo, order.FromType.ToString()));

                SQLResult<SaleOrderData> response = new SQLResult<SaleOrderData>();
                // An existing order number is not saved again unless update is true. The upload
                // status, returned items and upload below still run.
                if (!m_saleOrderProxy.Exist(order.OrderNo).Data || update)//单据号避免重复保存
                {
                    response = m_saleOrderProxy.SaveToOffline(order);
                    if (!string.IsNullOrEmpty(response.ErrMessage))
                    {
                        result.ErrMessage += string.Format("保存数据到本地出错:{0}", response.ErrMessage);
                    }
                }

                if (string.IsNullOrEmpty(response.ErrMessage))
                {
                    // The upload status is written only for orders that have payments.
                    if (order.PayList != null && order.PayList.Count > 0)
                    {
                        SQLResult<OfflineOrderData> saveOfflineResult = UpdateUploadStatus(order.OrderNo, _uploadState);
                    }

                    // The returned-item log error replaces any save error collected above.
                    SQLResult<List<ReturnItemData>> saveReturnItemResult = SaveReturnItem(order);
                    result.ErrMessage = saveReturnItemResult.ErrMessage;
                }

                // 上传数据
                DataExchangeProxy dataProxy = new DataExchangeProxy();
                dataProxy.UploadData(true);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("餐道美团单据，保存到本地失败,单号:{0},原因:{1}", order.OrderNo, ex.Message), GLogEnum.WARN);
                result.ErrMessage += string.Format("保存到本地失败,原因:{0}", ex.Message);
            }
            return result;
        }

        private SQLResult<List<ReturnItemData>> SaveReturnItem(SaleOrderData _returnOrder)
        {
            SQLResult<List<ReturnItemData>> result = new SQLResult<List<ReturnItemData>>();
            List<ReturnItemData> returnItemList = new List<ReturnItemData>();
            ReturnItemProxy returnItemProxy = new ReturnItemProxy();
            try
            {
                // Only rows marked as returned are logged, at sale price and quantity, as paid and
                // not yet synced. An order with no such rows inserts an empty list.
                foreach (SaleItemData item in _returnOrder.ItemList)
                {
                    if (item.ActionType == SeleItemActionType.ReturnGoods)
                    {
                        ReturnItemData returnItemData = new ReturnItemData();
                        returnItemData.BillNo = _returnOrder.OrderNo;
                        returnItemData.TenantId = _returnOrder.TenantId;
                        returnItemData.ItemId = item.ItemId;
                        returnItemData.ItemName = item.ItemData.ItemName;
                        returnItemData.UnitName = item.UnitName;
                        returnItemData.Price = item.SalePrice;
                        returnItemData.Quantity = item.SaleQuantity;
                        returnItemData.CardNo = _returnOrder.CardNo;
                        returnItemData.OperId = SysEnvironment.LoginData.OperatorData.UserId;
                        returnItemData.OperDate = SysEnvironment.WorkTime;
                        returnItemData.Reason = _returnOrder.ReturnReason;
                        returnItemData.Type = ReturnItemType.OrderGoods;
                        returnItemData.IsPaid = "Y";
                        returnItemData.Flag = 1;
                        returnItemData.DataStatus = ReturnItemDataStatus.UnSync;
                        returnItemList.Add(returnItemData);
                    }
                }
                result = returnItemProxy.InsertList(returnItemList);
            }
            catch (Exception e)
            {
                result.ErrMessage = e.Message;
            }
            return result;
        }

        public SQLResult<OfflineOrderData> UpdateUploadStatus(string _orderno, UploadState _uploadState)
        {
            OfflineOrderProxy proxy = new OfflineOrderProxy();
            OfflineOrderData bean = new OfflineOrderData();
            bean.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            bean.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
            // The order number is passed already quoted.
            bean.OrderNo = QuoteSqlLiteral(_orderno);
            bean.UploadStatus = _uploadState;
            return proxy.UpdateUploadStatus(bean);
        }

        /// <summary>
        /// 获取单据列表(PC)
        /// </summary>
        /// <param name="_saleOrderQuery"></param>
        /// <param name="_status">查询类型</param>
        /// <param name="_page"></param>
        /// <returns></returns>
        public PaginationResult<List<SaleOrderData>> SelectOrders(SaleOrderQuery _saleOrderQuery, TakeawayMenuType _status, PagerViewModel _page, OrderDeliverType orderDeliverType = OrderDeliverType.Global)
        {
            PaginationResult<List<SaleOrderData>> pagingresults = new PaginationResult<List<SaleOrderData>>();
            try
            {
                pagingresults.PageIndex = _page.CurrentPage;
                pagingresults.PageSize = _page.PageSize;

                PaginationResult<List<TakeawayOrder>> getResult = GetOrderListLocal(_saleOrderQuery, _status, _page, orderDeliverType);
                if (!string.IsNullOrEmpty(getResult.ErrMessage))
                {
                    pagingresults.ErrMessage = getResult.ErrMessage;
                    return pagingresults;
                }
                List<TakeawayOrder> orderlist = getResult.Data;
                pagingresults.PageCount = getResult.PageCount;
                pagingresults.RecNum = getResult.RecNum;

                List<SaleOrderData> data = new List<SaleOrderData>();
                foreach (TakeawayOrder o in orderlist)
                {
                    SaleOrderData order = ConvertToSaleOrderData(o);
                    data.Add(order);
                }

                pagingresults.Data = data;
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("获取餐道美团单据列表，失败,原因：{0}", ex.Message), GLogEnum.WARN);
                pagingresults.ErrMessage = string.Format("获取餐道美团单据列表，失败,原因：{0}", ex.Message);
            }
            return pagingresults;
        }

        /// <summary>
        /// 获取单据列表(PC 外卖机)
        /// </summary>
        /// <param name="_saleOrderQuery"></param>
        /// <param name="_status">查询类型</param>
        /// <param name="_page"></param>
        /// <returns></returns>
        public PaginationResult<List<SaleOrderData>> SelectTakeOutOrders(SaleOrderQuery _saleOrderQuery, TakeawayMenuType _status, PagerViewModel _page, OrderDeliverType orderDeliverType = OrderDeliverType.Global)
        {
            PaginationResult<List<SaleOrderData>> pagingresults = new PaginationResult<List<SaleOrderData>>();
            try
            {
                pagingresults.PageIndex = _page.CurrentPage;
                pagingresults.PageSize = _page.PageSize;
                SQLResult<GetOrderListClientResponse> getResult = GetTakeOutOrderList(_saleOrderQuery, _status, _page, orderDeliverType);
                // A missing payload or an error message ends the call with no rows, and only the
                // error message is carried over.
                if (getResult?.Data?.data == null || !string.IsNullOrEmpty(getResult.ErrMessage))
                {
                    pagingresults.ErrMessage = getResult.ErrMessage;
                    return pagingresults;
                }
                List<TakeawayOrder> orderlist = getResult.Data.data;
                object elmdata = getResult.Data.ElmData;
                pagingresults.PageCount = getResult.Data.PageCounts;
                pagingresults.RecNum = getResult.Data.ItemCounts;
                List<SaleOrderData> data = new List<SaleOrderData>();
                // Only FluxSoft orders go through the Candao conversion. Traditional orders are
                // handled by the local lookup below.
                foreach (var o in orderlist.Where(f=>f.TakeawayType == TakeawayType.FluxSoft).ToList())
                {
                    SaleOrderData order = ConvertToSaleOrderData(o, true);
                    data.Add(order);
                }
                #region 美团外卖取餐处理
                // The All tab adds locally saved paid Meituan pickup orders from a copy of the
                // query. Other tabs look up offline records for Traditional orders.
                if (_status == TakeawayMenuType.All)
                {
                    SaleOrderDao saleOrderDao = new SaleOrderDao();
                    var elememt = Microsoft.Common.Serial.Copy(_saleOrderQuery) as SaleOrderQuery;
                    elememt.FromType = OrderFromType.MeituanPickupWaiMaiJi;
                    elememt.PayState = OrderPayState.Paid;
                    var mtorders = saleOrderDao.SelectPage(elememt, _page.CurrentPage, _page.PageSize, true).Data;
                    data.AddRange(mtorders);
                }
                else
                {
                    var traditionalOrders = orderlist.Where(f => f.TakeawayType == TakeawayType.Traditional).ToList();
                    if (traditionalOrders.Count() > 0)
                    {
                        // Order numbers are quoted in place on the list items, so orderNo holds
                        // the quoted text after this point.
                        traditionalOrders.ForEach(f => { f.orderNo = QuoteSqlLiteral(f.orderNo); });
                        string tmpOderNo = string.Join(",", traditionalOrders.Select(f => f.orderNo));
                        List<SaleOrderData> datalist = new WctTakeAwayProxy()
                                    .Select_OffLineOrder(traditionalOrders, tmpOderNo);
                        data.AddRange(datalist);
                    }
                }
                #endregion
                // 饿了么订单
                if (elmdata != null)
                {
                    JToken elmnode = JObject.FromObject(elmdata)["orders"];

                    foreach (JToken tmpOrder in elmnode)
                    {
                        // Ele orders are kept when the tab matches their status: unconfirmed for
                        // UnMake, confirmed for Delivered, and every order on any other tab. A
                        // non-numeric status throws, and the whole list ends up in the catch.
                        EleOrderStatus status = (EleOrderStatus)(int.Parse(tmpOrder["status"].ToString()));
                        if ((_status == TakeawayMenuType.UnMake && status == EleOrderStatus.UnConfirm)
                            || (_status == TakeawayMenuType.Delivered && status == EleOrderStatus.Confirm)
                            || (_status != TakeawayMenuType.UnMake && _status != TakeawayMenuType.Delivered))
                        {
                            SaleOrderData order = new TakeawayELMProxy().ConvertToSaleOrderData(JObject.FromObject(tmpOrder), true);
                            data.Add(order);
                        }
                    }
                }
                pagingresults.Data = data;
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("获取餐道美团单据列表，失败,原因：{0}", ex.Message), GLogEnum.WARN);
                pagingresults.ErrMessage = string.Format("获取餐道美团单据列表，失败,原因：{0}", ex.Message);
            }
            return pagingresults;
        }

        public void PrintBill(SaleOrderData _saleOrderData, bool ib_printBill = false, TakeawayOrder _takeawayOrder = null)
        {
            try
            {
                PrintOrder(_saleOrderData, ib_printBill, _takeawayOrder);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("打印餐道美团订单，失败,原因：{0}", ex.Message), GLogEnum.WARN);
            }
        }


        /// <summary>
        /// 配送端：配送中
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        public SQLResult<bool> DeliveringOrder(SaleOrderData _order)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            string tmp_orderId = _order?.OrderId;
            if (_order == null)
            {
                result.ErrMessage = "请选择配送订单！";
                return result;
            }
            if (string.IsNullOrEmpty(tmp_orderId))
            {
                result.ErrMessage = "订单号不能为空！";
                return result;
            }

            try
            {
                result = DeliveringOrder(tmp_orderId);
                if (string.IsNullOrEmpty(result.ErrMessage))
                {
                    // The state is set to Delivering here before saving. Note that SaveToLocal
                    // skips an order number that already exists.
                    _order.State = OrderState.Delivering;
                    SQLResult<string> saveResult = SaveToLocal(_order, UploadState.None, false);
                    if (!string.IsNullOrEmpty(saveResult.ErrMessage))
                    {
                        result.ErrMessage += string.Format("保存数据到本地出错:{0}", saveResult.ErrMessage);
                    }
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("餐道美团自配送-已配送，失败,原因：{0}", ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 配送端：已送达
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        public SQLResult<bool> DeliveredOrder(SaleOrderData _order)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            string tmp_orderId = _order?.OrderId;
            if (_order == null)
            {
                result.ErrMessage = "请选择配送订单！";
                return result;
            }
            if (string.IsNullOrEmpty(tmp_orderId))
            {
                result.ErrMessage = "订单号不能为空！";
                return result;
            }

            try
            {
                result = DeliveredOrder(tmp_orderId);
                if (string.IsNullOrEmpty(result.ErrMessage))
                {
                    _order.State = OrderState.Delivered;
                    SQLResult<string> saveResult = SaveToLocal(_order, UploadState.None, false);
                    if (!string.IsNullOrEmpty(saveResult.ErrMessage))
                    {
                        result.ErrMessage += string.Format("保存数据到本地出错:{0}", saveResult.ErrMessage);
                    }
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("餐道美团自配送-已送达，失败,原因：{0}", ex.Message);
            }
            return result;
        }

        public TakeawayOrder TestOrderData()
        {

            return new TakeawayOrder
            {
                orderId = "927437695",
                extOrderId = "273514693434",
                orderNo = "19122418101",
                thirdSn = "62",
                sn = "115",
                hiddenPhone = "170****0000",
                storeName = "示例路示例店",
                brandName = "示例饭店",
                menuId = "80",
                counts = 5,
                name = "张**",
                phone = "17000000000,123",
                address = "示例小区示例路100号1栋1单元101",
                orderType = TakeawayOrderType.Pickup,
                sendTime = "2019-12-24 18:55:11",
                fromType = "ele",
                orderStatus = TakeawayOrderStatus.Confirm,
                orderTime = "2019-12-24 18:10:11",
                userNote = "不放香菜",
                payType = 2,
                isPayed = true,
                currency = "1",
                isInvoice = false,
                invoiceType = TakeawayInvoiceType.Non,
                peopleNum = 0,
                isThirdDistribute = false,
                price = 107.1f,
                originPrice = 146.1f,
                realTimeProductPrice = 139f,
                productPrice = 139f,
                deliveryFee = 2.1f,
                mealFee = 5f,
                discountPrice = -39f,
                merchantPrice = 96.84f,
                merchantBearPrice = 28f,
                thirdPlatformBearPrice = 11f,
                commission = 18.56f,
                isStoreFirstOrder = true,
                isBrandFirstOrder = true,
                deliverySysName = "饿了么",
                driverStatus = TakeawayDriverStatus.Cancel,
                products = TestProductDatas(),
            };
        }
        public List<TakeawayOrderSaleItem> TestProductDatas()
        {
            List<TakeawayOrderSaleItem> products = new List<TakeawayOrderSaleItem>();

            var item = new TakeawayOrderSaleItem();
            item.pid = "26224840";
            item.subPid = "04144";
            item.isDiscount = false;
            item.name = "土茶油蒸熏鸡";
            item.price = 48;
            item.totalPrice = 48;
            item.realTimePrice = 48;
            item.realTimeTotalPrice = 48;
            item.num = 1;
            item.boxNum = 1;
            item.boxPrice = 1;
            item.bagNo = "1号篮子";
            List<CandaoOrderProductSku> skus = new List<CandaoOrderProductSku>();
            skus.Add(new CandaoOrderProductSku
            {
                name = "大",
                price = 0,
            });
            item.skus = JsonConvert.SerializeObject(skus);
            products.Add(item);
            var item1 = new TakeawayOrderSaleItem();
            item1.pid = "26224823";
            item1.subPid = "07915";
            item1.isDiscount = false;
            item1.name = "盐菜肉沫四季豆";
            item1.price = 28;
            item1.totalPrice = 28;
            item1.realTimePrice = 28;
            item1.realTimeTotalPrice = 28;
            item1.num = 1;
            item1.boxNum = 1;
            item1.boxPrice = 1;
            item1.bagNo = "1号篮子";
            List<CandaoOrderProductProperty> propertys = new List<CandaoOrderProductProperty>();
            propertys.Add(new CandaoOrderProductProperty { name = "多冰" });
            propertys.Add(new CandaoOrderProductProperty { name = "多糖" });
            item1.propertys = JsonConvert.SerializeObject(propertys);
            products.Add(item1);

            var item2 = new TakeawayOrderSaleItem();
            item2.pid = "26224873";
            item2.subPid = "10116";
            item2.isDiscount = false;
            item2.name = "柳橙汁";
            item2.price = 12;
            item2.totalPrice = 24;
            item2.realTimePrice = 12;
            item2.realTimeTotalPrice = 24;
            item2.num = 2;
            item2.boxNum = 1;
            item2.boxPrice = 1;
            item2.bagNo = "1号篮子";
            products.Add(item2);

            var item3 = new TakeawayOrderSaleItem();
            item3.pid = "26224816";
            item3.subPid = "07928";
            item3.isDiscount = false;
            item3.name = "萝卜干炒腊肉";
            item3.price = 39;
            item3.totalPrice = 39;
            item3.realTimePrice = 39;
            item3.realTimeTotalPrice = 39;
            item3.num = 1;
            item3.boxNum = 1;
            item3.boxPrice = 1;
            item3.bagNo = "1号篮子";
            item3.combos = new List<TakeawayOrderSaleItem>();
            item3.combos.Add(new TakeawayOrderSaleItem { name = "清江鱼", num = 1, price = 0 });
            item3.combos.Add(new TakeawayOrderSaleItem { name = "糖醋排骨", num = 1, price = 0 });
            products.Add(item3);

            return products;
        }

        /// <summary>
        /// 转成销售单数据(POS销售)
        /// </summary>
        /// <param name="oriOrder"></param>
        /// <returns></returns>
        public SaleOrderData ConvertToSaleOrderData(TakeawayOrder oriOrder, bool IsAddshippingFee = true)
        {
            SaleOrderData bill = new SaleOrderData();

            // The order is cloned because the fee and discount rows below are appended to
            // products, and the caller's order must stay unchanged.
            TakeawayOrder order = oriOrder.CloneJson();

            ConvertToSaleOrderData_Common(bill, order);

            if (IsAddshippingFee)
            {
                // Extra rows are numbered after the largest existing RowNo, so they never collide
                // with dish rows. With an empty product list, numbering starts at 1.
                int maxrno = 0;
                if (order.products.Count > 0)
                {
                    maxrno = order.products.Select(f => f.RowNo).Max();
                }
                // Each fee row uses pid and upc "-1" and extTag "otheradd". ConvertToSaleItemData
                // uses that tag to turn off kitchen and label printing for these rows.
                if (order.deliveryFee != 0)
                {
                    maxrno++;
                    TakeawayOrderSaleItem dlf = new TakeawayOrderSaleItem
                    {
                        RowNo = maxrno,
                        PRowNo = 0,
                        name = "配送费",
                        pid = "-1",
                        upc = "-1",
                        num = 1,
                        price = order.deliveryFee,
                        totalPrice = order.deliveryFee,
                        realTimePrice = order.deliveryFee,
                        realTimeTotalPrice = order.deliveryFee,
                        isDiscount = false,
                        orderId = order.orderId,
                        orderNo = order.orderNo,
                        TenantId = order.TenantId,
                        BranchId = order.brandId,
                        extTag = "otheradd",
                    };
                    // When the setting is "0", the memo marker ":NoPrintReceipt" is appended,
                    // which keeps this row off the receipt.
                    if (m_candaoReceiptPrintOther == "0")
                    {
                        dlf.Memo += ":NoPrintReceipt";
                    }
                    order.products.Add(dlf);
                }
                if (order.mealFee != 0)
                {
                    maxrno++;
                    TakeawayOrderSaleItem dlf = new TakeawayOrderSaleItem
                    {
                        RowNo = maxrno,
                        PRowNo = 0,
                        name = "餐盒费",
                        pid = "-1",
                        upc = "-1",
                        num = 1,
                        price = order.mealFee,
                        totalPrice = order.mealFee,
                        realTimePrice = order.mealFee,
                        realTimeTotalPrice = order.mealFee,
                        isDiscount = false,
                        orderId = order.orderId,
                        orderNo = order.orderNo,
                        TenantId = order.TenantId,
                        BranchId = order.brandId,
                        extTag = "otheradd",
                    };
                    if (m_candaoReceiptPrintOther == "0")
                    {
                        dlf.Memo += ":NoPrintReceipt";
                    }
                    order.products.Add(dlf);
                }

                // Each discount becomes its own row at its own price. The row is hidden from the
                // receipt if either the "other" setting or the discounts setting is "0".
                if (order.discountList.Count > 0)
                {
                    foreach (var dic in order.discountList)
                    {
                        maxrno++;
                        TakeawayOrderSaleItem dlf = new TakeawayOrderSaleItem
                        {
                            RowNo = maxrno,
                            PRowNo = 0,
                            name = dic.content,
                            pid = "-1",
                            upc = "-1",
                            num = 1,
                            price = dic.price,
                            totalPrice = dic.price,
                            realTimePrice = dic.price,
                            realTimeTotalPrice = dic.price,
                            isDiscount = false,
                            orderId = order.orderId,
                            orderNo = order.orderNo,
                            TenantId = order.TenantId,
                            BranchId = order.brandId,
                            extTag = "otheradd",
                        };
                        if (m_candaoReceiptPrintOther == "0" || m_candaoReceiptPrintDiscounts == "0")
                        {
                            dlf.Memo += ":NoPrintReceipt";
                        }

                        order.products.Add(dlf);
                    }
                }

                // The cutlery row has price 0 and quantity peopleNum, so it is shown on paper
                // without changing any amount.
                if (order.peopleNum > 0)
                {
                    maxrno++;
                    TakeawayOrderSaleItem dlf = new TakeawayOrderSaleItem
                    {
                        RowNo = maxrno,
                        PRowNo = 0,
                        name = "餐具",
                        pid = "-1",
                        upc = "-1",
                        num = order.peopleNum,
                        price = 0,
                        totalPrice = 0,
                        realTimePrice = 0,
                        realTimeTotalPrice = 0,
                        isDiscount = false,
                        orderId = order.orderId,
                        orderNo = order.orderNo,
                        TenantId = order.TenantId,
                        BranchId = order.brandId,
                        extTag = "otheradd",
                    };
                    if (m_candaoReceiptPrintOther == "0")
                    {
                        dlf.Memo += ":NoPrintReceipt";
                    }
                    order.products.Add(dlf);
                }
                // Merchant-borne discount and commission are shown only as text in the row name,
                // with a zero price. Example: merchantBearPrice 28 gives the name "商家承担优惠金额-28".
                if (m_candaoMerchantBearPrice == "1")
                {
                    if (order.merchantBearPrice != 0)
                    {
                        maxrno++;
                        TakeawayOrderSaleItem dlf = new TakeawayOrderSaleItem
                        {
                            RowNo = maxrno,
                            PRowNo = 0,
                            name = "商家承担优惠金额"+ (order.merchantBearPrice * -1).ToString("0.##"),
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
                            extTag = "otheradd",
                        };
                        if (m_candaoReceiptPrintOther == "0")
                        {
                            dlf.Memo += ":NoPrintReceipt";
                        }
                        order.products.Add(dlf);
                    }
                    if (order.commission != 0)
                    {
                        maxrno++;
                        TakeawayOrderSaleItem dlf = new TakeawayOrderSaleItem
                        {
                            RowNo = maxrno,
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
                            extTag = "otheradd",
                        };
                        if (m_candaoReceiptPrintOther == "0")
                        {
                            dlf.Memo += ":NoPrintReceipt";
                        }
                        order.products.Add(dlf);
                    }
                }
            }

            // Item bindings are looked up for the FluxSoft type only, and an empty list is used
            // when none exist.
            List<TakeawayItemData> TakeawayItemDataList = GetTakeawayItemDatas(TakeawayType.FluxSoft);
            bill.ItemList = new List<SaleItemData>();
            bill.ItemList.AddRange(ConvertToSaleItemData(order.products, TakeawayItemDataList));
            foreach (var item in bill.ItemList)
            {
                item.FromType = ConvertToOrderFromType(order.fromType);
            }
            // SaleAmount is set again here to merchantPrice, the same value set in the common
            // conversion, so the fee rows above do not change the order total.
            bill.SaleAmount = (decimal)order.merchantPrice;
            bill.SaleType = OrderType.SALE;
            bill.PayList = ConvertToPayItemData(order);
            string tmpFromTypeText = SaleOrderTool.GetFromTypeText(bill.FromType);
            if (!string.IsNullOrEmpty(tmpFromTypeText) && bill.PayList!=null)
            {
                foreach (var item in bill.PayList)
                {
                    if (item.PayMode?.PayModeName != null)
                    {
                        // string.Replace returns a new string, and the result here is not
                        // assigned, so PayModeName keeps its text.
                        item.PayMode.PayModeName.Replace("餐道", tmpFromTypeText);
                    }
                }
            }
            // This overwrites the Memo set in the common conversion with the user note followed by
            // the order memo. Each part is treated as empty when null.
            bill.Memo = $"{order.userNote ?? ""}{order.Memo ?? ""}";
            return bill;
        }

        /// <summary>
        /// 转成退款单保存数据
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public SaleOrderData ConvertToSaleOrderData_Refund(TakeawayOrder order)
        {
            SaleOrderData returnOrder = new SaleOrderData();
            ConvertToSaleOrderData_Common(returnOrder, order);
            returnOrder.SaleType = OrderType.RETURN;
            returnOrder.SourceBillNo = order.extOrderId;
            // The return order number is the sale order number with "_1" appended.
            // ConvertToReturnData uses the same rule, and ArgeeRefund checks Exist against it to
            // avoid saving twice.
            returnOrder.OrderNo = returnOrder.OrderNo + "_1";
            returnOrder.SourceBillId = order.orderId;
            List<TakeawayItemData> TakeawayItemDataList = GetTakeawayItemDatas(TakeawayType.FluxSoft);
            List<TakeawayOrderSaleItem> ReturnSaleItemList = new List<TakeawayOrderSaleItem>();
            if (order.RefundReasonList != null && order.RefundReasonList.Count > 0)
            {
                // Only the latest refund request is turned into return rows. Rows are numbered
                // from 1 with no parent, so all of them are top-level.
                var resason = order.RefundReasonList.Last();
                returnOrder.ReturnReason += resason.refundReason;
                if (resason.orderRefundProducts != null && resason.orderRefundProducts.Count > 0)
                {
                    int rowno = 0;
                    foreach (TakeawayOrderRefundProduct _product in resason.orderRefundProducts)
                    {
                        rowno++;
                        var item = new TakeawayOrderSaleItem();
                        item.TenantId = order.TenantId;
                        item.BranchId = order.brandId;
                        item.orderId = order.orderId;
                        item.orderNo = order.orderNo;
                        item.RowNo = rowno;
                        item.PRowNo = 0;
                        item.name = _product.pname;
                        item.pid = _product.pid;
                        item.subPid = _product.subPid;
                        item.upc = "-1";
                        if (!string.IsNullOrEmpty(_product.skuId))
                        {
                            // The sku is found among the original products by pid, name and skuId.
                            // Only the first match is copied. If no match is found, the row has no
                            // spec.
                            var skus = order.products.FindAll(f => f.pid == _product.pid && f.name == _product.pname && f.skuList.Count > 0);
                            if (skus != null)
                            {
                                foreach (var sk in skus)
                                {
                                    var atskus = sk.skuList.Find(f => f.skuId == _product.skuId);
                                    if (atskus != null)
                                    {
                                        item.skuList.Add(atskus);
                                        break;
                                    }
                                }
                            }
                        }
                        item.num = _product.num;
                        item.price = _product.price;
                        // totalPrice uses the list price times quantity. realTimePrice and
                        // realTimeTotalPrice take the refund price.
                        item.totalPrice = _product.price * _product.num;
                        item.realTimePrice = _product.refundPrice;
                        item.realTimeTotalPrice = _product.refundPrice * _product.num;
                        item.isDiscount = false;
                        ReturnSaleItemList.Add(item);
                    }
                }
            }

            returnOrder.ItemList = new List<SaleItemData>();
            returnOrder.ItemList.AddRange(ConvertToSaleItemData(ReturnSaleItemList, TakeawayItemDataList, true));
            foreach (var item in returnOrder.ItemList)
            {
                item.FromType = ConvertToOrderFromType(order.fromType);
            }
            // The return amount is summed from the converted rows, including attachment amounts.
            // It is then written back into order.price so that the single-payment path pays
            // exactly this amount.
            returnOrder.SaleAmount = 0;
            foreach (var item in returnOrder.ItemList)
            {
                returnOrder.SaleAmount += item.SaleRealAmount + item.AttachAmount + item.ChildAttachAmount + item.ChildddPriceAmount;
            }
            // This changes the caller's order object, since it is not cloned.
            order.price = (float)returnOrder.SaleAmount;
            returnOrder.PayList = ConvertToPayItemData(order);
            if (order.paymentDetails != null && order.paymentDetails.Count == 1)
            {
                foreach (var pay in returnOrder.PayList)
                {
                    pay.PayAmount = returnOrder.SaleAmount;
                    pay.RealPayAmount = returnOrder.SaleAmount;
                }
            }
            string tmpFromTypeText = SaleOrderTool.GetFromTypeText(returnOrder.FromType);
            if (!string.IsNullOrEmpty(tmpFromTypeText) && returnOrder.PayList != null)
            {
                foreach (var item in returnOrder.PayList)
                {
                    if (item.PayMode?.PayModeName != null)
                    {
                        item.PayMode.PayModeName.Replace("餐道", tmpFromTypeText);
                    }
                }
            }
            return returnOrder;
        }

        /// <summary>
        /// 转成销售保存单数据
        /// </summary>
        /// <param name="order"></param>
        private void ConvertToSaleOrderData_Common(SaleOrderData bill, TakeawayOrder order)
        {
            bill.OrderId = order.orderId;//视同单据编号
            // OrderNo comes from extOrderId, and SelectBySaleOrder matches local takeaway rows on
            // extOrderId == OrderNo.
            bill.OrderNo = order.extOrderId;//业务单据号
            bill.BillDate = order.orderTime;
            bill.CreateTime = order.orderTime;
            bill.EndBillDate = order.finishTime;
            bill.OperatorData = new LocalMode.Authorize.User.UserData() { UserCode = SysEnvironment.LoginData.OperatorData.UserCode };
            bill.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            bill.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
            bill.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
            bill.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
            bill.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;
            // The flow number is sn only when the ThirdSn setting is "0". Any other value,
            // including the default "1", uses thirdSn.
            if (m_thirdSn == "0")
            {
                bill.FlowNo = order.sn;//查询条件流水号
            }
            else
            {
                bill.FlowNo = order.thirdSn;//查询条件流水号
            }
            bill.ThirdFlowNo = order.thirdSn;//受理号
            if (bill.CustomerInfo == null)
            {
                bill.CustomerInfo = new OrderCustomerData();
            }
            bill.CustomerInfo.CustomerName = order.name;//客户名称
            bill.CustomerInfo.Telephone = order.phone;//客户手机
            bill.CustomerInfo.ArriveAddress = order.address;//送达地址
            bill.CustomerInfo.ArriveNote = order.sendTime;//送达时间
            // A phone like "17000000000," loses its trailing comma. A null phone is left as it is.
            if (bill.CustomerInfo.Telephone != null && bill.CustomerInfo.Telephone.EndsWith(","))
            {
                bill.CustomerInfo.Telephone = bill.CustomerInfo.Telephone.Substring(0, bill.CustomerInfo.Telephone.Length - 1);
            }
            bill.FromType = ConvertToOrderFromType(order.fromType);
            bill.OrderDeliverType = ConvertToOrderDeliverType(order.orderType);

            bill.State = ConvertToOrderState(order.orderStatus);
            // The refund status overrides the pay state first. If that leaves the state unknown or
            // unpaid, isPayed decides between paid and unpaid.
            if (order.RefundStatus != TakeawayOrderRefundStatus.Non)
            {
                bill.PayState = ConvertToRefundState(order.RefundStatus);
            }
            if (bill.PayState == OrderPayState.Unkonw || bill.PayState == OrderPayState.Unpaid)
            {
                bill.PayState = order.isPayed ? OrderPayState.Paid : OrderPayState.Unpaid;
            }
            // The card number joins the take number and the table number. When both are empty, it
            // falls back to thirdSn, then sn.
            bill.CardNo = order.takeNo + order.tableNum;//取餐码这个码就是c端取餐用的 -- 这个码就是就餐的时候自己拿号的那个号
            if (string.IsNullOrEmpty(bill.CardNo))
            {
                bill.CardNo = order.thirdSn ?? order.sn;
            }
            bill.ConsumerCount = order.peopleNum;
            bill.Memo = order.Memo;//备注为其他端查询条件
            bill.SaleAmount = (decimal)order.merchantPrice;
            if (order.CancelReasonList != null && order.CancelReasonList.Count() > 0)
            {
                var cancel = order.CancelReasonList.Last();
                // Reason code 501 with a note uses the free-text note. Otherwise the reason name
                // is used.
                if ((int)cancel.Reason == 501 && !string.IsNullOrEmpty(cancel.Note))
                {
                    bill.ReturnReason = cancel.Note;
                }
                else
                {
                    bill.ReturnReason = cancel.CancelName;
                }
            }
            // This reads any take number already stored locally for this order number, so
            // reconverting an order keeps the same number.
            var takeNoResult = m_saleOrderProxy.GetTakeNo(bill.OrderNo);
            if (!string.IsNullOrEmpty(takeNoResult.Data))
            {
                bill.TakeNo = takeNoResult.Data;
            }
            if (!string.IsNullOrEmpty(takeNoResult.ErrMessage))
            {
                GLog.Instance.WriteLog($"餐道美团订单转天店订单:{takeNoResult.ErrMessage}");
            }
        }

        /// <summary>
        /// 转换订单来源
        /// </summary>
        /// <param name="candaoFromType"></param>
        /// <returns></returns>
        public OrderFromType ConvertToOrderFromType(string candaoFromType)
        {
            OrderFromType result = OrderFromType.Unknow;
            // Unmapped sources, including null, become Unknow. That also selects the generic
            // "CANDAO" pay mode.
            switch (candaoFromType)
            {
                case "h5":
                    result = OrderFromType.ScanCodeOrder;
                    break;
                case "web":
                    result = OrderFromType.WebOrder;
                    break;
                case "ele":
                    result = OrderFromType.EleWaiMaiJi;
                    break;
                case "mt":
                    result = OrderFromType.MeituanWaiMaiJi;
                    break;
                case "mtdp":
                    result = OrderFromType.MeituanWaiMaiJi;
                    break;
                case "dytgps":
                    result = OrderFromType.DouYinGroupBuyPurchase;
                    break;
                default:
                    break;
            }
            return result;
        }

        private OrderDeliverType ConvertToOrderDeliverType(TakeawayOrderType orderType)
        {
            OrderDeliverType result = OrderDeliverType.Global;
            //# 美团外卖 0 店内订单 1 取餐订单 2.快递配送订单 3.骑手配送订单
            switch (orderType)
            {
                // Only SelfDelivery is mapped. Every other order type is treated as Global.
                case TakeawayOrderType.SelfDelivery:
                    result = OrderDeliverType.SelfDelivery;
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// 转换订单状态
        /// </summary>
        /// <returns></returns>
        private OrderState ConvertToOrderState(TakeawayOrderStatus _status)
        {
            OrderState state = OrderState.Unkonw;
            switch (_status)
            {
                case TakeawayOrderStatus.Cancel://-1
                    state = OrderState.TakeawayCancel;
                    break;
                case TakeawayOrderStatus.UnConfirm:
                    state = OrderState.UnConfirm;
                    break;
                case TakeawayOrderStatus.Confirm:
                    state = OrderState.InMaking;
                    break;
                case TakeawayOrderStatus.Delivering:
                    state = OrderState.Delivering;
                    break;
                case TakeawayOrderStatus.Canceling:
                    state = OrderState.Cancel;
                    break;
                case TakeawayOrderStatus.Delivered:
                    state = OrderState.Delivered;
                    break;
                case TakeawayOrderStatus.Finished:
                    state = OrderState.SaleComplete;
                    break;
            }

            return state;
        }

        /// <summary>
        /// 转换订单退款状态
        /// </summary>
        /// <returns></returns>
        private OrderPayState ConvertToRefundState(TakeawayOrderRefundStatus _status)
        {
            OrderPayState state = OrderPayState.Unkonw;
            switch (_status)
            {
                case TakeawayOrderRefundStatus.Non:
                    break;
                case TakeawayOrderRefundStatus.UnRefunded:
                    state = OrderPayState.Unrefunded;
                    break;
                case TakeawayOrderRefundStatus.Cancel:
                    state = OrderPayState.RefundFailed;
                    break;
                case TakeawayOrderRefundStatus.Refunded:
                    state = OrderPayState.Refunded;
                    break;
                case TakeawayOrderRefundStatus.Returning:
                    break;
                case TakeawayOrderRefundStatus.RefuseReturn:
                    break;
                case TakeawayOrderRefundStatus.AgreeReturn:
                    break;
                case TakeawayOrderRefundStatus.DeliveryComplete:
                    break;
            }
            return state;
        }
        #endregion

        #region 数据转换
        /// <summary>
        /// 转换菜品信息
        /// </summary>
        /// <returns></returns>
        public List<SaleItemData> ConvertToSaleItemData(List<TakeawayOrderSaleItem> saleItemList, List<TakeawayItemData> takeawayItemDataList, bool _return = false, bool _isCombos = false)
        {
            List<SaleItemData> saleItemDataList = new List<SaleItemData>();
            foreach (TakeawayOrderSaleItem detail in saleItemList)
            {
                // At the top level, rows with a parent row number are skipped, because combo
                // children are converted through their parent's combos. When _isCombos is true,
                // every row is kept.
                if (!_isCombos && detail.PRowNo != 0)
                {
                    continue;
                }

                SaleItemData saleflow = new SaleItemData();
                saleflow.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                saleflow.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
                saleflow.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
                saleflow.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                saleflow.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;
                saleflow.OperCode = SysEnvironment.LoginData.OperatorData.UserCode;
                if (string.IsNullOrEmpty(saleflow.CreateTime))
                {
                    saleflow.CreateTime = SysEnvironment.WorkTime;
                }
                if (_return)
                {
                    saleflow.ActionType = SeleItemActionType.ReturnGoods;
                }
                else
                {
                    saleflow.ActionType = SeleItemActionType.AddGoods;
                }

                saleflow.RowNo = detail.RowNo;
                saleflow.ParentNo = detail.PRowNo;

                ItemData setItemdata = null;
                // Bindings are matched on pid against EItemId. If several bindings share the pid,
                // a sku match by spec id or spec name picks one. The matched sku is then rewritten
                // to the local spec id and name.
                List<TakeawayItemData> ListItem = takeawayItemDataList.FindAll(f => { return detail.pid.Equals(f.EItemId.ToString()); });
                if (ListItem.Count > 0)
                {
                    var selectedItem = ListItem.First();
                    foreach (var sku in detail.skuList)
                    {
                        var bskus = ListItem.Find(f => f.ESpecId == sku.skuId || f.ESpecName == sku.name);
                        if (bskus != null)
                        {
                            selectedItem = bskus;
                            sku.skuId = bskus.ItemSpecId.ToString();
                            sku.name = bskus.ItemSpecId > 0 ? bskus.ItemSpecName : sku.name;
                        }
                    }
                    setItemdata = selectedItem.ItemData;
                    // When the order has no sku but the binding has a spec, a sku is added at the
                    // line price, so the spec still shows as an attachment.
                    if (detail.skuList.Count == 0 && selectedItem.ItemSpecId > 0)
                    {
                        detail.skuList.Add(new TakeawayOrderSku
                        {
                            skuId = selectedItem.ItemSpecId.ToString(),
                            name = selectedItem.ItemSpecName,
                            price = detail.price
                        });
                    }
                }
                else
                {
                    // Without a binding, the item is matched by exact name, then by the text
                    // before "[". IndexOf > 0 means a name starting with "[" is not split.
                    var item = SystemParmProxy.itemDataList.Find(x => { return x.ItemName == detail.name; });
                    if (item == null && detail.name.IndexOf("[") > 0)
                    {
                        string tmpstr = detail.name.Split('[')?[0];
                        item = SystemParmProxy.itemDataList.Find(x => { return x.ItemName == tmpstr; });
                    }
                    if (item != null)
                    {
                        setItemdata = new ItemData();
                        setItemdata.ItemId = item.ItemId;
                        setItemdata.ItemCode = item.ItemCode;
                        setItemdata.CategoryId = item.CategoryId;
                        setItemdata.ItemName = detail.name;
                        setItemdata.PriceData.RetailPrice = (decimal)detail.price;
                        setItemdata.PrintOptionData.PrinterNo = item.PrintOptionData.PrinterNo;
                        setItemdata.PrintOptionData.LabelPrintOpened = item.PrintOptionData.LabelPrintOpened;
                    }
                }

                // 处理新增项
                if (setItemdata == null)
                {
                    setItemdata = new ItemData();
                    setItemdata.ItemId = -1;
                    setItemdata.ItemCode = "-1";
                    setItemdata.CategoryId = -1;
                    setItemdata.ItemName = detail.name;
                    setItemdata.PriceData.RetailPrice = (decimal)detail.price;
                    setItemdata.PrintOptionData.PrinterNo = "1";
                    setItemdata.PrintOptionData.LabelPrintOpened = "Y";
                }

                //SKU
                if (detail.skuList.Count > 0)
                {
                    AttachPropertyItemData attachItem = new AttachPropertyItemData();
                    attachItem.PropertyId = 0;
                    attachItem.PropertyItemId = 0;
                    attachItem.PropertyItemName = detail.skuList.First().name;
                    attachItem.PropertyCode = "spec";
                    attachItem.Quantity = 1;
                    attachItem.Price = (decimal)detail.skuList.First().price;
                    attachItem.VipPrice = (decimal)detail.skuList.First().price;

                    saleflow.AttachPropertyItemList.Add(attachItem);

                    if (detail.realTimePrice == 0)
                    {
                        detail.realTimePrice = detail.skuList.First().price;
                    }
                    if (detail.price == 0)
                    {
                        detail.price = detail.realTimePrice;
                    }
                }

                //口味
                if (detail.propertyList.Count > 0)
                {
                    foreach (TakeawayOrderProperty property in detail.propertyList)
                    {
                        AttachPropertyItemData attachItem = new AttachPropertyItemData();
                        attachItem.PropertyId = 0;
                        attachItem.PropertyItemId = 0;
                        attachItem.PropertyItemName = property.name;
                        attachItem.PropertyCode = "taste";
                        attachItem.Quantity = 1;
                        attachItem.Price = 0;

                        saleflow.AttachPropertyItemList.Add(attachItem);
                    }
                }

                //餐盒
                if (detail.boxNum > 0 && m_candaoItemAttachBox == "1")
                {
                    AttachPropertyItemData attachItem = new AttachPropertyItemData();
                    attachItem.PropertyId = 0;
                    attachItem.PropertyItemId = 0;
                    attachItem.PropertyItemName = "餐盒";
                    attachItem.PropertyCode = "condiments";
                    attachItem.Quantity = (decimal)detail.boxNum;
                    attachItem.Price = (decimal)detail.boxPrice;

                    saleflow.AttachPropertyItemList.Add(attachItem);
                }

                saleflow.ItemData = setItemdata;

                // Combo children sent by the platform are converted recursively and take priority
                // over the local package definition.
                if (detail.combos.Count > 0)//不能将套餐的子项并里面的套餐配置进去
                {
                    List<SaleItemData> detailList = ConvertToSaleItemData(detail.combos, takeawayItemDataList, false, true);
                    saleflow.ChildItems = detailList;
                }
                else
                {
                    ItemData dishedata = SystemParmProxy.itemDataList.Find(x => { return x.ItemId == saleflow.ItemData.ItemId; });
                    if (dishedata != null)
                    {
                        if (dishedata.ChildItems?.Count > 0)
                        {
                            // detail.combos?.Count < 1 is false when combos is null, and this
                            // branch is reached only when combos has no items. The local package
                            // children are used only if every group selects all of its children
                            // and all of them are defaults.
                            if (detail.combos?.Count < 1)
                            {
                                bool isDefault = true;
                                if (dishedata.ChildItemGroups?.Count > 0)
                                {
                                    foreach (ItemPackageGroupData pg in dishedata.ChildItemGroups)
                                    {
                                        if (pg.ChildItems?.Count != pg.SelectQty || pg.ChildItems?.Where(p => p.PackageIsDefault == 1).ToList().Count() != pg.ChildItems?.Count)
                                        {
                                            isDefault = false;
                                        }
                                    }

                                    if (isDefault)
                                    {
                                        saleflow.ChildItems = ConvertToSaleItemData(dishedata.ChildItems);
                                        saleflow.ChildItems.ForEach(f => { f.ParentNo = saleflow.RowNo; });
                                    }
                                }
                            }
                        }
                    }
                }

                if (saleflow.ItemData != null && saleflow.ItemData.PriceData != null)
                {
                    saleflow.OriginalPrice = (decimal)detail.price;
                }
                else
                {
                    saleflow.OriginalPrice = (decimal)detail.price;
                }

                saleflow.DiscountType = DiscountType.NoDiscount;
                // Amounts are copied from the platform as they are, with no discount
                // recalculation. The float values are cast to decimal.
                saleflow.SalePrice = (decimal)detail.realTimePrice;
                saleflow.SaleQuantity = (decimal)detail.num;
                saleflow.OriginalAmount = (decimal)detail.totalPrice;
                saleflow.SaleAmount = (decimal)detail.realTimeTotalPrice;
                saleflow.Memo = detail.Memo;
                saleflow.IsPresented = setItemdata.IsPresented;
                saleflow.WarnOne = setItemdata.WarnOne;
                saleflow.WarnTwo = setItemdata.WarnTwo;
                // Fee rows built above are kept off kitchen and label printers by setting printer
                // "0" and label "0".
                if (detail.extTag == "otheradd" && saleflow.ItemData != null)
                {
                    saleflow.PrinterNo = "0";
                    saleflow.LabelPrint = "0";
                    if (saleflow.ItemData != null && saleflow.ItemData.PrintOptionData != null
                        && !string.IsNullOrEmpty(saleflow.ItemData.PrintOptionData.LabelPrintOpened))
                    {
                        saleflow.ItemData.PrintOptionData.LabelPrintOpened = "0";
                        saleflow.ItemData.PrintOptionData.PrinterNo = "0";
                    }
                }
                saleItemDataList.Add(saleflow);
            }
            return saleItemDataList;
        }

        public List<PayItemData> ConvertToPayItemData(TakeawayOrder order)
        {
            List<PayItemData> result = new List<PayItemData>();
            try
            {
                // Any exception below is only logged, and the list built so far is returned, which
                // may be partial or empty.
                string paymodecode = "CANDAO";
                string paymodename = "";
                var elemType = ConvertToOrderFromType(order.fromType);
                switch (elemType)
                {
                    case OrderFromType.MeituanWaiMaiJi:
                    // BookingWaiMaiJi is never produced by ConvertToOrderFromType, so on this path
                    // only MeituanWaiMaiJi ("mt" or "mtdp") reaches this case.
                    case OrderFromType.BookingWaiMaiJi:
                        paymodecode = "CANDAO_MT";
                        paymodename = "餐道美团支付";
                        break;
                    case OrderFromType.EleWaiMaiJi:
                        paymodecode = "CANDAO_ELE";
                        paymodename = "餐道饿了么支付";
                        break;
                    default:
                        paymodecode = "CANDAO";
                        paymodename = "餐道支付";
                        break;
                }
                var response = SelectPayMode(paymodecode);
                PayModeData p = response.Data;
                if (!string.IsNullOrEmpty(response.ErrMessage) || p == null)
                {
                    GLog.Instance.WriteLog(string.Format("获取餐道支付方式出错:{0}", response.ErrMessage), GLogEnum.WARN);
                    p = new PayModeData();
                    p.PayModeCode = paymodecode;
                    p.PayModeName = paymodename;
                    p.CurrencyId = 1;
                    p.CurrencyCode = "RMB";
                    p.CurrencyName = "人民币";
                    p.IsDisabled = "0";
                }
                // With zero or one payment detail, a single pay row is built and the method
                // returns early. RealPayAmount is the detail's money when there is exactly one
                // detail, otherwise order.price. PayAmount prefers merchantPrice when it is
                // positive.
                if (order.paymentDetails == null || order.paymentDetails.Count() <= 1)
                {
                    var pay = new PayItemData();
                    pay.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                    pay.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
                    pay.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
                    pay.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                    pay.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;
                    pay.RealPayAmount = (decimal)order.price;
                    if (order.paymentDetails != null && order.paymentDetails.Count == 1)
                    {
                        pay.RealPayAmount = (decimal)order.paymentDetails[0].money;
                    }
                    pay.PayMode = p;
                    if (order.merchantPrice > 0)
                    {
                        pay.PayAmount = (decimal)order.merchantPrice;
                    }
                    else
                    {
                        pay.PayAmount = (decimal)order.price;
                    }
                    pay.PayAction = PayAction.Charge;
                    pay.OrderNo = order.extOrderId;
                    result.Add(pay);
                    return result;
                }

                // Split branch: a shop share is spread over several payment details by weight.
                // Example: details 60 and 40 (sum 100), merchantPrice 90 gives shopsumpayc 10; the
                // first row takes 10*60/100 = 6 and gets PayAmount 54, and the last row takes the
                // remainder 10-6 = 4 and gets PayAmount 36, so the shares always add up to
                // shopsumpayc exactly.
                var sum = (decimal)order.paymentDetails.Select(f => { return f.money; }).Sum();
                decimal shopsumpayc = 0;
                // When merchantPrice is zero or negative, shopsumpayc stays 0 and each PayAmount
                // equals its own money.
                if (order.merchantPrice > 0)
                {
                    shopsumpayc = sum - (decimal)order.merchantPrice;
                }
                decimal temajua = 0m;
                decimal ptemajua = 0m;
                decimal jumsum = sum;
                // This guards the division below when every detail has money 0. With sum 0,
                // shopsumpayc is 0 or negative and each row's share works out to a proportion of
                // that, so no exception is thrown.
                if (jumsum == 0)
                {
                    jumsum = 1;
                }
                for (int i = 0; i < order.paymentDetails.Count; i++)
                {
                    var pd = order.paymentDetails[i];
                    var item = new PayItemData();
                    item.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                    item.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
                    item.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
                    item.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                    item.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;

                    item.PayMode = p;
                    // The last row takes whatever is left rather than its proportional share, so
                    // rounding errors from the earlier rows end up here and the total stays exact.
                    if (i == order.paymentDetails.Count - 1)
                    {
                        ptemajua = shopsumpayc - temajua;
                    }
                    else
                    {
                        ptemajua = shopsumpayc * (decimal)pd.money / jumsum;
                        temajua += ptemajua;
                    }
                    item.PayAmount = (decimal)pd.money - ptemajua;
                    item.Memo = pd.FromType + pd.Memo;
                    item.RealPayAmount = (decimal)pd.money;
                    item.PayAction = PayAction.Charge;
                    item.OrderNo = order.extOrderId;
                    result.Add(item);
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("获取餐道支付出错:{0}", ex.Message), GLogEnum.WARN);
            }
            return result;
        }

        /// <summary>
        /// These are the platform's order status codes for each menu tab. All queries code 7. The
        /// WaitReturnConfirm tab sends an empty status list.
        /// </summary>
        public List<int> ConvertToTakeawayOrderStatus(TakeawayMenuType _status)
        {
            List<int> res = new List<int>();
            switch (_status)
            {
                case TakeawayMenuType.All:
                    res.Add(7);
                    break;
                case TakeawayMenuType.UnMake:
                case TakeawayMenuType.InMaking:
                case TakeawayMenuType.Delivered:
                    res.Add(10);
                    res.Add(12);
                    res.Add(21);
                    res.Add(14);
                    break;
                case TakeawayMenuType.Cancel:
                    res.Add(-1);
                    break;
                case TakeawayMenuType.Delivering:
                    res.Add(-1);
                    res.Add(100);
                    break;
                case TakeawayMenuType.WaitReturnConfirm:
                    break;
                default:
                    break;
            }
            return res;
        }

        /// <summary>
        ///查询退款单状态 WaitUserModify 待用户修改、Confirm 同意退款 、Cancel 不同意退款
        ///用于查询退款订单列表
        /// </summary>
        /// <param name="_status"></param>
        /// <param name="_isPC">退款单不分页 0是PC 所有的退款单也用python后台的sql权限分页没用，全显示 </param>
        /// <returns></returns>
        public List<int> ConvertToTakeawayOrderRefundStatus(TakeawayMenuType _status, bool _isPC = true)
        {
            List<int> res = new List<int>();

            // These are refund status codes for each tab. On the non-PC path, the Delivering and
            // Cancel tabs send no refund filter.
            switch (_status)
            {
                case TakeawayMenuType.UnMake://已退款成功且拒绝退款的单据。
                case TakeawayMenuType.InMaking:
                case TakeawayMenuType.Delivered:
                    res.Add(0);
                    res.Add(2);
                    break;
                case TakeawayMenuType.Delivering:
                case TakeawayMenuType.Cancel:
                    if (_isPC)
                    {
                        res.Add(3);
                        res.Add(6);
                        res.Add(4);
                        res.Add(5);
                        res.Add(10);
                        res.Add(7);
                    }
                    break;
                case TakeawayMenuType.WaitReturnConfirm://用户发起退款
                    res.Add(1);
                    break;
                case TakeawayMenuType.All:
                    break;
                default:
                    break;
            }
            return res;
        }

        /// <summary>
        /// 配送状态查询条件
        /// 0 订单类型 1 取餐订单 2 配送订单 3 堂食订单
        /// </summary>
        /// <param name="orderDeliverType"></param>
        /// <returns></returns>
        public List<int> ConvertToTakeawayOrderDeliverType(OrderDeliverType orderDeliverType)
        {
            List<int> res = new List<int>();
            // Self delivery filters on type 2 only. Every other case sends all the remaining
            // types.
            if (orderDeliverType == OrderDeliverType.SelfDelivery)
            {
                res.Add(2);
            }
            else
            {
                res.Add(0);
                res.Add(5);
                res.Add(6);
                res.Add(4);
                res.Add(3);
                res.Add(1);
            }
            return res;
        }

        private List<CandaoOrderRefundProduct> ReConvertToOrderRefundProducts(List<TakeawayOrderRefundProduct> list)
        {
            List<CandaoOrderRefundProduct> result = new List<CandaoOrderRefundProduct>();
            if (list == null)
            {
                return result;
            }
            foreach (var item in list)
            {
                result.Add(new CandaoOrderRefundProduct
                {
                    num = item.num,
                    pid = item.pid,
                    pname = item.pname,
                    price = item.price,
                    refundPrice = item.refundPrice,
                    skuId = item.skuId,
                    subPid = item.subPid,
                    subSkuId = item.subSkuId,
                });
            }

            return result;
        }
        private List<SaleItemData> ConvertToSaleItemData(List<ItemData> itemlist)
        {
            List<SaleItemData> detailList = new List<SaleItemData>();
            foreach (ItemData item in itemlist)
            {
                SaleItemData detail = new SaleItemData();
                detail.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                detail.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
                detail.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
                detail.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                detail.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;
                detail.OperCode = SysEnvironment.LoginData.OperatorData.UserCode;
                if (string.IsNullOrEmpty(detail.CreateTime))
                {
                    detail.CreateTime = SysEnvironment.WorkTime;
                }
                detail.ItemData = item;
                detail.OriginalPrice = item.PriceData.RetailPrice;
                detail.DiscountType = DiscountType.NoDiscount;
                detail.SalePrice = decimal.Zero;
                detail.SaleQuantity = item.PackageQuantity;
                detail.OriginalAmount = item.SaleAmt;
                detail.SaleAmount = decimal.Zero;
                detail.IsPresented = item.IsPresented;
                detail.WarnOne = item.WarnOne;
                detail.WarnTwo = item.WarnTwo;
                detailList.Add(detail);
            }
            return detailList;
        }

        public SQLResult<SaleOrderData> ConvertToReturnData(SaleOrderData _saleOrderData)
        {
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();
            try
            {
                // The copy is changed, not the caller's order. The number gets "_1" and points
                // back to the source order number.
                result.Data = SaleOrderTool.CopySaleOrderData(_saleOrderData);
                result.Data.OrderNo = result.Data.OrderNo + "_1";
                result.Data.SourceBillNo = _saleOrderData.OrderNo;
                result.Data.SaleType = OrderType.RETURN;
                List<SaleItemData> saleItemDataList = result.Data.ItemList.FindAll(f => f.ActionType == SeleItemActionType.ReturnGoods);
                // If some rows are already marked as returned, only those are kept. The amount is
                // summed from them, and only the first payment is kept, set to that amount.
                if (saleItemDataList != null && saleItemDataList.Count > 0)
                {
                    result.Data.ItemList = saleItemDataList;
                    result.Data.SaleAmount = 0;
                    foreach (var item in saleItemDataList)
                    {
                        result.Data.SaleAmount += item.SaleRealAmount + item.AttachAmount + item.ChildAttachAmount + item.ChildddPriceAmount;
                    }
                    if (result.Data.PayList != null && result.Data.PayList.Count > 0)
                    {
                        PayItemData payItem = result.Data.PayList[0];
                        payItem.PayAmount = result.Data.SaleAmount;
                        result.Data.PayList = new List<PayItemData>();
                        result.Data.PayList.Add(payItem);
                    }
                }
                else
                {
                    // Otherwise the whole order is returned: every row is marked returned and
                    // recalculated, and every payment is negated. This branch reads PayList
                    // without a null check.
                    foreach (var item in result.Data.ItemList)
                    {
                        item.ActionType = SeleItemActionType.ReturnGoods;
                        SaleOrderTool.CalculateItemDefaultAmount(item);
                    }
                    result.Data.SaleAmount = SaleOrderTool.CalculateOrderSaleAmount(result.Data);
                    foreach (var item in result.Data.PayList)
                    {
                        item.PayAmount *= -1;
                    }
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("将订单转为退单失败，原因:{0}", ex.Message);
            }
            return result;
        }

        public List<TakeawayItemData> GetTakeawayItemDatas(TakeawayType type)
        {
            TakeawayItemQuery query = new TakeawayItemQuery();
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            query.Type = type;
            SQLResult<List<TakeawayItemData>> result = new TakeawayDao().Select(query);
            if (result.Data == null || result.Data.Count == 0)
            {
                GLog.Instance.WriteLog("未获取到餐道美团的品项绑定");
                result.Data = new List<TakeawayItemData>();
            }
            return result.Data;
        }

        private static string QuoteSqlLiteral(string value)
        {
            // The value is wrapped in single quotes with inner quotes doubled, for example O'1
            // becomes 'O''1'. Null becomes ''.
            return "'" + (value ?? string.Empty).Replace("'", "''") + "'";
        }

        private SQLResult<PayModeData> SelectPayMode(string _code)
        {
            PayModeQuery query = new PayModeQuery();
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            query.PayModeCode = _code;
            // 支付方式
            PayModeProxy proxy = new PayModeProxy();
            SQLResult<PayModeData> result = proxy.SelectById(query);
            return result;
        }


        #endregion

    }
}
