/*
 * Connects the POS's local takeaway orders with a remote takeaway service and keeps the two in
 * step. Outbound calls take one of two routes: action-named requests that Post<T> wraps in a
 * shared envelope for the configured takeaway URL, or JSON bodies posted straight to separate
 * configured endpoints for cancelling, dining out, refund decisions, abnormal-order upload and
 * push status. SaveUnreadOrder and SaveRefundOrder take in new orders: they fetch details, map
 * them with the ConvertTo methods, write through TakeawayOrderDao, and only then acknowledge the
 * order as read. The order methods report through SQLResult, where a non-blank ErrMessage marks
 * failure. Tenant and branch ids come from the logged-in operator.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.Candao.ApiResponse;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao.MeiTuan;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway
{
    /// <summary>
    /// Holds no fields, so each call stands alone and instances can be created freely. Each method
    /// reads tenant, branch and configuration from the static SysEnvironment and SysConfig at call
    /// time, so login data has to be loaded before any request is built.
    /// </summary>
    public class WSXwmProxy
    {
        /// <summary>
        /// 获取未读订单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SQLResult<GetUnreadOrderResponse> GetUnreadOrder(GetUnreadOrderRequest request)
        {
            // Passes false for logging because this is the polled call; its traffic reaches the
            // log only when the debug log setting is "1" or the response comes back null.
            return Post<GetUnreadOrderResponse>("candao.order.getUnreadOrder", request, false);
        }
        /// <summary>
        /// 获取订单详情
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SQLResult<WSXwmOrder> GetOrderDetail(GetOrderDetailRequest request)
        {
       
            // The result feeds ConvertToTakeawayOrder in both SaveUnreadOrder and
            // SaveRefundOrCancelOrderToLocal, so a failure here stops either flow before anything
            // is written locally.
            return Post<WSXwmOrder>("candao.order.getOrderDetail", request,true);
        }

        /// <summary>
        /// 标记订单已读回调
        /// </summary>
        public SQLResult<bool> OrderReadCallback(OrderReadRequest request)
        {
            // The remote side usually sends no data for this action, and in that case Post turns a
            // success status into Data = true.
            return Post<bool>("candao.order.orderReadCallback", request, true);
        }

        /// <summary>
        /// 获取退款订单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SQLResult<GetRefundOrderResponse> GetRefundOrder(GetRefundOrderRequest request)
        {
            // Not logged by default, for the same reason as GetUnreadOrder: it is the polled
            // refund list.
            return Post<GetRefundOrderResponse>("candao.order.getRefundApply", request, false);
        }
        /// <summary>
        /// 获取退款订单详情
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SQLResult<List<CanDaoRefundOrder>> GetRefundOrderDetail(GetRefundOrderDetailRequest request)
        {
            // Returns a list, but SaveRefundOrder uses only its first entry.
            return Post<List<CanDaoRefundOrder>>("candao.order.getOrderRefund", request, true);
        }
        /// <summary>
        /// 标记退款订单已读回调
        /// </summary>
        public SQLResult<bool> RefundOrderReadCallback(RefundOrderReadRequest request)
        {
            // Acknowledges refund entries only; order entries are acknowledged through
            // OrderReadCallback with a type field.
            return Post<bool>("candao.order.refundReadCallback", request, true);
        }
        /// <summary>
        /// 取消订单申请接口
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SQLResult<bool> UpdateOrderStatusApi(UpdateOrderStatusRequest request)
        {
            // Skips the Post envelope and sends a flat JSON body to the return-bill endpoint. Data
            // turns true only after the HTTP helper reports no error message. Any exception,
            // including one from missing login data, becomes ErrMessage and is logged with the
            // order id and channel.
            var tempResult = new SQLResult<bool>();
            try
            {


            // The endpoint comes from configuration, not from the takeaway URL that Post uses, so
            // the two can point at different hosts.
            var result = SysConfig.API_SX_RETURNBILL;
            var jsoninfo = new Newtonsoft.Json.Linq.JObject();
            // Tenant and branch go in separately here, while the subStoreId that UpdateOrderStatus
            // fills in is never copied into this body.
            jsoninfo["TenantId"] = SysEnvironment.LoginData.OperatorData.TenantId;
            jsoninfo["BranchId"] = SysEnvironment.LoginData.OperatorData.BranchId;
            jsoninfo["orderId"] = request.orderId;
            // Every cancellation sent from here uses this one fixed reason code, whatever the
            // caller asked for.
            jsoninfo["reasonCode"] = "2007";
            jsoninfo["channel"] = request.channel;
            // The reason text depends on the channel: "elm" gets the English word "others" and
            // every other channel gets the Chinese text.
            jsoninfo["reason"] = (request.channel == "elm" ? "others" : "其他原因");
            // The body is the JObject rendered as JSON text. The third argument is passed as true
            // in every direct post in this class.
            var tempHttpResult1 = SysHttpHelper.Post(result, jsoninfo.ToString(), true);
            // An error from the HTTP layer goes back to the caller without being logged here, and
            // Data stays false.
            if (!string.IsNullOrEmpty(tempHttpResult1.ErrorMessage))
            {
                tempResult.ErrMessage = tempHttpResult1.ErrorMessage;
                return tempResult;
            }
            tempResult.Data = true;
            }
            catch (Exception ex)
            {
                // Only this path writes to the log. An HTTP-level error returns earlier with just
                // its message.
                tempResult.ErrMessage = "error from WSXwmProxy.UpdateOrderStatusApi():" + ex.Message;
                GLog.Instance.WriteLog("思迅外卖UpdateOrderStatusApi订单取消," + request.orderId + "," + request.channel + ", 调用取消订单接口失败:" + ex.ToString(), GLogEnum._Common);
            }
            return tempResult;

        }
        /// <summary>
        /// 办理订单出餐接口
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="channel"></param>
        /// <returns></returns>
        public SQLResult<bool> SxTakeAwayOrderDiningOutApi(string orderId, string channel)
        {
            var tempResult = new SQLResult<bool>();
            try
            {
                // Uses the dining-out endpoint from configuration. The body has the same tenant
                // and branch fields as a cancellation, but no reason fields.
                var result = SysConfig.API_SX_DiningOut;
                var jsoninfo = new Newtonsoft.Json.Linq.JObject();
                jsoninfo["TenantId"] = SysEnvironment.LoginData.OperatorData.TenantId;
                jsoninfo["BranchId"] = SysEnvironment.LoginData.OperatorData.BranchId;
                jsoninfo["orderId"] = orderId;
                jsoninfo["channel"] = channel;
                // Success means only that the helper reported no ErrorMessage; the response body
                // is never read.
                var tempHttpResult1 = SysHttpHelper.Post(result, jsoninfo.ToString(), true);
                if (!string.IsNullOrEmpty(tempHttpResult1.ErrorMessage))
                {
                    tempResult.ErrMessage = tempHttpResult1.ErrorMessage;
                    return tempResult;
                }
                tempResult.Data = true;
            }
            catch (Exception ex)
            {
                tempResult.ErrMessage = "error from WSXwmProxy.SxTakeAwayOrderDiningOutApi():" + ex.Message;
                GLog.Instance.WriteLog("SxTakeAwayOrderDiningOutApi订单出餐," + orderId + "," + channel + ", 调用出餐接口失败:" + ex.ToString(), GLogEnum._Common);
            }
            return tempResult;

        }

        /// <summary>
        /// 订单退款确认
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SQLResult<bool> UpdateRefundStatusApi(UpdateRefundStatusRequest request)
        {
            // Sends the store's refund decision. The status chooses both the endpoint and the
            // reason text, and request fields other than orderId, channel and status are left out
            // of the body.
            var tempResult = new SQLResult<bool>();
            try
            {
                // Starts empty and is always set by one of the two branches below before the post.
                var result = string.Empty;
                var jsoninfo = new Newtonsoft.Json.Linq.JObject();
                jsoninfo["TenantId"] = SysEnvironment.LoginData.OperatorData.TenantId;
                jsoninfo["BranchId"] = SysEnvironment.LoginData.OperatorData.BranchId;
                jsoninfo["orderId"] = request.orderId;
                jsoninfo["channel"] = request.channel;
                // Only REFUSED counts as a refusal. Every other status, including values outside
                // the named ones, goes to the agree-refund endpoint. For example, an agreed status
                // or an unknown value posts "同意退款" to API_SX_AGREEREFUND.
                if ((TakeawayCandaoOrderRefundStatus)request.status == TakeawayCandaoOrderRefundStatus.REFUSED)
                {
                    result = SysConfig.API_SX_REFUND;
                    jsoninfo["reason"] = "拒绝";
                }
                else
                {
                    result = SysConfig.API_SX_AGREEREFUND;
                    jsoninfo["reason"] = "同意退款";
                }

                var tempHttpResult1 = SysHttpHelper.Post(result, jsoninfo.ToString(), true);
                if (!string.IsNullOrEmpty(tempHttpResult1.ErrorMessage))
                {
                    tempResult.ErrMessage = tempHttpResult1.ErrorMessage;
                    return tempResult;
                }
                tempResult.Data = true;
            }
            catch (Exception ex)
            {
                // Unlike the cancellation call, a failure here is returned but not logged.
                tempResult.ErrMessage = "error from WSXwmproxy.UpdateRefundStatusApi():" + ex.Message;
            }
            return tempResult;
        }
        /// <summary>
        /// 思迅外卖异常单上传
        /// </summary>
        /// <param name="wSXwmAbnormalOrder"></param>
        /// <returns></returns>
        public SQLResult<bool> SXAbnormalOrderData(WSXwmAbnormalOrder wSXwmAbnormalOrder)
        {
            // Uploads one abnormal order. The id and sheet number go as Id and OrderId, along with
            // a channel code taken from the platform field.
            var tempResult = new SQLResult<bool>();
            try
            {
                var jsoninfo = new Newtonsoft.Json.Linq.JObject();
                jsoninfo["TenantId"] = SysEnvironment.LoginData.OperatorData.TenantId;
                jsoninfo["BranchId"] = SysEnvironment.LoginData.OperatorData.BranchId;
                jsoninfo["Id"] = wSXwmAbnormalOrder.id;
                jsoninfo["OrderId"] = wSXwmAbnormalOrder.sheetno;
                // Maps platform to a channel code: "1" or its Chinese label becomes "mt", "2" or
                // its label becomes "elm", and "3" or its label becomes "dy". Any other value,
                // such as "4" or null, sends an empty channel.
                jsoninfo["channel"] = (wSXwmAbnormalOrder.platform == "1" || wSXwmAbnormalOrder.platform == "美团订单" ? "mt" : (wSXwmAbnormalOrder.platform == "2" || wSXwmAbnormalOrder.platform == "饿了么订单" ? "elm":(wSXwmAbnormalOrder.platform == "3" || wSXwmAbnormalOrder.platform == "抖音订单"? "dy":"")));


                // Posts to the abnormal-order endpoint from configuration and reads no body from
                // the response, only the helper's error message.
                var tempHttpResult1 = SysHttpHelper.Post(SysConfig.API_SX_SXTAKEAWAY, jsoninfo.ToString(), true);
                if (!string.IsNullOrEmpty(tempHttpResult1.ErrorMessage))
                {
                    tempResult.ErrMessage = tempHttpResult1.ErrorMessage;
                    return tempResult;
                }
                tempResult.Data = true;
            }
            catch (Exception ex)
            {
                tempResult.ErrMessage = "error from WSXwmproxy.SXAbnormalOrderData():" + ex.Message;
            }
            return tempResult;
        }

        /// <summary>
        /// 更新外卖订单推送到商家pos显示状态
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="pushStatus"></param>
        /// <returns></returns>
        public SQLResult<bool> SxTakeAwayUpdatePushStatus(string orderId,int pushStatus)
        {
            // Reports the push-display state of an order to the push-status endpoint. The int goes
            // into the JSON unchanged, so its meaning is set by the caller and the remote side.
            var tempResult = new SQLResult<bool>();
            try
            {
                var jsoninfo = new Newtonsoft.Json.Linq.JObject();
                jsoninfo["TenantId"] = SysEnvironment.LoginData.OperatorData.TenantId;
                jsoninfo["BranchId"] = SysEnvironment.LoginData.OperatorData.BranchId;
                jsoninfo["OrderId"] = orderId;
                jsoninfo["PushStatus"] = pushStatus;
                var tempHttpResult1 = SysHttpHelper.Post(SysConfig.API_SX_TakeAwayUpdatePushStatus, jsoninfo.ToString(), true);
                if (!string.IsNullOrEmpty(tempHttpResult1.ErrorMessage))
                {
                    tempResult.ErrMessage = tempHttpResult1.ErrorMessage;
                    return tempResult;
                }
                tempResult.Data = true;
            }
            catch (Exception ex)
            {
                tempResult.ErrMessage = "error from WSXwmproxy.SXAbnormalOrderData():" + ex.Message;
            }
            return tempResult;
        }

        /// <summary>
        /// 骑手轨迹接口
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SQLResult<bool> UpdateDeliveryStatusApi(UpdateDeliveryStatusRequest request)
        {
            // Only forwards the request; UpdateDeliveryStatus applies the rider status locally
            // after this call succeeds.
            return Post<bool>("candao.order.updateDeliveryStatus", request, true);
        }

        /// <summary>
        /// 查询门店分单状态接口
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SQLResult<bool> GetStoreInfo(GetStoreInfoRequest request)
        {
            // Typed as bool, so unless the service sends a boolean in data, a success status with
            // no data comes back as true.
            return Post<bool>("candao.store.getStoreInfo", request, true);
        }
        /// <summary>
        /// 设置门店分单状态接口
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SQLResult<bool> PostStoreInfo(PostStoreInfoRequest request)
        {
            // Same envelope and bool handling as GetStoreInfo. Nothing local is changed.
            return Post<bool>("candao.store.postStoreInfo", request, true);
        }

        /// <summary>
        /// 设置门店营业状态接口
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SQLResult<bool> PostStoreStatus(PostStoreStatusRequest request)
        {
            // Only changes the store's business status on the remote side. The outcome is in
            // ErrMessage or Data.
            return Post<bool>("candao.store.postStoreStatus", request, true);
        }
        /// <summary>
        /// 修改门店上下线状态
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SQLResult<bool> UpdateStoreOnline(UpdateStoreOnlineRequest request)
        {
            // Forwards the online or offline change and logs the call, since isLog is true.
            return Post<bool>("candao.store.updateStoreOnline", request, true);
        }
        /// <summary>
        /// 保存未读订单到本地
        /// </summary>
        /// <returns></returns>
        public SQLResult<bool> SaveUnreadOrder(CanDaoUnreadOrder unreadOrder)
        {
            // Logs the whole unread payload before any check, so every attempt can be traced,
            // including ones that fail later.
            GLog.Instance.WriteLog("获取到思迅外卖未读订单:" + Newtonsoft.Json.JsonConvert.SerializeObject(unreadOrder), GLogEnum._Common); 
            var tempResult = new SQLResult<bool>();
            // The same DAO instance serves the existence check and the later insert or status
            // update.
            var orderDao = new TakeawayOrderDao();
            // If the existence lookup fails, the method stops before anything happens, so the
            // order stays unacknowledged on the remote side.
            var exitResult = orderDao.Exist(unreadOrder.orderId);
            if (!string.IsNullOrWhiteSpace(exitResult.ErrMessage))
            {
                tempResult.ErrMessage = exitResult.ErrMessage;
                return tempResult;
            }
            // A new order is fetched in full and inserted. A known order only gets its status
            // changed, and cancellation handling is added when needed.
            if (!exitResult.Data)
            {
                // The unread entry holds only summary fields, so the full order, with products and
                // payments, has to be fetched before it can be stored.
                var detailResult = this.GetOrderDetail(new GetOrderDetailRequest() { orderId = unreadOrder.orderId });
                if (!string.IsNullOrWhiteSpace(detailResult.ErrMessage))
                {
                    tempResult.ErrMessage = detailResult.ErrMessage;
                    return tempResult;
                }

                // A null here means the mapping threw somewhere inside. The error message names
                // the order id.
                var localOrder = this.ConvertToTakeawayOrder(detailResult.Data);
                if (localOrder == null)
                {
                    tempResult.ErrMessage = string.Format("订单[{0}]转成思迅外卖订单失败", unreadOrder.orderId);
                    return tempResult;
                }
                // The insert comes before any sale-order work or counters, so a failed insert
                // leaves no sale order or tip count behind.
                var insertResult = orderDao.Insert(localOrder);
                if (!string.IsNullOrWhiteSpace(insertResult.ErrMessage))
                {
                    tempResult.ErrMessage = insertResult.ErrMessage;
                    return tempResult;
                }
                GLog.Instance.WriteLog("定时获取思迅外卖未读订单-新增订单:" + unreadOrder.orderId + ", 状态为:" + unreadOrder.status.ToString(), GLogEnum._Common); 
                // A cancelled new order is stored but adds no counter and plays no sound.
                if (localOrder.orderStatus != TakeawayOrderStatus.已取消)
                {                   
                    // An order that arrives already confirmed becomes a local sale order at once
                    // and prints a receipt; any other order only increments the waiting tip count.
                    if(localOrder.orderStatus== TakeawayOrderStatus.SxComfirm)
                    {
                        //已确认情况，自动生成销售单，并打印小票
                        var cp= new TakeawayCandaoProxy();

                        // The true flag is passed the same way SaveRefundOrCancelOrderToLocal
                        // passes it, so both paths build the sale data in the same way. Those
                        // later checks depend on it through OrderNo.
                        SaleOrderData saleOrderData = cp.ConvertToSaleOrderData(localOrder, true);
                        // Saved as Uploaded, not None, because the sale already exists on the
                        // platform side.
                        cp.SaveToLocal(saleOrderData, UploadState.Uploaded);
                        // Prints the sale receipt with false for its second flag and passes the
                        // local order along for printing.
                        cp.PrintBill(saleOrderData, false, localOrder);
                        // Counts sit in a cache keyed by the strings "confirmed" and "unReceive",
                        // and the UI tips read them back.
                        LocalDALCacheData.Instance.Takeaway.CandaoChildTip["confirmed"].Count += 1;
                    }
                    else
                    {
                        LocalDALCacheData.Instance.Takeaway.CandaoChildTip["unReceive"].Count += 1;
                    }

                    // The auto-receive count and the sound apply to every new order that is not
                    // cancelled, confirmed or waiting.
                    SysEnvironment.CacheData.AutoReceiveCount += 1;
                    SysTool.playSound(4);
                }

            }
            else
            {
                // Stays empty unless the order is cancelled, so a plain status change passes no
                // reason to the DAO.
                var cancelReason = new List<TakeawayOrderCancelReason>();
                // Compares the remote status with the local cancelled value as ints, which relies
                // on the two enums sharing numeric values.
                if ((int)unreadOrder.status == (int)TakeawayOrderStatus.已取消)
                {
                    TakeawayOrderCancelReason reason = new TakeawayOrderCancelReason();
                    // Casts between the two reason enums by underlying value. The remote cancel
                    // text goes into CancelName, and the remote update time is kept.
                    reason.Reason = (TakeawayCancelReason)TakeawayCandaoCancelReason.CustomerCancel;
                    reason.CancelName = unreadOrder.cancelReason;
                    reason.Note = "";
                    reason.UpdateTime = unreadOrder.updateTime;
                    cancelReason.Add(reason);
                    // 已取消保存原单为退款单
                    var refundResult = SaveRefundOrCancelOrderToLocal(unreadOrder.orderId);
                    if (!string.IsNullOrWhiteSpace(refundResult.ErrMessage))
                    {
                        tempResult.ErrMessage = refundResult.ErrMessage;
                        return tempResult;
                    }
                }

                // Casts the remote status straight to the local enum, with no mapping through
                // ConvertToTakeawayOrderStatus.
                var updateResult = orderDao.UpdateOrderStatus(unreadOrder.orderId, (TakeawayOrderStatus)unreadOrder.status, cancelReason);
                if (!string.IsNullOrWhiteSpace(updateResult.ErrMessage))
                {
                    tempResult.ErrMessage = updateResult.ErrMessage;
                    return tempResult;
                }
                GLog.Instance.WriteLog("定时获取思迅外卖未读订单-修改订单:" + unreadOrder.orderId+", 状态为:" + unreadOrder.status.ToString(), GLogEnum._Common);
            }

            // Acknowledges only after the local write has succeeded. Any earlier failure returns
            // first, so the order stays unread on the remote side.
            var callResult = this.OrderReadCallback(new OrderReadRequest()
            {
                type = (int)CanDaoOrderReadCallBackType.订单,
                orderIds = new List<string>() { unreadOrder.orderId }
            });
            if (!string.IsNullOrWhiteSpace(callResult.ErrMessage))
            {
                tempResult.ErrMessage = callResult.ErrMessage;
                return tempResult;
            }

            // Data is true only once storage, the optional cancel handling and the acknowledgement
            // have all succeeded.
            tempResult.Data = true;
            return tempResult;
        }
        /// <summary>
        /// 保存退款和取消订单到本地退款订单
        /// </summary>
        public SQLResult<bool> SaveRefundOrCancelOrderToLocal(string orderId)
        {
            // Writes a local return order for a cancelled or refunded takeaway order, but only
            // when its sale order already exists locally.
            GLog.Instance.WriteLog("保存思迅外卖退款或取消的单到本地退款单:orderId：" + orderId, GLogEnum._Common);
            var tempResult = new SQLResult<bool>();
            // Fetches the order again, even though callers just handled it, so the return is built
            // from the current remote state.
            var detailResult = this.GetOrderDetail(new GetOrderDetailRequest() { orderId = orderId });
            if (!string.IsNullOrWhiteSpace(detailResult.ErrMessage))
            {
                tempResult.ErrMessage = detailResult.ErrMessage;
                return tempResult;
            }

            // Unlike SaveUnreadOrder, there is no null check after this conversion, so a failed
            // mapping reaches ConvertToSaleOrderData as null.
            var _TakeawayOrderData = ConvertToTakeawayOrder(detailResult.Data);
            var cp = new TakeawayCandaoProxy();
            // Uses the same true flag as the auto-confirm path in SaveUnreadOrder, so OrderNo
            // comes out the same and the existence check below can find the sale saved there.
            var saleOrderData = cp.ConvertToSaleOrderData(_TakeawayOrderData, true);
            SaleOrderProxy sop = new SaleOrderProxy();

            // Only the Data flag is read. A lookup error counts as "not found" and lands in the
            // log-only branch.
            var exitSale = sop.Exist(saleOrderData.OrderNo);
            if (exitSale.Data)
            {
                #region 退单
                // Builds return data from the sale data. An error, or null data, sets ErrMessage
                // but still ends with Data = true.
                var result = cp.ConvertToReturnData(saleOrderData);
                if (string.IsNullOrEmpty(result.ErrMessage))
                {
                    if (result.Data != null)
                    {
                        // Guards against a duplicate. This method runs both when a cancellation
                        // comes in and after every refund intake, so a return that is already
                        // saved is neither saved nor printed again.
                        if (!sop.Exist(result.Data.OrderNo).Data)
                        {
                            // Saved with UploadState.None, unlike the sale, so it waits for a
                            // later upload.
                            cp.SaveToLocal(result.Data, UploadState.None);
                            cp.PrintReturnOrder(result.Data);
                        }
                    }
                    else
                    {
                        tempResult.ErrMessage = string.Format("订单[{0}]转成退项订单时返回空订单", orderId);
                        GLog.Instance.WriteLog("保存思迅外卖退款或取消的单到本地退款单 CandaoProxy.SaveRefundOrCancelOrderToLocal:" + tempResult.ErrMessage, GLogEnum._Common);
                    } 
                }
                else
                {
                    tempResult.ErrMessage = string.Format("订单[{0}]转成退项订单时出错，原因:{1}", orderId, result.ErrMessage);
                    GLog.Instance.WriteLog("保存思迅外卖退款或取消的单到本地退款单 CandaoProxy.SaveRefundOrCancelOrderToLocal:" + tempResult.ErrMessage, GLogEnum._Common);
                } 
                #endregion
            }
            else
            {
                // A missing local sale is only logged. It sets no ErrMessage, so callers treat
                // this case as success.
                GLog.Instance.WriteLog("保存思迅外卖退款或取消的单到本地退款单失败：本地未有订单[" + orderId + "]的销售单。", GLogEnum._Common);
            }
            // Set on every path that reaches the end. Callers have to read ErrMessage, not Data,
            // to spot a failed return conversion.
            tempResult.Data = true;
            return tempResult;

        }
        /// <summary>
        /// 保存退款订单到本地
        /// </summary>
        /// <returns></returns>
        public SQLResult<bool> SaveRefundOrder(CanDaoRefundApplyOrder refundApplyOrder)
        {
            // Logs the refund application before the checks, the same way SaveUnreadOrder does for
            // orders.
            GLog.Instance.WriteLog("获取到思迅外卖退款订单:" + Newtonsoft.Json.JsonConvert.SerializeObject(refundApplyOrder), GLogEnum._Common); 
            var tempResult = new SQLResult<bool>();
            var orderDao = new TakeawayOrderDao();
            // A refund is accepted only for an order already stored locally, so order intake has
            // to run before refund intake for that order.
            var exitResult = orderDao.Exist(refundApplyOrder.orderId);
            if (!string.IsNullOrWhiteSpace(exitResult.ErrMessage))
            {
                tempResult.ErrMessage = exitResult.ErrMessage;
                return tempResult;
            }
            // An unknown order is reported and left unacknowledged.
            if (!exitResult.Data)
            {
                tempResult.ErrMessage = "订单不存在";
                return tempResult;
            }

            // Passes fromType from the application along with the order id, so the detail lookup
            // names the same source as the application.
            var detailResult = this.GetRefundOrderDetail(new GetRefundOrderDetailRequest() { orderId = refundApplyOrder.orderId, fromType = refundApplyOrder.fromType });
            if (!string.IsNullOrWhiteSpace(detailResult.ErrMessage))
            {
                tempResult.ErrMessage = detailResult.ErrMessage;
                return tempResult;
            }
            // Both a null list and an empty list stop here, before any local change.
            if (detailResult.Data == null || detailResult.Data.Count == 0)
            {
                tempResult.ErrMessage = "不存在退款数据详情";
                return tempResult;
            }
            // Only the first refund entry is applied. Any further entries in the list are ignored.
            var canDaoRefundOrder = detailResult.Data.FirstOrDefault();

            var refundOrder = new List<TakeawayOrderRefundReason>();
            // A status other than agreed stores a full reason record. An agreed refund passes an
            // empty reason list to the DAO.
            if (canDaoRefundOrder.status != TakeawayCandaoOrderRefundStatus.已同意退款)
            {
                TakeawayOrderRefundReason reason = new TakeawayOrderRefundReason();
                // Both status and type are cast by number from the remote enums to the local ones.
                reason.status = (TakeawayOrderRefundStatus)canDaoRefundOrder.status;
                reason.refundType = (TakeawayRefundType)canDaoRefundOrder.refundType;
                reason.refundId = canDaoRefundOrder.refundId;
                reason.refundReason = canDaoRefundOrder.refundReason;
                reason.refuseReason = canDaoRefundOrder.refuseReason;
                reason.agreeReason = canDaoRefundOrder.agreeReason;
                reason.refundPrice = canDaoRefundOrder.refundPrice;
                // The remote refund entry has no phone field, so it is stored as empty.
                // UpdateRefundStatus copies the phone from its request instead.
                reason.consigneePhone = "";

                // A null product list leaves orderRefundProducts unset rather than making an empty
                // list.
                if (canDaoRefundOrder.orderRefundProducts != null)
                {
                    reason.orderRefundProducts = new List<TakeawayOrderRefundProduct>();
                    foreach (var product in canDaoRefundOrder.orderRefundProducts)
                    {
                        reason.orderRefundProducts.Add(ConvertToTakeawayOrderRefundProduct(product));
                    }
                }

                refundOrder.Add(reason);
            }

            // Uses the order id from the detail entry, not the one from the application, together
            // with the remote status cast to the local enum.
            var result = orderDao.UpdateRefundStatus(canDaoRefundOrder.orderId, ((TakeawayOrderRefundStatus)canDaoRefundOrder.status), refundOrder);
            if (!string.IsNullOrWhiteSpace(result.ErrMessage))
            {
                tempResult.ErrMessage = result.ErrMessage;
                return tempResult;
            }
            GLog.Instance.WriteLog("定时获取思迅外卖退款订单-修改订单:" + refundApplyOrder.orderId + ", 状态为:" + refundApplyOrder.status.ToString(), GLogEnum._Common);
            // Acknowledges the refund only after the local update has succeeded.
            var refundCallResult = RefundOrderReadCallback(new RefundOrderReadRequest()
            {
                orderIds = new List<string>() { refundApplyOrder.orderId }
            });
            if (!string.IsNullOrWhiteSpace(refundCallResult.ErrMessage))
            {
                tempResult.ErrMessage = refundCallResult.ErrMessage;
                return tempResult;
            }

            // Runs last. Its result is not checked, so this method reports success even when
            // writing the return order fails.
            SaveRefundOrCancelOrderToLocal(refundApplyOrder.orderId);
            tempResult.Data = true;
            return tempResult;

        }
        /// <summary>
        /// 更新订单状态
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SQLResult<bool> UpdateOrderStatus(UpdateOrderStatusRequest request,bool ib_CanCelUp=true)
        {
            // With ib_CanCelUp true, only the remote cancellation is sent and no local record
            // changes. With it false, only the local status is written. The two branches never run
            // together.
            var tempResult = new SQLResult<bool>();
            try
            {
                if(string.IsNullOrEmpty(request.subStoreId))
                {
                    // Fills a missing subStoreId as tenant and branch joined by an underscore. For
                    // example, tenant 12 and branch 3 give "12_3".
                    request.subStoreId = $"{ SysEnvironment.LoginData.OperatorData.TenantId}_{ SysEnvironment.LoginData.OperatorData.BranchId}";
                }
                //调用思迅外卖的订单状态回调到平台
                if (ib_CanCelUp)
                {
                    // UpdateOrderStatusApi builds its own body, so request.status and the cancel
                    // fields are not sent on this path.
                    var canDaoResult = UpdateOrderStatusApi(request);
                    if (!string.IsNullOrWhiteSpace(canDaoResult.ErrMessage))
                    {
                        GLog.Instance.WriteLog($"更新订单状态-更新Sixun订单:{request.orderId}, 调用取消接口失败:{ canDaoResult.ErrMessage}", GLogEnum._Common);
                        tempResult.ErrMessage = canDaoResult.ErrMessage;
                        return tempResult;
                    }
                }
                else
                {
                    //更新本地思迅外卖状态
                    var orderStatus = request.status;
                    // Stays empty unless the new status is cancelled, so the DAO receives reason
                    // details only for cancellations.
                    var cancelReason = new List<TakeawayOrderCancelReason>();
                    if ((TakeawayOrderStatus)orderStatus == TakeawayOrderStatus.已取消)
                    {
                        TakeawayOrderCancelReason reason = new TakeawayOrderCancelReason();
                        // Copies the caller's own reason code, name, note and time, unlike
                        // SaveUnreadOrder, which always uses the customer-cancel reason.
                        reason.Reason = (TakeawayCancelReason)request.cancelReason;
                        reason.CancelName = request.cancelReasonName;
                        reason.Note = request.cancelNote;
                        reason.UpdateTime = request.updateTime;
                        cancelReason.Add(reason);
                    }

                    // The status is cast straight to the local enum, so the caller must already be
                    // using local numeric values.
                    var result = new TakeawayOrderDao().UpdateOrderStatus(request.orderId, (TakeawayOrderStatus)orderStatus, cancelReason);
                    if (!string.IsNullOrWhiteSpace(result.ErrMessage))
                    {
                        GLog.Instance.WriteLog($"更新订单状态-更新Sixun订单:{request.orderId}, 更新本地数据失败:{ result.ErrMessage}", GLogEnum._Common);
                        tempResult.ErrMessage = result.ErrMessage;
                        return tempResult;
                    }
                }
                // Reached only when the branch that ran has succeeded.
                tempResult.Data = true;
            }
            catch (Exception ex)
            {
                // On an exception ErrMessage carries the exception text; Data is false.
                tempResult.Data = false;
                tempResult.ErrMessage = "error from WSXwmProxy.UpdateOrderStatus():" + ex.Message;
                GLog.Instance.WriteLog($"更新订单状态-更新Sixun订单:{request.orderId}，数据:{Newtonsoft.Json.JsonConvert.SerializeObject(request)}, 异常:{ ex.ToString()}", GLogEnum._Common);
            }
            return tempResult;
        }
        /// <summary>
        /// 同意/拒绝申请退款
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SQLResult<bool> UpdateRefundStatus(UpdateRefundStatusRequest request)
        {
            // Sends the refund decision remotely first, then records it locally. If the remote
            // call fails, nothing local changes.
            var tempResult = new SQLResult<bool>();
            if(string.IsNullOrEmpty(request.subStoreId))
            {
                // Uses the same "tenant_branch" default as UpdateOrderStatus, but
                // UpdateRefundStatusApi does not send this field.
                request.subStoreId = $"{ SysEnvironment.LoginData.OperatorData.TenantId}_{ SysEnvironment.LoginData.OperatorData.BranchId}";
            }
            var candaoResult = UpdateRefundStatusApi(request);
            if (!string.IsNullOrWhiteSpace(candaoResult.ErrMessage))
            {
                tempResult.ErrMessage = candaoResult.ErrMessage;
                return tempResult;
            }

            // Uses the same rule as SaveRefundOrder: an agreed refund stores no reason record.
            var refundOrder = new List<TakeawayOrderRefundReason>();
            if ((TakeawayCandaoOrderRefundStatus)request.status != TakeawayCandaoOrderRefundStatus.已同意退款)
            {
                TakeawayOrderRefundReason reason = new TakeawayOrderRefundReason();
                // The request already carries the local types, so status and refundType are
                // assigned without casts, unlike the remote mapping in SaveRefundOrder.
                reason.status = request.status;
                reason.refundType = request.refundType;
                reason.refundId = request.refundId;
                reason.refundReason = request.refundReason;
                reason.refuseReason = request.refuseReason;
                reason.agreeReason = request.agreeReason;
                reason.refundPrice = request.refundPrice;
                reason.consigneePhone = request.consigneePhone;

                if (request.orderRefundProducts != null)
                {
                    reason.orderRefundProducts = new List<TakeawayOrderRefundProduct>();
                    foreach (var product in request.orderRefundProducts)
                    {
                        reason.orderRefundProducts.Add(ConvertToTakeawayOrderRefundProduct(product));
                    }
                }

                refundOrder.Add(reason);
            }

            // If this local update fails after the remote decision has succeeded, the two sides
            // differ, and only ErrMessage reports it.
            var result = new TakeawayOrderDao().UpdateRefundStatus(request.orderId, (request.status), refundOrder);
            if (!string.IsNullOrWhiteSpace(result.ErrMessage))
            {
                tempResult.ErrMessage = result.ErrMessage;
               
                return tempResult;
            }
            // Data is true only when both the remote decision and the local update have succeeded.
            tempResult.Data = true;
            return tempResult;
        }

        /// <summary>
        /// 骑手轨迹回传接口
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SQLResult<bool> UpdateDeliveryStatus(UpdateDeliveryStatusRequest request)
        {
            // Forwards rider status to the service and then mirrors it locally, in that order, so
            // a remote failure leaves the local record untouched.
            var tempResult = new SQLResult<bool>();
            if (string.IsNullOrEmpty(request.subStoreId))
            {
                request.subStoreId = $"{ SysEnvironment.LoginData.OperatorData.TenantId}_{ SysEnvironment.LoginData.OperatorData.BranchId}";
            }
            // This call goes through the Post envelope, unlike the refund and cancel calls, so the
            // filled-in subStoreId travels inside request.data.
            var candaoResult = UpdateDeliveryStatusApi(request);
            if (!string.IsNullOrWhiteSpace(candaoResult.ErrMessage))
            {
                tempResult.ErrMessage = candaoResult.ErrMessage;
                return tempResult;
            }
            
            // Stores the driver status, cast to the local enum, along with the delivery system
            // type, name and delivery order number.
            var result = new TakeawayOrderDao().UpdateDeliveryStatus(request.orderId, (TakeawayDriverStatus)request.driverStatus,request.deliverySysType,request.deliverySysName,request.deliveryOrderNo);
            if (!string.IsNullOrWhiteSpace(result.ErrMessage))
            {
                tempResult.ErrMessage = result.ErrMessage;
                return tempResult;
            }
           
            tempResult.Data = true;
            return tempResult;
        }
        /// <summary>
        /// 查询外卖订单
        /// </summary>
        /// <param name="_takeawayOrderQuery"></param>
        /// <param name="_pageIndex"></param>
        /// <param name="_pageSize"></param>
        /// <param name="_isGetRecCount"></param>
        /// <returns></returns>
        public PaginationResult<List<TakeawayOrder>> SelectPage(TakeawayOrderQuery _takeawayOrderQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            // A local query only. It makes no remote call, and paging follows the DAO's rules for
            // index and size.
            return new TakeawayOrderDao().SelectPage(_takeawayOrderQuery, _pageIndex, _pageSize, _isGetRecCount);
        }
        /// <summary>
        /// 请求思迅外卖接口转订单
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="actionName"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private SQLResult<T> Post<T>(string actionName, object data, bool isLog = true)
        {
            // Sends one action through the shared envelope and unwraps the response into
            // SQLResult. Every action-named method in this class goes through here.
            var _result = new SQLResult<T>();

            var request = new BaseCandaoApiRequest();
            request.actionName = actionName;
            // Stamped with local time for each call. The service type is always "pos".
            request.DateTime = DateTime.Now;
            request.serviceType = "pos";
            request.data = data;

            // Posts to the one configured takeaway URL. The action name alone decides which remote
            // operation runs.
            var result = SysHttpHelper.HttpPost<BaseCandaoApiResponse<T>>(SysConfig.TakeawayCandaoUrl, request);
            // A null result from the helper is logged with the full request, whatever isLog says,
            // and returns a generic error.
            if (result == null)
            {
                GLog.Instance.WriteLog("调用思迅外卖接口:" + actionName + "; url:" + SysConfig.TakeawayCandaoUrl + "; 参数:" + Newtonsoft.Json.JsonConvert.SerializeObject(request), GLogEnum._Common);
                _result.ErrMessage = "请求思迅外卖接口发生错误";
                return _result;
            }

            // A failed status is logged only when isLog is true or the debug setting is "1".
            // Polled calls with false still return the error in ErrMessage.
            if (isLog || EasyConfig.EasyConfigCy.Instance?.Config?.logConfig?.LogDebug == "1")
            {
                GLog.Instance.WriteLog("调用思迅外卖接口:" + actionName + "; url:" + SysConfig.TakeawayCandaoUrl + "; 参数:" + Newtonsoft.Json.JsonConvert.SerializeObject(request) + "; 返回:" + Newtonsoft.Json.JsonConvert.SerializeObject(result), GLogEnum._Common);
            }
            // Any status other than 1 counts as failure, and the platform's msg becomes the error
            // text. An empty message is replaced by a generic error text.
            if (result.status != 1)
            {
                _result.ErrMessage = string.IsNullOrWhiteSpace(result.msg) ? "思迅外卖接口返回失败" : result.msg;
                return _result;
            }

            // For bool results the service may send no data. A success status then becomes true;
            // for example, OrderReadCallback with null data returns Data = true. Other types with
            // null data return default(T).
            if (result.data == null && typeof(T).Equals(typeof(bool)))
            {
                _result.Data = (T)(object)(result.status == 1);
                return _result;
            }

            // On success with data present, the value deserialized by the helper is returned as it
            // is.
            _result.Data = result.data;
            return _result;
        }
        /// <summary>
        /// 转换为本地订单数据
        /// </summary>
        /// <param name="candaoOrder"></param>
        /// <returns></returns>
        public TakeawayOrder ConvertToTakeawayOrder(WSXwmOrder candaoOrder)
        {
            // Maps a fetched order onto the local record. Tenant and branch come from the login,
            // date fields become "yyyy-MM-dd HH:mm:ss" strings, and nested objects are stored as
            // JSON text. Products and combos are flattened into one list. If any step throws, the
            // result is null.
            TakeawayOrder localTakeawayOrder = new TakeawayOrder();
            try
            {
                localTakeawayOrder.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                localTakeawayOrder.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                // Marks every order built here with this takeaway type, whatever its fromType is.
                localTakeawayOrder.TakeawayType = TakeawayType.思迅外卖;
                localTakeawayOrder.orderId = candaoOrder.orderId;
                localTakeawayOrder.orderNo = candaoOrder.orderNo;
                localTakeawayOrder.extOrderId = candaoOrder.extOrderId;
                localTakeawayOrder.extOrderNo = candaoOrder.extOrderNo;
                localTakeawayOrder.sn = candaoOrder.sn;
                localTakeawayOrder.thirdSn = candaoOrder.thirdSn;
                localTakeawayOrder.storeId = candaoOrder.storeId;
                localTakeawayOrder.subStoreId = candaoOrder.subStoreId;
                localTakeawayOrder.storeName = candaoOrder.storeName;
                localTakeawayOrder.brandId = candaoOrder.brandId;
                localTakeawayOrder.brandName = candaoOrder.brandName;
                localTakeawayOrder.menuId = candaoOrder.menuId;
                localTakeawayOrder.counts = candaoOrder.counts;
                localTakeawayOrder.longitude = candaoOrder.longitude;
                localTakeawayOrder.latitude = candaoOrder.latitude;
                localTakeawayOrder.name = candaoOrder.name;
                localTakeawayOrder.phone = candaoOrder.phone;
                localTakeawayOrder.hiddenPhone = candaoOrder.hiddenPhone;
                localTakeawayOrder.takeNo = candaoOrder.takeNo;
                localTakeawayOrder.tableNum = candaoOrder.tableNum;
                localTakeawayOrder.address = candaoOrder.address;
                localTakeawayOrder.businessType = candaoOrder.businessType;
                // Enum fields are cast by number, so an unexpected remote value is carried through
                // without a check.
                localTakeawayOrder.orderType = (TakeawayOrderType)candaoOrder.orderType;
                localTakeawayOrder.book = candaoOrder.book;
                // A missing time becomes an empty string rather than a default date, and the same
                // holds for the order, finish and order-date fields below.
                localTakeawayOrder.sendTime = (candaoOrder.sendTime.HasValue ? candaoOrder.sendTime.Value.ToString("yyyy-MM-dd HH:mm:ss") : "");
                localTakeawayOrder.fromType = candaoOrder.fromType;
                // Unlike the casts around it, the status goes through a mapping, so any unlisted
                // remote status becomes the local unknown value.
                localTakeawayOrder.orderStatus = ConvertToTakeawayOrderStatus(candaoOrder.orderStatus);
                localTakeawayOrder.orderTime = (candaoOrder.orderTime.HasValue ? candaoOrder.orderTime.Value.ToString("yyyy-MM-dd HH:mm:ss") : "");
                localTakeawayOrder.finishTime = (candaoOrder.finishTime.HasValue ? candaoOrder.finishTime.Value.ToString("yyyy-MM-dd HH:mm:ss") : "");
                localTakeawayOrder.orderDate = (candaoOrder.orderDate.HasValue ? candaoOrder.orderDate.Value.ToString("yyyy-MM-dd HH:mm:ss") : "");
                // OperDate is the local conversion time, not a remote field.
                localTakeawayOrder.OperDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                localTakeawayOrder.userNote = candaoOrder.userNote;
                localTakeawayOrder.payType = (int)candaoOrder.payType;
                localTakeawayOrder.isPayed = candaoOrder.isPayed;
                localTakeawayOrder.currency = candaoOrder.currency;
                localTakeawayOrder.isInvoice = candaoOrder.isInvoice;
                localTakeawayOrder.invoiceType = (TakeawayInvoiceType)candaoOrder.invoiceType;
                localTakeawayOrder.invoice = candaoOrder.invoice;
                localTakeawayOrder.taxNo = candaoOrder.taxNo;
                // Normalizes the people count. A value of 99, or 0 or below except -10, becomes 1;
                // 88 becomes 1; -10 becomes 11; anything else stays. For example, 0 gives 1, -3
                // gives 1, -10 gives 11 and 4 gives 4.
                if (candaoOrder.peopleNum == 99 || (candaoOrder.peopleNum <= 0 && candaoOrder.peopleNum != -10))
                {
                    localTakeawayOrder.peopleNum = 1; //小票打印配送单不显示备注，如果需要显示，将该值改成非1即可
                }
                else if (candaoOrder.peopleNum == 88)
                {
                    localTakeawayOrder.peopleNum = 1; //小票打印配送单只显示商家联系方式
                }
                else if (candaoOrder.peopleNum == -10)
                {
                    localTakeawayOrder.peopleNum = 11;
                }
                else
                {
                    localTakeawayOrder.peopleNum = candaoOrder.peopleNum;
                }

                // A blank user note gets a default that tests the raw people count, not the
                // normalized one.
                if (string.IsNullOrWhiteSpace(localTakeawayOrder.userNote))
                {
                    // Uses the same test as the first people-count branch. For 99, 0 or -3 the
                    // note says cutlery is not needed; for 88, -10 or 4 it says cutlery is needed.
                    if (candaoOrder.peopleNum == 99 || (candaoOrder.peopleNum <= 0 && candaoOrder.peopleNum != -10))
                    {
                        localTakeawayOrder.userNote = "顾客不需要餐具";
                    }
                    else
                    {
                        localTakeawayOrder.userNote = "顾客需要餐具";
                    }

                }

                localTakeawayOrder.weight = candaoOrder.weight;
                localTakeawayOrder.isThirdDistribute = candaoOrder.isThirdDistribute;
                localTakeawayOrder.distributeTypeCode = candaoOrder.distributeTypeCode;
                localTakeawayOrder.price = candaoOrder.price;
                localTakeawayOrder.originPrice = candaoOrder.originPrice;
                localTakeawayOrder.productPrice = candaoOrder.productPrice;
                localTakeawayOrder.realTimeProductPrice = candaoOrder.realTimeProductPrice;
                localTakeawayOrder.deliveryFee = candaoOrder.deliveryFee;
                localTakeawayOrder.mealFee = candaoOrder.mealFee;
                localTakeawayOrder.discountPrice = candaoOrder.discountPrice;
                localTakeawayOrder.merchantBearPrice = candaoOrder.merchantBearPrice;
                localTakeawayOrder.thirdPlatformBearPrice = candaoOrder.thirdPlatformBearPrice;
                localTakeawayOrder.agentBearPrice = candaoOrder.agentBearPrice;
                localTakeawayOrder.commission = candaoOrder.commission;
                localTakeawayOrder.allowanceServiceFee = candaoOrder.allowanceServiceFee;
                localTakeawayOrder.baseLogisticsServiceFee = candaoOrder.baseLogisticsServiceFee;
                localTakeawayOrder.distanceIncreaseFee = candaoOrder.distanceIncreaseFee;
                localTakeawayOrder.timeIntervalMarkUpFee = candaoOrder.timeIntervalMarkUpFee;
                localTakeawayOrder.merchantPrice = candaoOrder.merchantPrice;
                localTakeawayOrder.userChannel = candaoOrder.userChannel;
                localTakeawayOrder.thirdUserId = candaoOrder.thirdUserId;
                localTakeawayOrder.userId = candaoOrder.userId;
                localTakeawayOrder.registerPhone = candaoOrder.registerPhone;
                localTakeawayOrder.isStoreFirstOrder = candaoOrder.isStoreFirstOrder;
                localTakeawayOrder.isBrandFirstOrder = candaoOrder.isBrandFirstOrder;
                localTakeawayOrder.RefundStatus = candaoOrder.RefundStatus;
                if (candaoOrder.userExtInfo != null)
                {
                    // User info, discounts and drivers are stored as JSON strings only when
                    // present. Otherwise the local fields keep their defaults.
                    localTakeawayOrder.userExtInfo = Newtonsoft.Json.JsonConvert.SerializeObject(candaoOrder.userExtInfo);
                }
                if (candaoOrder.discounts != null)
                {
                    localTakeawayOrder.discounts = Newtonsoft.Json.JsonConvert.SerializeObject(candaoOrder.discounts);
                }

                localTakeawayOrder.deliverySysType = candaoOrder.deliverySysType;
                localTakeawayOrder.deliverySysName = candaoOrder.deliverySysName;
                localTakeawayOrder.driverStatus = (TakeawayDriverStatus)candaoOrder.driverStatus;
                localTakeawayOrder.deliveryOrderNo = candaoOrder.deliveryOrderNo;

                if (candaoOrder.orderDrivers != null)
                {
                    localTakeawayOrder.orderDrivers = Newtonsoft.Json.JsonConvert.SerializeObject(candaoOrder.orderDrivers);
                }
                localTakeawayOrder.virtualMerchantPrice = candaoOrder.virtualMerchantPrice;
                localTakeawayOrder.virtualCommission = candaoOrder.virtualCommission;

                // A null product list leaves products as it was on the new order, with no empty
                // list created.
                if (candaoOrder.products != null)
                {
                    localTakeawayOrder.products = localTakeawayOrder.products ?? new List<TakeawayOrderSaleItem>();
                    // The row counter is shared by top-level products and their combos, so row
                    // numbers are unique across the whole flattened list.
                    int RowNo = 0;
                    foreach (var product in candaoOrder.products)
                    {
                        // The counter goes by ref, so each call advances it by one for the product
                        // plus one for each of its combos.
                        var saleItem = ConvertToTakeawayOrderSaleItem(product, ref RowNo);
                        // A product whose mapping failed comes back null and is dropped, but the
                        // row number it consumed is not reused.
                        if (saleItem != null)
                        {
                            saleItem.TenantId = localTakeawayOrder.TenantId;
                            saleItem.BranchId = localTakeawayOrder.BranchId;
                            saleItem.orderId = candaoOrder.orderId;
                            saleItem.extOrderId = candaoOrder.extOrderId;
                            saleItem.extOrderNo = candaoOrder.extOrderNo;
                            saleItem.orderNo = candaoOrder.orderNo;
                            saleItem.FromType = candaoOrder.fromType;
                            localTakeawayOrder.products.Add(saleItem);
                            // Combo rows go into the same list straight after their parent. For
                            // example, product A with two combos, then product B, gives rows 1
                            // (A), 2 and 3 (combos whose parent row is 1), and 4 (B).
                            if (saleItem.combos != null)
                            {
                                foreach (var combo in saleItem.combos)
                                {
                                    combo.TenantId = localTakeawayOrder.TenantId;
                                    combo.BranchId = localTakeawayOrder.BranchId;
                                    combo.orderId = candaoOrder.orderId;
                                    combo.extOrderId = candaoOrder.extOrderId;
                                    combo.extOrderNo = candaoOrder.extOrderNo;
                                    combo.orderNo = candaoOrder.orderNo;
                                    combo.FromType = candaoOrder.fromType;
                                    // Combo entries were already mapped by the combo overload, so
                                    // only order-level identifiers are added here.
                                    localTakeawayOrder.products.Add(combo);
                                }
                            }
                        }
                    }
                }

                if (candaoOrder.paymentDetails != null)
                {
                    localTakeawayOrder.paymentDetails = localTakeawayOrder.paymentDetails ?? new List<TakeawayOrderPayDetail>();
                    // Payment rows use their own counter starting at 0, separate from product row
                    // numbers.
                    int RowNo = 0;
                    foreach (var detail in candaoOrder.paymentDetails)
                    {
                        var orderPayDetail = ConvertToTakeawayOrderPayDetail(detail, ref RowNo);
                        // The pay-detail result is used without a null check, so a failed detail
                        // mapping throws here. The catch below then turns the whole order into
                        // null.
                        orderPayDetail.TenantId = localTakeawayOrder.TenantId;
                        orderPayDetail.BranchId = localTakeawayOrder.BranchId;
                        orderPayDetail.orderId = candaoOrder.orderId;
                        orderPayDetail.extOrderId = candaoOrder.extOrderId;
                        orderPayDetail.extOrderNo = candaoOrder.extOrderNo;
                        orderPayDetail.orderNo = candaoOrder.orderNo;
                        orderPayDetail.FromType = candaoOrder.fromType;
                        localTakeawayOrder.paymentDetails.Add(orderPayDetail);
                    }
                }

            }
            catch (Exception ex)
            {
                // On any mapping failure the whole order becomes null, so callers must cope with
                // null; SaveUnreadOrder stops before Insert and leaves the order unread.
                GLog.Instance.WriteLog("转成思迅外卖订单异常,原因:" + ex.Message, GLogEnum._Exception); 
                return null;
            }

            return localTakeawayOrder;
        }
        /// <summary>
        /// 转成本地外卖订单商品
        /// </summary>
        /// <param name="candaoOrderProduct"></param>
        /// <param name="rowNo"></param>
        /// <returns></returns>
        public TakeawayOrderSaleItem ConvertToTakeawayOrderSaleItem(CandaoOrderProduct candaoOrderProduct, ref int rowNo)
        {
            // Maps one top-level product and its combos. The row counter is advanced before the
            // mapping, so a failure still uses up a number.
            TakeawayOrderSaleItem saleItem = new TakeawayOrderSaleItem();
            try
            {
                rowNo++;
                saleItem.RowNo = rowNo;
                // A top-level product always has parent row 0. Combo rows point at their parent's
                // row.
                saleItem.PRowNo = 0;
                saleItem.pid = candaoOrderProduct.pid;
                saleItem.subPid = candaoOrderProduct.subPid;
                saleItem.upc = candaoOrderProduct.upc;
                saleItem.isDiscount = candaoOrderProduct.isDiscount;
                saleItem.name = candaoOrderProduct.name;
                saleItem.price = candaoOrderProduct.price;
                saleItem.totalPrice = candaoOrderProduct.totalPrice;
                saleItem.realTimePrice = candaoOrderProduct.realTimePrice;
                saleItem.realTimeTotalPrice = candaoOrderProduct.realTimeTotalPrice;
                saleItem.num = candaoOrderProduct.num;
                saleItem.boxNum = candaoOrderProduct.boxNum;
                saleItem.boxPrice = candaoOrderProduct.boxPrice;
                saleItem.productTagUid = candaoOrderProduct.productTagUid;
                saleItem.productTagName = candaoOrderProduct.productTagName;
                saleItem.bagNo = candaoOrderProduct.bagNo;
                saleItem.taxRate = candaoOrderProduct.taxRate;
                saleItem.taxCategoryCode = candaoOrderProduct.taxCategoryCode;
                saleItem.type = candaoOrderProduct.type;
                saleItem.extTag = candaoOrderProduct.extTag;
                // SKUs and properties are kept as JSON text only when present.
                if (candaoOrderProduct.skus != null)
                {
                    saleItem.skus = Newtonsoft.Json.JsonConvert.SerializeObject(candaoOrderProduct.skus);
                }
                if (candaoOrderProduct.propertys != null)
                {
                    saleItem.propertys = Newtonsoft.Json.JsonConvert.SerializeObject(candaoOrderProduct.propertys);
                }
                saleItem.Memo = "";
                saleItem.OperDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                saleItem.AddPrice = 0;
                // Combos are mapped by the second overload and kept on saleItem.combos.
                // ConvertToTakeawayOrder then adds them to the flat product list.
                if (candaoOrderProduct.combos != null)
                {
                    // Holds the parent's row before the loop moves the shared counter on, so every
                    // combo gets the same parent row. For example, a parent at row 5 gives combos
                    // at rows 6 and 7, both with parent row 5.
                    int myRowNo = rowNo;//保存父级的行号，用于子项指定父级行号
                    saleItem.combos = new List<TakeawayOrderSaleItem>();
                    foreach (var combo in candaoOrderProduct.combos)
                    {
                        // A failed combo comes back null and is still added here.
                        // ConvertToTakeawayOrder then sets fields on it, which throws and leaves
                        // the whole order null.
                        var subItem = ConvertToTakeawayOrderSaleItem(combo, myRowNo, ref rowNo);
                        saleItem.combos.Add(subItem);
                    }
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("转成思迅外卖订单异常,原因:" + ex.Message, GLogEnum._Exception); 
                // A failure anywhere in the product, including in its combos, drops the whole
                // product, because the combos list belongs to it.
                return null;
            }
            return saleItem;
        }
        /// <summary>
        /// 转成本地外卖订单商品
        /// </summary>
        /// <param name="candaocombo"></param>
        /// <param name="pRowNo"></param>
        /// <param name="rowNo"></param>
        /// <returns></returns>
        public TakeawayOrderSaleItem ConvertToTakeawayOrderSaleItem(CandaoOrderProductCombo candaocombo, int pRowNo, ref int rowNo)
        {
            // Maps one combo entry as a child row. It keeps identity, name, price, quantity, SKUs,
            // properties and add-price, and zeroes or blanks the rest.
            TakeawayOrderSaleItem saleItem = new TakeawayOrderSaleItem();
            try
            {
                rowNo++;
                saleItem.RowNo = rowNo;
                // Links the child to its parent through the parent row passed in, not through the
                // shared counter.
                saleItem.PRowNo = pRowNo;
                saleItem.pid = candaocombo.pid;
                saleItem.subPid = candaocombo.subPid;
                // Fields the combo source does not carry are set to empty text or zero, so stored
                // rows never hold nulls for them.
                saleItem.upc = "";
                saleItem.isDiscount = false;
                saleItem.name = candaocombo.name;
                saleItem.price = candaocombo.price;
                // Total and real-time prices are zero, so a combo row adds nothing to totals taken
                // from those fields. Its extra cost is kept separately in AddPrice.
                saleItem.totalPrice = 0;
                saleItem.realTimePrice = 0;
                saleItem.realTimeTotalPrice = 0;
                saleItem.num = candaocombo.num;
                saleItem.boxNum = 0;
                saleItem.boxPrice = 0;
                saleItem.productTagUid = 0;
                saleItem.productTagName = "";
                saleItem.bagNo = "";
                saleItem.taxRate = "";
                saleItem.taxCategoryCode = "";
                saleItem.extTag = "";
                if (candaocombo.skus != null)
                {
                    saleItem.skus = Newtonsoft.Json.JsonConvert.SerializeObject(candaocombo.skus);
                }
                if (candaocombo.propertys != null)
                {
                    saleItem.propertys = Newtonsoft.Json.JsonConvert.SerializeObject(candaocombo.propertys);
                }
                saleItem.Memo = "";
                saleItem.OperDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // The combo's add-price is kept here, while top-level products always get 0.
                saleItem.AddPrice = candaocombo.addPrice;
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("转成思迅外卖订单异常,原因:" + ex.Message, GLogEnum._Exception); 
                return null;
            }
            return saleItem;
        }
        /// <summary>
        /// 转成本地外卖订单支付明细
        /// </summary>
        /// <param name="candaoPaymentDetail"></param>
        /// <param name="rowNo"></param>
        /// <returns></returns>
        public TakeawayOrderPayDetail ConvertToTakeawayOrderPayDetail(CandaoPaymentDetail candaoPaymentDetail, ref int rowNo)
        {

            // Maps one payment entry. Its row number comes from the payment counter that
            // ConvertToTakeawayOrder passes in.
            TakeawayOrderPayDetail orderPayDetail = new TakeawayOrderPayDetail();
            try
            {
                rowNo++;
                orderPayDetail.RowNo = rowNo;
                // PaymentId is fixed at 0 and is not taken from the remote entry.
                orderPayDetail.PaymentId = 0;
                orderPayDetail.type = candaoPaymentDetail.type;
                orderPayDetail.money = candaoPaymentDetail.money;
                orderPayDetail.typeName = candaoPaymentDetail.typeName;
                orderPayDetail.tradeNo = candaoPaymentDetail.tradeNo;
                orderPayDetail.code = candaoPaymentDetail.code;
                orderPayDetail.num = candaoPaymentDetail.num;
                orderPayDetail.outTradeNo = candaoPaymentDetail.outTradeNo;
                orderPayDetail.Memo = "";
                orderPayDetail.OperDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("转成思迅外卖订单异常,原因:" + ex.Message, GLogEnum._Exception); 
                return null;
            }
            return orderPayDetail;
        }
        /// <summary>
        /// 转成本地外卖订单状态枚举
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public TakeawayOrderStatus ConvertToTakeawayOrderStatus(TakeawayCandaoOrderStatus status)
        {
            // Starts at unknown, so any remote status not listed in the switch maps to unknown.
            TakeawayOrderStatus orderstatus = TakeawayOrderStatus.未知;
            try
            {
                // The listed statuses pass through by numeric cast, which relies on the two enums
                // sharing values for them. Any other status, SxComfirm among them, takes no case
                // and stays unknown.
                switch (status)
                {
                    case TakeawayCandaoOrderStatus.异常订单:
                    case TakeawayCandaoOrderStatus.未知:
                    case TakeawayCandaoOrderStatus.待确认:
                    case TakeawayCandaoOrderStatus.Finish:
                    case TakeawayCandaoOrderStatus.成交:
                    case TakeawayCandaoOrderStatus.Cancel:
                    case TakeawayCandaoOrderStatus.已取消未生成单:
                    case TakeawayCandaoOrderStatus.退款中:
                    case TakeawayCandaoOrderStatus.退款完成:
                    case TakeawayCandaoOrderStatus.拒绝退款:
                        orderstatus = (TakeawayOrderStatus)status;
                        break;

                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("转成转成外卖订单状态异常,原因:" + ex.Message, GLogEnum._Exception); 
            }
            // Returns unknown if the cast were to throw, since the catch only logs.
            return orderstatus;
        }
        /// <summary>
        /// 转成本地外卖订单退项商品
        /// </summary>
        /// <param name="candaoOrderRefundProduct"></param>
        /// <returns></returns>
        public TakeawayOrderRefundProduct ConvertToTakeawayOrderRefundProduct(CandaoOrderRefundProduct candaoOrderRefundProduct)
        {
            // Copies ids, SKU ids, name, prices and quantity one to one. Callers add the result to
            // the refund reason's product list.
            var takeawayOrderRefundProduct = new TakeawayOrderRefundProduct();
            try
            {
                takeawayOrderRefundProduct.pid = candaoOrderRefundProduct.pid;
                takeawayOrderRefundProduct.subPid = candaoOrderRefundProduct.subPid;
                takeawayOrderRefundProduct.skuId = candaoOrderRefundProduct.skuId;
                takeawayOrderRefundProduct.subSkuId = candaoOrderRefundProduct.subSkuId;
                takeawayOrderRefundProduct.pname = candaoOrderRefundProduct.pname;
                takeawayOrderRefundProduct.price = candaoOrderRefundProduct.price;
                takeawayOrderRefundProduct.refundPrice = candaoOrderRefundProduct.refundPrice;
                takeawayOrderRefundProduct.num = candaoOrderRefundProduct.num;
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("转成本地外卖订单退款菜品异常,原因:" + ex.Message, GLogEnum._Exception); 
                // A null result here is added to the product list as null by both refund callers.
                return null;
            }
            return takeawayOrderRefundProduct;
        }
    }
}
