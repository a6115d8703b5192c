/*
 * Connects the POS's local takeaway store with the Candao platform's HTTP API. Every remote call
 * goes through the private Post helper. It wraps an action name and a payload in one request
 * envelope, posts it to the configured Candao URL and treats only response status 1 as success.
 * The local-data methods build on these calls. A polled unread order is fetched in full, converted
 * to a TakeawayOrder, inserted or status-updated in the local takeaway table, and then
 * acknowledged as read. Refund applications follow the same pattern and also produce local return
 * records. Status-change methods call the platform first and write the same change locally only
 * when that call succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.Candao.ApiResponse;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao.MeiTuan;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway;
using Microsoft.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao
{
    /// <summary>
    /// Holds no fields. Each method creates its own DAO and proxy instances, and identity and store
    /// data come from the shared SysEnvironment login data, so instances are interchangeable.
    /// </summary>
    public class CandaoProxy
    {
        public CandaoProxy() { }
        #region 获取订单
        /// <summary>
        /// 获取未读订单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SQLResult<GetUnreadOrderResponse> GetUnreadOrder(GetUnreadOrderRequest request)
        {
            // Passes false for isLog, so Post writes this exchange to the takeaway log only when
            // the debug setting is "1"; a null response is logged either way.
            return Post<GetUnreadOrderResponse>("candao.order.getUnreadOrder", request, false);
        }

        /// <summary>
        /// 获取订单详情
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SQLResult<CandaoOrder> GetOrderDetail(GetOrderDetailRequest request)
        {
            // Used by SaveUnreadOrder and SaveRefundOrCancelOrderToLocal to get the full order
            // before conversion; platform failures arrive as ErrMessage with Data left at its
            // default.
            return Post<CandaoOrder>("candao.order.getOrderDetail", request);
        }


        /// <summary>
        /// 订单已读回调
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SQLResult<bool> OrderReadCallback(OrderReadRequest request)
        {
            // Returns true when the platform answers status 1 without data, because Post maps that
            // case to true for bool results.
            return Post<bool>("candao.order.orderReadCallback", request);
        }

        /// <summary>
        /// 获取退款订单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SQLResult<GetRefundOrderResponse> GetRefundOrder(GetRefundOrderRequest request)
        {
            // Like GetUnreadOrder, this polling call is logged only under the debug setting.
            return Post<GetRefundOrderResponse>("candao.order.getRefundApply", request, false);
        }
        /// <summary>
        /// 获取退款订单详情
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SQLResult<List<CanDaoRefundOrder>> GetRefundOrderDetail(GetRefundOrderDetailRequest request)
        {
            // The platform answers with a list; SaveRefundOrder reads only its first entry.
            return Post<List<CanDaoRefundOrder>>("candao.order.getOrderRefund", request);
        }


        /// <summary>
        /// 退款订单已读回调
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SQLResult<bool> RefundOrderReadCallback(RefundOrderReadRequest request)
        {
            return Post<bool>("candao.order.refundReadCallback", request);
        }
        /// <summary>
        /// 修改订单状态
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SQLResult<bool> UpdateOrderStatusApi(UpdateOrderStatusRequest request)
        {
            // The four Update*Api calls only post to the platform. The public UpdateOrderStatus,
            // UpdateRefundStatus and UpdateDeliveryStatus wrappers call them after filling
            // subStoreId and write the local table only when they succeed.
            return Post<bool>("candao.order.updateOrderStatus", request);
        }
        /// <summary>
        /// 修改退款订单状态
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SQLResult<bool> UpdateRefundStatusApi(UpdateRefundStatusRequest request)
        {
            return Post<bool>("candao.order.updateRefundStatus", request);
        }
        /// <summary>
        /// 修改配送订单状态
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SQLResult<bool> UpdateDeliveryStatusApi(UpdateDeliveryStatusRequest request)
        {
            return Post<bool>("candao.order.updateDeliveryStatus", request);
        }
        #endregion
        #region 店铺
        /// <summary>
        /// 获取餐道店铺信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SQLResult<bool> GetStoreInfo(GetStoreInfoRequest request)
        {
            // The result is typed as bool, so callers learn only success or failure, plus the
            // error text; any payload the platform sends must deserialize as a bool.
            return Post<bool>("candao.store.getStoreInfo",request);
        }
        /// <summary>
        /// 回传餐道店铺信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SQLResult<bool> PostStoreInfo(PostStoreInfoRequest request)
        {
            return Post<bool>("candao.store.postStoreInfo", request);
        }
        /// <summary>
        /// 回传餐道店铺状态
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SQLResult<bool> PostStoreStatus(PostStoreStatusRequest request)
        {
            return Post<bool>("candao.store.postStoreStatus", request);
        }
        /// <summary>
        /// 更改餐道店铺营业状态
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SQLResult<bool> UpdateStoreOnline(UpdateStoreOnlineRequest request)
        {
            return Post<bool>("candao.store.updateStoreOnline", request);
        }

        #endregion
        #region 本地数据操作
        /// <summary>
        /// Takes one polled unread entry and returns Data true only when every step has succeeded,
        /// including the read acknowledgement. An unknown order is fetched, converted, inserted and
        /// announced. A known order has its status rewritten, and a cancellation also produces a
        /// return record. Any failure returns its ErrMessage before OrderReadCallback, so the order
        /// is not acknowledged on that pass.
        /// </summary>
        public SQLResult<bool> SaveUnreadOrder(CanDaoUnreadOrder unreadOrder)
        {
            // Logs the whole entry as JSON before any lookup, so every poll result appears in the
            // takeaway log even when a later step fails.
            GLog.Instance.WriteLog("获取到餐道未读订单:" + JsonConvert.SerializeObject(unreadOrder), GLogEnum.Takeaway);

            var result = new SQLResult<bool>();
            var dbTakeawayOrder = new LocalDAL.Takeaway.TakeawayOrderDao();
            // A failed existence lookup aborts with nothing written or acknowledged; Data false
            // alone means the order is new.
            var existOrder = dbTakeawayOrder.Exist(unreadOrder.orderId);
            if (!string.IsNullOrWhiteSpace(existOrder.ErrMessage))
            {
                result.ErrMessage = existOrder.ErrMessage;
                return result;
            }
            if (!existOrder.Data)
            {

                // From the unread entry, only its id is used to build the stored order; everything
                // persisted comes from this detail call.
                var orderRes = this.GetOrderDetail(new GetOrderDetailRequest() { orderId = unreadOrder.orderId });
                if (!string.IsNullOrWhiteSpace(orderRes.ErrMessage))
                {
                    result.ErrMessage = orderRes.ErrMessage;
                    return result;
                }
                // This conversion returns null on a conversion exception, which stops processing
                // before the order is marked read.
                var takeawayOrder = this.ConvertToTakeawayOrder(orderRes.Data);
                if (takeawayOrder == null)
                {
                    result.ErrMessage = "转成餐道订单失败";
                    return result;
                }
                // Insertion happens before any sale order, print or counter change, so a failed
                // insert leaves the tip counters and sound untouched.
                var saveOrderRes = dbTakeawayOrder.Insert(takeawayOrder);
                if (!string.IsNullOrWhiteSpace(saveOrderRes.ErrMessage))
                {
                    result.ErrMessage = saveOrderRes.ErrMessage;
                    return result;
                }

                GLog.Instance.WriteLog("定时获取餐道未读订单-新增订单:" + unreadOrder.orderId + ", 状态为:" + unreadOrder.status.ToString(), GLogEnum.Takeaway);
                // A Finished order is stored silently. Any other state plays sound 4 and
                // increments AutoReceiveCount. StoreAccepted also raises the "confirmed" tip, and
                // every remaining state raises "unReceive".
                if (takeawayOrder.orderStatus != TakeawayOrderStatus.Finished)
                {
                    if (takeawayOrder.orderStatus == TakeawayOrderStatus.StoreAccepted)
                    {
                        // An order already accepted by the store is turned into a local sale order
                        // at once, saved with UploadState.Uploaded and printed together with the
                        // takeaway order.
                        var proxy = new TakeawayCandaoProxy();
                        var saleOrder = proxy.ConvertToSaleOrderData(takeawayOrder, true);
                        proxy.SaveToLocal(saleOrder, UploadState.Uploaded, false);
                        proxy.PrintBill(saleOrder, false, takeawayOrder);
                        LocalDALCacheData.Instance.Takeaway.CandaoChildTip["confirmed"].Count += 1;
                    }
                    else
                    {
                        LocalDALCacheData.Instance.Takeaway.CandaoChildTip["unReceive"].Count += 1;
                    }
                    SysEnvironment.CacheData.AutoReceiveCount = SysEnvironment.CacheData.AutoReceiveCount + 1;
                    SysTool.playSound(4);
                }
            }
            else
            {
                // The list stays empty for every status except Cancel, and UpdateOrderStatus then
                // receives no reason records.
                var cancelReasons = new List<TakeawayOrderCancelReason>();
                if ((TakeawayCandaoOrderStatus)unreadOrder.status == TakeawayCandaoOrderStatus.Cancel)
                {
                    // The reason is always recorded as OrderByUser, with the platform's cancel
                    // text as its name, an empty note and the platform's update time.
                    TakeawayOrderCancelReason cancelReason = new TakeawayOrderCancelReason();
                    cancelReason.Reason = TakeawayCancelReason.OrderByUser;
                    cancelReason.CancelName = unreadOrder.cancelReason;
                    cancelReason.Note = "";
                    cancelReason.UpdateTime = unreadOrder.updateTime;
                    cancelReasons.Add(cancelReason);

                    // The return record is written before the local status update; a failure here
                    // stops before the order is marked read, so it is retried on the next poll.
                    var refundResult = SaveRefundOrCancelOrderToLocal(unreadOrder.orderId, false);
                    if (!string.IsNullOrWhiteSpace(refundResult.ErrMessage))
                    {
                        result.ErrMessage = refundResult.ErrMessage;
                        return result;
                    }
                }
                // Runs for every reported status of a known order, not only for changes, so
                // repeated polls of the same entry rewrite the same status.
                var updateOrderStatusSql = dbTakeawayOrder.UpdateOrderStatus(unreadOrder.orderId, unreadOrder.status, cancelReasons);
                if (!string.IsNullOrWhiteSpace(updateOrderStatusSql.ErrMessage))
                {
                    result.ErrMessage = updateOrderStatusSql.ErrMessage;
                    return result;
                }

                GLog.Instance.WriteLog("定时获取餐道未读订单-修改订单:" + unreadOrder.orderId + ", 状态为:" + unreadOrder.status.ToString(), GLogEnum.Takeaway);
            }
            // Type 0 with a single id acknowledges this order only; both the insert and the update
            // paths reach this call.
            var orderReadCallbackRes = OrderReadCallback(new OrderReadRequest
            {
                type = 0,
                orderIds = new List<string> { unreadOrder.orderId }
            });
            if (!string.IsNullOrWhiteSpace(orderReadCallbackRes.ErrMessage))
            {
                result.ErrMessage = orderReadCallbackRes.ErrMessage;
                return result;
            }
            result.Data = true;
            return result;
        }
        /// <summary>
        /// Writes a local return record for a Candao order and prints it. With isRefundProducts
        /// true, the order is read from the local takeaway table. Otherwise it is fetched again
        /// from the platform and converted. The order must already exist as a local sale order. If
        /// it does not, the method logs and returns Data false with an empty ErrMessage, which
        /// callers that check only ErrMessage (such as SaveUnreadOrder) treat as passing. Saving
        /// and printing happen only once per return OrderNo, yet Data is true for repeat calls too.
        /// </summary>
        public SQLResult<bool> SaveRefundOrCancelOrderToLocal(string orderId, bool isRefundProducts)
        {
            GLog.Instance.WriteLog($"保存餐道退款或取消的单到本地退款单:orderId：{orderId} isRefundProducts:{isRefundProducts}", GLogEnum.Takeaway);
            var result = new SQLResult<bool>();
            // This instance remains in use if the local query throws, because the catch below only
            // logs the stack trace.
            TakeawayOrder takeawayOrder = new TakeawayOrder();
            if (isRefundProducts)//如果是退货的话,直接查询order表即可
            {
                try
                {
                    var orderQuery = new TakeawayOrderQuery();
                    orderQuery.OrderId = orderId;
                    var takeawayOrderSql = new LocalDAL.Takeaway.TakeawayOrderDao().Select(orderQuery);
                    GLog.Instance.WriteLog("查询takeawayorder表OrderId:" + orderId + "结果:" + JsonConvert.SerializeObject(takeawayOrderSql), GLogEnum.Takeaway);

                    if (!string.IsNullOrWhiteSpace(takeawayOrderSql.ErrMessage))
                    {
                        result.ErrMessage = takeawayOrderSql.ErrMessage;
                        return result;
                    }
                    // Takes the first matching row and yields null when the query returns no rows
                    // or a null list.
                    takeawayOrder = takeawayOrderSql.Data?.FirstOrDefault();
                }
                catch (Exception ex)
                {
                    GLog.Instance.WriteLog("查询takeawayorder表OrderId:" + orderId + "异常:" + ex.StackTrace, GLogEnum.Takeaway);
                }

            }
            else
            {

                var orderRes = this.GetOrderDetail(new GetOrderDetailRequest() { orderId = orderId });
                if (!string.IsNullOrWhiteSpace(orderRes.ErrMessage))
                {
                    result.ErrMessage = orderRes.ErrMessage;
                    return result;
                }
                takeawayOrder = this.ConvertToTakeawayOrder(orderRes.Data);
            }
         

            var proxy = new TakeawayCandaoProxy();
            // The one-argument conversion supplies the OrderNo used to find the original sale, and
            // the input for ConvertToReturnData.
            var saleOrder = proxy.ConvertToSaleOrderData(takeawayOrder);
            var saleOrderProxy = new SaleOrderProxy();
            var saleOrderRes = saleOrderProxy.Exist(saleOrder.OrderNo);
            // A missing sale order and a failed lookup are handled alike: logged, with no error
            // returned.
            if (!saleOrderRes.Data || !string.IsNullOrEmpty(saleOrderRes.ErrMessage))
            {
                GLog.Instance.WriteLog("保存餐道退款或取消订单到本地退款单失败：本地没有找到[" + orderId + "]订单。", GLogEnum.Takeaway);
                return result;
            }

            // The return record is derived from the rebuilt sale order, not read from the stored
            // sale. Conversion errors and a null result are both reported with the order id.
            var convertRes = proxy.ConvertToReturnData(saleOrder);
            if (!string.IsNullOrEmpty(convertRes.ErrMessage))
            {
                result.ErrMessage = string.Format("订单[{0}]转成退项订单时出错，原因:{1}", orderId, convertRes.ErrMessage);
                GLog.Instance.WriteLog("保存餐道退款或取消的单到本地退款单 CandaoProxy.SaveRefundOrCancelOrderToLocal:" + result.ErrMessage, GLogEnum.Takeaway);
                return result;
            }
            if (convertRes.Data == null)
            {
                result.ErrMessage = string.Format("订单[{0}]转成退项订单时返回空订单", orderId);
                GLog.Instance.WriteLog("保存餐道退款或取消的单到本地退款单 CandaoProxy.SaveRefundOrCancelOrderToLocal:" + result.ErrMessage, GLogEnum.Takeaway);
                return result;
            }
            // Only Data of this lookup is read. A second call for the same order finds the return
            // record and skips the save and the print, so neither is duplicated.
            if (!saleOrderProxy.Exist(convertRes.Data.OrderNo).Data)
            {
                // The return record is saved with UploadState.None, unlike the Uploaded state used
                // for accepted new orders.
                proxy.SaveToLocal(convertRes.Data, UploadState.None);
                proxy.PrintReturnOrder(convertRes.Data);
              
            }
            result.Data = true;
            return result;
        }

        /// <summary>
        /// Handles one polled refund application. The order must already exist locally; otherwise
        /// "订单不存在" is returned and the application is not acknowledged. The method reads the refund
        /// detail, records the refund status (with a reason record unless it is wait), acknowledges
        /// the refund as read and then writes a return record. The outcome of that last step does
        /// not change the returned Data true.
        /// </summary>
        public SQLResult<bool> SaveRefundOrder(CanDaoRefundApplyOrder refundApplyOrder)
        {
            GLog.Instance.WriteLog("获取到餐道退款订单:" + JsonConvert.SerializeObject(refundApplyOrder), GLogEnum.Takeaway);

            var result = new SQLResult<bool>();
            var dbTakeawayOrder = new LocalDAL.Takeaway.TakeawayOrderDao();
            var existOrder = dbTakeawayOrder.Exist(refundApplyOrder.orderId);
            if (!string.IsNullOrWhiteSpace(existOrder.ErrMessage))
            {
                result.ErrMessage = existOrder.ErrMessage;
                return result;
            }
            if (!existOrder.Data)
            {

               result.ErrMessage = "订单不存在";
                return result;
            }

            // fromType from the application is sent with the order id to select the refund detail.
            var orderRes = this.GetRefundOrderDetail(new GetRefundOrderDetailRequest { orderId= refundApplyOrder.orderId, fromType= refundApplyOrder.fromType });
            if (!string.IsNullOrWhiteSpace(orderRes.ErrMessage))
            {
                result.ErrMessage = orderRes.ErrMessage;
                return result;
            }                  
            // A null or empty detail list returns an error before any local write, leaving the
            // application unacknowledged.
            if (orderRes.Data == null || orderRes.Data.Count == 0)
            {
                result.ErrMessage = "不存在退款数据详情";
                return result;
            }
            // Only the first detail entry is used; any further refunds in the list are ignored.
            var refundOrderDetail = orderRes.Data.FirstOrDefault();
            var refundReasons = new List<TakeawayOrderRefundReason>();
            // A wait status writes the status with an empty reason list; every other status adds
            // one reason record built from the detail.
            if (refundOrderDetail.status != TakeawayCandaoOrderRefundStatus.wait)
            {
                var refundReason = new TakeawayOrderRefundReason();
                // These casts copy numeric values, so the Candao and local refund enums must keep
                // the same numbering for the mapping to hold.
                refundReason.status = (TakeawayOrderRefundStatus)refundOrderDetail.status;
                refundReason.refundType = (TakeawayRefundType)refundOrderDetail.refundType;
                refundReason.refundId = refundOrderDetail.refundId;
                refundReason.refundReason = refundOrderDetail.refundReason;
                refundReason.refuseReason = refundOrderDetail.refuseReason;
                refundReason.agreeReason = refundOrderDetail.agreeReason;
                refundReason.refundPrice = refundOrderDetail.refundPrice;
                // The phone is left blank here, whereas UpdateRefundStatus copies it from its
                // request.
                refundReason.consigneePhone = "";
                if (refundOrderDetail.orderRefundProducts != null)
                {
                    refundReason.orderRefundProducts = new List<TakeawayOrderRefundProduct>();
                    foreach (var obj in refundOrderDetail.orderRefundProducts)
                    {
                        refundReason.orderRefundProducts.Add(ConvertToTakeawayOrderRefundProduct(obj));
                    }
                }
                refundReasons.Add(refundReason);
            }
            var updateRefundStatusSql = dbTakeawayOrder.UpdateRefundStatus(refundOrderDetail.orderId, (TakeawayOrderRefundStatus)refundOrderDetail.status, refundReasons);
            if (!string.IsNullOrWhiteSpace(updateRefundStatusSql.ErrMessage))
            {
                result.ErrMessage = updateRefundStatusSql.ErrMessage;
                return result;
            }

            GLog.Instance.WriteLog("定时获取餐道退款订单-修改订单:" + refundApplyOrder.orderId + ", 状态为:" + refundApplyOrder.status.ToString(), GLogEnum.Takeaway);
            // The acknowledgement is sent before the return record is written, so a failure in
            // that last step does not affect this method's result.
            var refundOrderReadCallbackRes = this.RefundOrderReadCallback(new RefundOrderReadRequest
            {
                orderIds = new List<string> { refundApplyOrder.orderId }
            });

            if (!string.IsNullOrWhiteSpace(refundOrderReadCallbackRes.ErrMessage))
            {
                result.ErrMessage = refundOrderReadCallbackRes.ErrMessage;
                return result;
            }
            // The lifted comparison makes a null product list false. For example, null gives
            // false, an empty list gives false, and two products give true. True makes
            // SaveRefundOrCancelOrderToLocal read the local table instead of calling the platform.
            bool isRefundProducts = orderRes.Data[0].orderRefundProducts?.Count>0 ;
            this.SaveRefundOrCancelOrderToLocal(refundApplyOrder.orderId, isRefundProducts);
            result.Data = true;
            return result;
        }
        /// <summary>
        /// The platform is updated first and the local table second. A platform failure leaves the
        /// local row untouched. A local failure after platform success returns an error although
        /// the platform state has already changed.
        /// </summary>
        public SQLResult<bool> UpdateOrderStatus(UpdateOrderStatusRequest request)
        {
            var result = new SQLResult<bool>();
            // A blank subStoreId is filled in place on the caller's request as "TenantId_BranchId"
            // of the logged-in operator. For example, tenant 12 and branch 3 give "12_3". The same
            // default is applied in UpdateRefundStatus and UpdateDeliveryStatus.
            if (string.IsNullOrEmpty(request.subStoreId))
            {
                request.subStoreId = $"{SysEnvironment.LoginData.OperatorData.TenantId}_{SysEnvironment.LoginData.OperatorData.BranchId}";
            }
            var apiRes = UpdateOrderStatusApi(request);
            if (!string.IsNullOrWhiteSpace(apiRes.ErrMessage))
            {
                result.ErrMessage = apiRes.ErrMessage;
                return result;
            }
            // Statuses outside the mapped set become RawOrder locally, and only a mapped Cancel
            // adds a reason record built from the request's cancel fields.
            var entityStatus = ConvertToTakeawayOrderStatus(request.status);
            var cancelReasons = new List<TakeawayOrderCancelReason>();
            if (entityStatus == TakeawayOrderStatus.Cancel)
            {
                TakeawayOrderCancelReason cancelReason = new TakeawayOrderCancelReason();
                // The numeric cancel reason is cast to the local enum, so the caller must supply
                // values from that enum's numbering.
                cancelReason.Reason = (TakeawayCancelReason)request.cancelReason;
                cancelReason.CancelName = request.cancelReasonName;
                cancelReason.Note = request.cancelNote;
                cancelReason.UpdateTime = request.updateTime;
                cancelReasons.Add(cancelReason);
            }
            var sqlRes = new LocalDAL.Takeaway.TakeawayOrderDao().UpdateOrderStatus(request.orderId, entityStatus, cancelReasons);
            if (!string.IsNullOrWhiteSpace(sqlRes.ErrMessage))
            {
                result.ErrMessage = sqlRes.ErrMessage;
                return result;
            }
            result.Data = true;
            return result;
        }
        /// <summary>
        /// Mirrors UpdateOrderStatus for refunds: the platform call comes first, then the local
        /// refund status with an optional reason record.
        /// </summary>
        public SQLResult<bool> UpdateRefundStatus(UpdateRefundStatusRequest request)
        {
            var result = new SQLResult<bool>();
            if (string.IsNullOrEmpty(request.subStoreId))
            {
                request.subStoreId = $"{SysEnvironment.LoginData.OperatorData.TenantId}_{SysEnvironment.LoginData.OperatorData.BranchId}";
            }
            var apiRes = UpdateRefundStatusApi(request);
            if (!string.IsNullOrWhiteSpace(apiRes.ErrMessage))
            {
                result.ErrMessage = apiRes.ErrMessage;
                return result;
            }
            var refundReasons = new List<TakeawayOrderRefundReason>();
            // request.status is already the local refund enum and is cast to the Candao enum only
            // for the wait comparison. A wait status is stored with no reason record.
            if ((TakeawayCandaoOrderRefundStatus)request.status != TakeawayCandaoOrderRefundStatus.wait)
            {
                var refundReason = new TakeawayOrderRefundReason();
                refundReason.status = request.status;
                refundReason.refundType = request.refundType;
                refundReason.refundId = request.refundId;
                refundReason.refundReason = request.refundReason;
                refundReason.refuseReason = request.refuseReason;
                refundReason.agreeReason = request.agreeReason;
                refundReason.refundPrice = request.refundPrice;
                refundReason.consigneePhone = request.consigneePhone;
                if (request.orderRefundProducts != null)
                {
                    refundReason.orderRefundProducts = new List<TakeawayOrderRefundProduct>();
                    foreach (var obj in request.orderRefundProducts)
                    {
                        refundReason.orderRefundProducts.Add(ConvertToTakeawayOrderRefundProduct(obj));
                    }
                }
                refundReasons.Add(refundReason);
            }
            var sqlRes = new LocalDAL.Takeaway.TakeawayOrderDao().UpdateRefundStatus(request.orderId, request.status, refundReasons);
            if (!string.IsNullOrWhiteSpace(sqlRes.ErrMessage))
            {
                result.ErrMessage = sqlRes.ErrMessage;
                return result;
            }
            result.Data = true;
            return result;
        }
        /// <summary>
        /// Mirrors UpdateOrderStatus for delivery state; no reason records are kept, only driver
        /// status and delivery system fields.
        /// </summary>
        public SQLResult<bool> UpdateDeliveryStatus(UpdateDeliveryStatusRequest request)
        {
            var result = new SQLResult<bool>();
            if (string.IsNullOrEmpty(request.subStoreId))
            {
                request.subStoreId = $"{SysEnvironment.LoginData.OperatorData.TenantId}_{SysEnvironment.LoginData.OperatorData.BranchId}";
            }
            var apiRes = UpdateDeliveryStatusApi(request);
            if (!string.IsNullOrWhiteSpace(apiRes.ErrMessage))
            {
                result.ErrMessage = apiRes.ErrMessage;
                return result;
            }
            // The numeric driver status is cast straight into TakeawayDriverStatus.
            var sqlRes = new LocalDAL.Takeaway.TakeawayOrderDao().UpdateDeliveryStatus(request.orderId,(TakeawayDriverStatus)request.driverStatus, request.deliverySysType, request.deliverySysName, request.deliveryOrderNo);
            if (!string.IsNullOrWhiteSpace(sqlRes.ErrMessage))
            {
                result.ErrMessage = sqlRes.ErrMessage;
                return result;
            }
            result.Data = true;
            return result;
        }
        #endregion
        /// <summary>
        /// Pages the local takeaway table through the DAO only; no platform call is made.
        /// </summary>
        public Microsoft.Common.PaginationResult<List<TakeawayOrder>> SelectPage(TakeawayOrderQuery _takeawayOrderQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            return new LocalDAL.Takeaway.TakeawayOrderDao().SelectPage(_takeawayOrderQuery, _pageIndex, _pageSize, _isGetRecCount);
        }
        /// <summary>
        /// Builds the platform envelope from the action name, the current local time, service type
        /// "pos" and the payload, then posts it to SysConfig.TakeawayCandaoUrl. A null response is
        /// always logged with the request and becomes a generic error. Otherwise the exchange is
        /// logged only when isLog is true or the debug flag is "1".
        /// </summary>
        private SQLResult<T> Post<T>(string actionName, object data,bool isLog=true)
        {
            var result = new SQLResult<T>();
            var req = new BaseCandaoApiRequest();
            req.actionName = actionName;
            req.DateTime = System.DateTime.Now;
            req.serviceType = "pos";
            req.data = data;
            var apiResponse = SysHttpHelper.HttpPost<BaseCandaoApiResponse<T>>(SysConfig.TakeawayCandaoUrl, req);
            if (apiResponse == null)
            {
                GLog.Instance.WriteLog("调用餐道接口:" + actionName + "; url:" + SysConfig.TakeawayCandaoUrl + "; 参数:" + JsonConvert.SerializeObject(req), GLogEnum.Takeaway);
                result.ErrMessage = "请求餐道接口发生错误";
                return result;
            }
            // The null-conditional chain treats missing configuration as debug off, so isLog alone
            // then decides.
            if (isLog || EasyConfig.EasyConfigCy.Instance?.Config?.logConfig?.LogDebug == "1")//如果开启debug弹框日志,无论怎么样都打开日志
            {
                GLog.Instance.WriteLog("调用餐道接口:" + actionName + "; url:" + SysConfig.TakeawayCandaoUrl + "; 参数:" + JsonConvert.SerializeObject(req) + "; 返回:" + JsonConvert.SerializeObject(apiResponse), GLogEnum.Takeaway);
            }
            // Only status 1 counts as success; any other value turns the platform message, or a
            // generic text when it is empty, into the error, and data is ignored.
            if (apiResponse.status != 1)
            {
                result.ErrMessage = string.IsNullOrWhiteSpace(apiResponse.msg) ? "餐道接口返回失败" : apiResponse.msg;
                return result;
            }
            // With status 1 and no data, a bool call yields true. Any other T returns Data null
            // without an error, which is why SaveRefundOrder checks its list for null.
            if (apiResponse.data == null && typeof(T).Equals(typeof(Boolean)))
            {
                result.Data = (T)(object)(apiResponse.status == 1);
                return result;
            }
            result.Data = apiResponse.data;
            return result;
        }

        /// <summary>
        /// Maps a platform order onto the local entity. Tenant and branch come from the logged-in
        /// operator, and nullable dates become "yyyy-MM-dd HH:mm:ss" strings or empty. userExtInfo,
        /// discounts and orderDrivers are stored as JSON strings only when present. Products and
        /// their combo children are flattened into one numbered list, and payment details are
        /// numbered separately.
        /// </summary>
        public TakeawayOrder ConvertToTakeawayOrder(CandaoOrder candaoOrder)
        {
            TakeawayOrder takeawayOrder = new TakeawayOrder();
            try
            {
                takeawayOrder.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                takeawayOrder.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                takeawayOrder.TakeawayType = TakeawayType.Candao;
                takeawayOrder.orderId = candaoOrder.orderId;
                takeawayOrder.orderNo = candaoOrder.orderNo;
                takeawayOrder.extOrderId = candaoOrder.extOrderId;
                takeawayOrder.extOrderNo = candaoOrder.extOrderNo;
                takeawayOrder.sn = candaoOrder.sn;
                takeawayOrder.thirdSn = candaoOrder.thirdSn;
                takeawayOrder.storeId = candaoOrder.storeId;
                takeawayOrder.subStoreId = candaoOrder.subStoreId;
                takeawayOrder.storeName = candaoOrder.storeName;
                takeawayOrder.brandId = candaoOrder.brandId;
                takeawayOrder.brandName = candaoOrder.brandName;
                takeawayOrder.menuId = candaoOrder.menuId;
                takeawayOrder.counts = candaoOrder.counts;
                takeawayOrder.longitude = candaoOrder.longitude;
                takeawayOrder.latitude = candaoOrder.latitude;
                takeawayOrder.name = candaoOrder.name;
                takeawayOrder.phone = candaoOrder.phone;
                takeawayOrder.hiddenPhone = candaoOrder.hiddenPhone;
                takeawayOrder.takeNo = candaoOrder.takeNo;
                takeawayOrder.tableNum = candaoOrder.tableNum;
                takeawayOrder.address = candaoOrder.address;
                takeawayOrder.businessType = candaoOrder.businessType;
                takeawayOrder.orderType = (TakeawayOrderType)candaoOrder.orderType;
                takeawayOrder.book = candaoOrder.book;
                takeawayOrder.sendTime = candaoOrder.sendTime.HasValue ? candaoOrder.sendTime.Value.ToString("yyyy-MM-dd HH:mm:ss") : "";
                takeawayOrder.fromType = candaoOrder.fromType;
                // Unmapped platform statuses become RawOrder through ConvertToTakeawayOrderStatus.
                takeawayOrder.orderStatus = ConvertToTakeawayOrderStatus(candaoOrder.orderStatus);
                takeawayOrder.orderTime = candaoOrder.orderTime.HasValue ? candaoOrder.orderTime.Value.ToString("yyyy-MM-dd HH:mm:ss") : "";
                takeawayOrder.finishTime = candaoOrder.finishTime.HasValue ? candaoOrder.finishTime.Value.ToString("yyyy-MM-dd HH:mm:ss") : "";
                takeawayOrder.orderDate = candaoOrder.orderDate.HasValue ? candaoOrder.orderDate.Value.ToString("yyyy-MM-dd HH:mm:ss") : "";
                takeawayOrder.OperDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                takeawayOrder.userNote = candaoOrder.userNote;
                takeawayOrder.payType = (int)candaoOrder.payType;
                takeawayOrder.isPayed = candaoOrder.isPayed;
                takeawayOrder.currency = candaoOrder.currency;
                takeawayOrder.isInvoice = candaoOrder.isInvoice;
                takeawayOrder.invoiceType = (TakeawayInvoiceType)candaoOrder.invoiceType;
                takeawayOrder.invoice = candaoOrder.invoice;
                takeawayOrder.taxNo = candaoOrder.taxNo;

                // Platform sentinel values are mapped rather than stored: 99 or any other value at
                // or below zero becomes 1 diner, 88 becomes 1, and -10 becomes 11; every other count
                // passes through unchanged. Example: 4 stays 4, 0 becomes 1, -10 becomes 11.
                if (candaoOrder.peopleNum == 99 || (candaoOrder.peopleNum <= 0 && candaoOrder.peopleNum != -10))
                {
                    takeawayOrder.peopleNum = 1;
                }
                else if (candaoOrder.peopleNum == 88)
                {
                    takeawayOrder.peopleNum = 1;
                }
                else if (candaoOrder.peopleNum == -10)
                {
                    takeawayOrder.peopleNum = 11;
                }
                else
                {
                    takeawayOrder.peopleNum = candaoOrder.peopleNum;
                }

                if (string.IsNullOrWhiteSpace(takeawayOrder.userNote))
                {
                    // This tests the raw platform peopleNum, not the mapped value, so 99 or a
                    // non-positive count other than -10 yields the no-cutlery note even though
                    // peopleNum was stored as 1. A note sent by the platform is never overwritten.
                    if (candaoOrder.peopleNum == 99 || (candaoOrder.peopleNum <= 0 && candaoOrder.peopleNum != -10))
                    {
                        takeawayOrder.userNote = "顾客不需要餐具";
                    }
                    else
                    {
                        takeawayOrder.userNote = "顾客需要餐具";
                    }
                }

                takeawayOrder.weight = candaoOrder.weight;
                takeawayOrder.isThirdDistribute = candaoOrder.isThirdDistribute;
                takeawayOrder.distributeTypeCode = candaoOrder.distributeTypeCode;
                takeawayOrder.price = candaoOrder.price;
                takeawayOrder.originPrice = candaoOrder.originPrice;
                takeawayOrder.productPrice = candaoOrder.productPrice;
                takeawayOrder.realTimeProductPrice = candaoOrder.realTimeProductPrice;
                takeawayOrder.deliveryFee = candaoOrder.deliveryFee;
                takeawayOrder.mealFee = candaoOrder.mealFee;
                takeawayOrder.discountPrice = candaoOrder.discountPrice;
                takeawayOrder.merchantBearPrice = candaoOrder.merchantBearPrice;
                takeawayOrder.thirdPlatformBearPrice = candaoOrder.thirdPlatformBearPrice;
                takeawayOrder.agentBearPrice = candaoOrder.agentBearPrice;
                takeawayOrder.commission = candaoOrder.commission;
                takeawayOrder.allowanceServiceFee = candaoOrder.allowanceServiceFee;
                takeawayOrder.baseLogisticsServiceFee = candaoOrder.baseLogisticsServiceFee;
                takeawayOrder.distanceIncreaseFee = candaoOrder.distanceIncreaseFee;
                takeawayOrder.timeIntervalMarkUpFee = candaoOrder.timeIntervalMarkUpFee;
                takeawayOrder.merchantPrice = candaoOrder.merchantPrice;
                takeawayOrder.userChannel = candaoOrder.userChannel;
                takeawayOrder.thirdUserId = candaoOrder.thirdUserId;
                takeawayOrder.userId = candaoOrder.userId;
                takeawayOrder.registerPhone = candaoOrder.registerPhone;
                takeawayOrder.isStoreFirstOrder = candaoOrder.isStoreFirstOrder;
                takeawayOrder.isBrandFirstOrder = candaoOrder.isBrandFirstOrder;

                if (candaoOrder.userExtInfo != null)
                {
                    takeawayOrder.userExtInfo = JsonConvert.SerializeObject(candaoOrder.userExtInfo);
                }
                if (candaoOrder.discounts != null)
                {
                    takeawayOrder.discounts = JsonConvert.SerializeObject(candaoOrder.discounts);
                }

                takeawayOrder.deliverySysType = candaoOrder.deliverySysType;
                takeawayOrder.deliverySysName = candaoOrder.deliverySysName;
                takeawayOrder.driverStatus = (TakeawayDriverStatus)candaoOrder.driverStatus;
                takeawayOrder.deliveryOrderNo = candaoOrder.deliveryOrderNo;

                if (candaoOrder.orderDrivers != null)
                {
                    takeawayOrder.orderDrivers = JsonConvert.SerializeObject(candaoOrder.orderDrivers);
                }

                takeawayOrder.virtualMerchantPrice = candaoOrder.virtualMerchantPrice;
                takeawayOrder.virtualCommission = candaoOrder.virtualCommission;

                // Products and combos share one counter and one list; each combo child follows its
                // parent and points to it through PRowNo. For example, A with two combos and then
                // B gives A row 1, combos rows 2 and 3 with PRowNo 1, and B row 4.
                if (candaoOrder.products != null)
                {
                    int rowNo = 0;
                    // Creates the list when it is absent, so both the product and the combo loops
                    // append to the same list.
                    takeawayOrder.products = takeawayOrder.products ?? new List<TakeawayOrderSaleItem>();
                    foreach (var obj in candaoOrder.products)
                    {
                        var saleItem = ConvertToTakeawayOrderSaleItem(obj, ref rowNo);
                        // A product whose conversion failed is skipped, but its row number was
                        // already consumed, so numbering can have gaps.
                        if (saleItem != null)
                        {
                            saleItem.TenantId = takeawayOrder.TenantId;
                            saleItem.BranchId = takeawayOrder.BranchId;
                            saleItem.orderId = candaoOrder.orderId;
                            saleItem.extOrderId = candaoOrder.extOrderId;
                            saleItem.extOrderNo = candaoOrder.extOrderNo;
                            saleItem.orderNo = candaoOrder.orderNo;
                            saleItem.FromType = candaoOrder.fromType;
                            takeawayOrder.products.Add(saleItem);
                            if (saleItem.combos != null)
                            {
                                foreach (var subSaleItem in saleItem.combos)
                                {
                                    subSaleItem.TenantId = takeawayOrder.TenantId;
                                    subSaleItem.BranchId = takeawayOrder.BranchId;
                                    subSaleItem.orderId = candaoOrder.orderId;
                                    subSaleItem.extOrderId = candaoOrder.extOrderId;
                                    subSaleItem.extOrderNo = candaoOrder.extOrderNo;
                                    subSaleItem.orderNo = candaoOrder.orderNo;
                                    subSaleItem.FromType = candaoOrder.fromType;
                                    takeawayOrder.products.Add(subSaleItem);
                                }
                            }
                        }
                    }
                }
                if (candaoOrder.paymentDetails != null)
                {
                    // Payments use their own counter, so their RowNo values start again at 1,
                    // independent of products.
                    int rowNo = 0;
                    takeawayOrder.paymentDetails = takeawayOrder.paymentDetails ?? new List<TakeawayOrderPayDetail>();
                    foreach (var obj in candaoOrder.paymentDetails)
                    {
                        var payDetail = ConvertToTakeawayOrderPayDetail(obj, ref rowNo);
                        payDetail.TenantId = takeawayOrder.TenantId;
                        payDetail.BranchId = takeawayOrder.BranchId;
                        payDetail.orderId = candaoOrder.orderId;
                        payDetail.extOrderId = candaoOrder.extOrderId;
                        payDetail.extOrderNo = candaoOrder.extOrderNo;
                        payDetail.orderNo = candaoOrder.orderNo;
                        payDetail.FromType = candaoOrder.fromType;
                        takeawayOrder.paymentDetails.Add(payDetail);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception discards the whole order and returns null; some callers pass this
                // result on without a null check.
                GLog.Instance.WriteLog("转成餐道订单异常,原因:" + ex.Message, GLogEnum.Error);
                return null;
            }
            return takeawayOrder;
        }
        /// <summary>
        /// Converts one top-level product. It takes the next shared row number and uses PRowNo 0 to
        /// mark a top-level line. skus and propertys are stored as JSON strings when present. Combo
        /// children are converted through the overload below with this item's row number as parent.
        /// An exception is logged and yields null after rowNo has already advanced.
        /// </summary>
        public TakeawayOrderSaleItem ConvertToTakeawayOrderSaleItem(CandaoOrderProduct candaoOrderProduct, ref int rowNo)
        {
            var saleItem = new TakeawayOrderSaleItem();
            try
            {

                rowNo++;
                saleItem.RowNo = rowNo;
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
              

                if (candaoOrderProduct.skus != null)
                {
                    saleItem.skus = JsonConvert.SerializeObject(candaoOrderProduct.skus);
                }
                if (candaoOrderProduct.propertys != null)
                {
                    saleItem.propertys = JsonConvert.SerializeObject(candaoOrderProduct.propertys);
                }
                saleItem.Memo = "";
                saleItem.OperDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                saleItem.AddPrice = 0;
                if (candaoOrderProduct.combos != null)
                {
                    // The parent's row number is captured before the children advance the shared
                    // counter, so every child points to this item.
                    var prowNo = rowNo;
                    saleItem.combos = new List<TakeawayOrderSaleItem>();
                    foreach (var comboSaleItem in candaoOrderProduct.combos)
                    {
                        var subSaleItem = ConvertToTakeawayOrderSaleItem(comboSaleItem, prowNo, ref rowNo);
                        saleItem.combos.Add(subSaleItem);
                    }
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("转成餐道订单异常,原因:" + ex.Message, GLogEnum.Error);
                return null;
            }
            return saleItem;
        }

        /// <summary>
        /// Converts one combo child. Fields a combo does not carry are filled with zero, empty
        /// strings or false. Only price, num, ids, name, skus, propertys and addPrice come from the
        /// platform. AddPrice is taken from addPrice here, while top-level items always get 0.
        /// Combos are not nested further.
        /// </summary>
        public TakeawayOrderSaleItem ConvertToTakeawayOrderSaleItem(CandaoOrderProductCombo candaocombo, int pRowNo, ref int rowNo)
        {
            var saleItem = new TakeawayOrderSaleItem();
            try
            {
                rowNo++;
                saleItem.RowNo = rowNo;
                saleItem.PRowNo = pRowNo;
                saleItem.pid = candaocombo.pid;
                saleItem.subPid = candaocombo.subPid;
                saleItem.upc = "";
                saleItem.isDiscount = false;
                saleItem.name = candaocombo.name;
                saleItem.price = candaocombo.price;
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
                    saleItem.skus = JsonConvert.SerializeObject(candaocombo.skus);
                }
                if (candaocombo.propertys != null)
                {
                    saleItem.propertys = JsonConvert.SerializeObject(candaocombo.propertys);
                }
                saleItem.Memo = "";
                saleItem.OperDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                saleItem.AddPrice = candaocombo.addPrice;
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("转成餐道订单异常,原因:" + ex.Message, GLogEnum.Error);
                return null;
            }
            return saleItem;
        }
        /// <summary>
        /// Numbers each payment line from the shared payment counter and sets PaymentId to 0; an
        /// exception is logged and yields null.
        /// </summary>
        public TakeawayOrderPayDetail ConvertToTakeawayOrderPayDetail(CandaoPaymentDetail candaoPaymentDetail, ref int rowNo)
        {
            var payDetail = new TakeawayOrderPayDetail();
            try
            {
                rowNo++;
                payDetail.RowNo = rowNo;
                payDetail.PaymentId = 0;
                payDetail.type = candaoPaymentDetail.type;
                payDetail.money = candaoPaymentDetail.money;
                payDetail.typeName = candaoPaymentDetail.typeName;
                payDetail.tradeNo = candaoPaymentDetail.tradeNo;
                payDetail.code = candaoPaymentDetail.code;
                payDetail.num = candaoPaymentDetail.num;
                payDetail.outTradeNo = candaoPaymentDetail.outTradeNo;
                payDetail.Memo = "";
                payDetail.OperDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("转成餐道订单异常,原因:" + ex.Message, GLogEnum.Error);
                return null;
            }
            return payDetail;
        }

        /// <summary>
        /// Casts by numeric value for the listed platform statuses only, so both enums must share
        /// those numbers. Any other value, including a platform status missing from the list, falls
        /// back to RawOrder. For example, Finished maps to the local value with Finished's number,
        /// and an unlisted status gives RawOrder.
        /// </summary>
        public TakeawayOrderStatus ConvertToTakeawayOrderStatus(TakeawayCandaoOrderStatus status)
        {
            var entityStatus = TakeawayOrderStatus.RawOrder;
            try
            {

                switch (status)
                {
                    case TakeawayCandaoOrderStatus.Cancel:
                    case TakeawayCandaoOrderStatus.UserPayed:
                    case TakeawayCandaoOrderStatus.DistributeCreated:
                    case TakeawayCandaoOrderStatus.StoreAccepted:
                    case TakeawayCandaoOrderStatus.DistributeInterrupt:
                    case TakeawayCandaoOrderStatus.ThirdDistributeAccepted:
                    case TakeawayCandaoOrderStatus.DriverArrivedAtStore:
                    case TakeawayCandaoOrderStatus.StoreMealFinished:
                    case TakeawayCandaoOrderStatus.DriverFetchedGoods:
                    case TakeawayCandaoOrderStatus.DriverPickOrder:
                    case TakeawayCandaoOrderStatus.Finished:
                        entityStatus = (TakeawayOrderStatus)status;
                        break;
                }

            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("转成转成外卖订单状态异常,原因:" + ex.Message, GLogEnum.Error);

            }
            return entityStatus;
        }

        /// <summary>
        /// Copies the eight refund product fields one to one; an exception is logged and returns
        /// null, which callers add to the list as it is.
        /// </summary>
        public TakeawayOrderRefundProduct ConvertToTakeawayOrderRefundProduct(CandaoOrderRefundProduct candaoOrderRefundProduct)
        {
            var refundProduct = new TakeawayOrderRefundProduct();
            try
            {
                refundProduct.pid = candaoOrderRefundProduct.pid;
                refundProduct.subPid = candaoOrderRefundProduct.subPid;
                refundProduct.skuId = candaoOrderRefundProduct.skuId;
                refundProduct.subSkuId = candaoOrderRefundProduct.subSkuId;
                refundProduct.pname = candaoOrderRefundProduct.pname;
                refundProduct.price = candaoOrderRefundProduct.price;
                refundProduct.refundPrice = candaoOrderRefundProduct.refundPrice;
                refundProduct.num = candaoOrderRefundProduct.num;
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("转成本地外卖订单退款菜品异常,原因:" + ex.Message, GLogEnum.Error);
                return null;
            }
            return refundProduct;
        }
    }
}
