/*
 * Receives takeaway order pushes through the BasePushProxy callbacks and applies them to the local
 * takeaway store and the sale records. UpdateItem binds each pushed JObject to a PushTakeawayOrder
 * and passes it to UpdateItem_Jalvino. That method switches on the push type: new order, order
 * status change, refund status change or rider status. A new order that the platform has already
 * accepted is converted to a sale order, saved, printed and counted. Status changes go through
 * UpdateItemByOrderStatus_Sxtakeaway, which saves, counts or cancels the order depending on its
 * status. The shared m_proxy does most conversions and queries, and these paths increment shared
 * state: the tip counters in LocalDALCacheData and SysEnvironment.CacheData.AutoReceiveCount.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RabbitQMClient;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Push;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway;
using System;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push
{
    /// <summary>
    /// 思迅外卖
    /// </summary>
    public class PushWSXOrderProxy : BasePushProxy
    {
        /// <summary>
        /// Shared proxy used by the status-change, refund and cancel paths. The new-order accept
        /// path in UpdateItem_Jalvino creates its own TakeawayWSXwmProxy instead.
        /// </summary>
        TakeawayWSXwmProxy m_proxy = new TakeawayWSXwmProxy();
        public PushWSXOrderProxy()
        {
        }
        /// <summary>
        /// Added-item pushes are only written to the log. No order is stored or printed from this
        /// callback.
        /// </summary>
        protected override void AddItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {
            GLog.Instance.WriteLog(string.Format("外卖推送AddItem:{0}", JsonConvert.SerializeObject(items)));
        }
        protected override void UpdateItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {
            GLog.Instance.WriteLog(string.Format("外卖推送UpdateItem:{0}", JsonConvert.SerializeObject(items)));
            // Each item is handled on its own, so one batch can mix push types. An item that binds
            // to null is skipped.
            foreach (JObject item in items)
            {
                // Round-trips the JObject through JSON text to bind it to the typed
                // PushTakeawayOrder.
                PushTakeawayOrder push = JsonConvert.DeserializeObject<PushTakeawayOrder>(JsonConvert.SerializeObject(item));
                if (push != null)
                    UpdateItem_Jalvino(push);
            }
        }
        protected override void DeleteItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {
        }
        /// <summary>
        /// 新增外卖订单
        /// </summary>
        /// <param name="push"></param>
        private void UpdateItem_Jalvino(PushTakeawayOrder push)
        {
            TakeawayOrderDao takeawayOrderDao = new TakeawayOrderDao();
            // The order itself arrives as a JSON string nested in the push. Every case below
            // checks wmOrder for null before using it.
            TakeawayOrder wmOrder = JsonConvert.DeserializeObject<TakeawayOrder>(push.data ?? "");
            switch (push.takeawaPushOrderType)
            {
                case TakeawaPushOrderType.推送订单:
                    if (wmOrder != null)
                    {
                        TakeawayOrder takeawayOrder = wmOrder;
                        // Every newly pushed order starts with no rider status. Rider updates
                        // arrive later through the 电召骑手状态 case.
                        takeawayOrder.driverStatus = TakeawayDriverStatus.无;
                        // Lines are adjusted before the insert, so the stored order and any sale
                        // order converted from it carry the changes. The line total is raised to
                        // at least realTimePrice × num: with realTimePrice 12 and num 3 the floor
                        // is 36, so a totalPrice of 30 becomes 36 while 40 is kept.
                        foreach (var item in takeawayOrder.products)
                        {
                            //新思迅外卖渠道 实际价格
                            if (item.totalPrice < item.realTimePrice * item.num)
                            {
                                item.totalPrice = item.realTimePrice * item.num;
                            }
                            //马上订单 去除带规格名称
                            if (takeawayOrder.TakeawayType == TakeawayType.马上订餐 && item.name.Contains("-"))
                            {
                                // Keeps only the text before the first '-'. For example,
                                // "Noodles-Large" is stored as "Noodles", and "A-B-C" becomes "A".
                                item.name = item.name.Split(new char[] { '-' })[0];
                            }
                        }

                        //新增订单-已存在则不新增数据
                        if (takeawayOrderDao.Exist(takeawayOrder.orderId).Data)
                        {

                            GLog.Instance.WriteLog("获取思迅外卖-新增订单:" + takeawayOrder.orderId + ", 已存在");
                        }
                        else
                        {
                            string.IsNullOrWhiteSpace(takeawayOrderDao.Insert(takeawayOrder).ErrMessage);
                            //自动接单 下单成功
                            GLog.Instance.WriteLog("获取思迅外卖-新增订单:" + takeawayOrder.orderId + ", 状态为:" + takeawayOrder.orderStatus);
                            // An order still in 待确认 triggers nothing more here. Any other status
                            // raises AutoReceiveCount and plays the confirmed sound. Only 已接单 also
                            // converts the order, saves the sale, prints it and reports the push
                            // status.
                            if (takeawayOrder.orderStatus != TakeawayOrderStatus.待确认)
                            {
                                if (takeawayOrder.orderStatus == TakeawayOrderStatus.已接单)
                                {
                                    TakeawayWSXwmProxy takeawayWSXwmProxy = new TakeawayWSXwmProxy();
                                    SaleOrderData order = takeawayWSXwmProxy.ConvertToSaleOrderData(takeawayOrder, true);
                                    // Saved as UploadState.Uploaded. The status-change path saves
                                    // with UploadState.None instead.
                                    takeawayWSXwmProxy.SaveToLocal(order, UploadState.Uploaded);
                                    takeawayWSXwmProxy.PrintBill(order);
                                    takeawayWSXwmProxy.DishOutBill(order);

                                    // Only the platform-accepted branch bumps this Jalvino
                                    // "confirmed" counter. Status changes below bump the Candao
                                    // counters instead, so the two tip badges are counted
                                    // separately.
                                    LocalDALCacheData.Instance.Takeaway.JalvinoChildTip["confirmed"].Count++;
                                    // Reports the push status for the converted order after the
                                    // local save and both print calls have been made.
                                    takeawayWSXwmProxy.SxTakeAwayUpdatePushStatus(order);
                                }
                                SysEnvironment.CacheData.AutoReceiveCount = SysEnvironment.CacheData.AutoReceiveCount + 1;
                                SysTool.playSound(Convert.ToInt32(Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.SoundType.推送外卖已确认提醒音));
                            }
                        }
                    }
                    break;
                case TakeawaPushOrderType.订单状态改变:
                    if (wmOrder != null)
                    {
                        // The local takeaway row gets the new status first. The converted sale
                        // order then goes to UpdateItemByOrderStatus_Sxtakeaway, which decides
                        // whether to save, count or cancel.
                        takeawayOrderDao.UpdateOrderStatus(wmOrder.orderId, wmOrder.orderStatus, null);
                        GLog.Instance.WriteLog(string.Format("思迅外卖订单-订单状态变更:{0}, 状态为:{1}", wmOrder.orderId, wmOrder.orderStatus));
                        SaleOrderData order = m_proxy.ConvertToSaleOrderData(wmOrder, true);
                        UpdateItemByOrderStatus_Sxtakeaway(wmOrder, order);
                    }
                    break;
                case TakeawaPushOrderType.退款状态改变:
                    if (wmOrder != null)
                    {
                        GLog.Instance.WriteLog(string.Format("思迅外卖订单-退款状态变更:{0}, 状态为:{1}", wmOrder.orderId, wmOrder.orderStatus));
                        // Refund statuses fall into four groups. Under review stores the reasons;
                        // revoked or refunded cancels the order; rejected returns the order to
                        // 待确认; and the completed group commits the refund against the matching
                        // sale order. Any other refund status is only logged.
                        if (wmOrder.RefundStatus == TakeawayOrderRefundStatus.退款审核中
                            || wmOrder.RefundStatus == TakeawayOrderRefundStatus.退款审核)
                        {
                            //退款审核中/退款审核
                            List<TakeawayOrderRefundReason> takeawayOrderRefundReasons = new List<TakeawayOrderRefundReason>();
                            // RefundReason is itself a JSON array string. It is parsed into the
                            // reason list that is stored with the refund status.
                            takeawayOrderRefundReasons = JsonConvert.DeserializeObject<List<TakeawayOrderRefundReason>>(wmOrder.RefundReason);
                            string.IsNullOrWhiteSpace(takeawayOrderDao.UpdateRefundStatus(wmOrder.orderId, wmOrder.RefundStatus, takeawayOrderRefundReasons).ErrMessage);
                        }
                        else if (wmOrder.RefundStatus == TakeawayOrderRefundStatus.用户撤销退款申请
                            || wmOrder.RefundStatus == TakeawayOrderRefundStatus.已退款)
                        {
                            //用户撤销退款申请/已退款
                            //约定： 4、已取消
                            takeawayOrderDao.UpdateRefundStatus(wmOrder.orderId, wmOrder.RefundStatus, null, TakeawayOrderStatus.已取消);
                        }
                        else if (wmOrder.RefundStatus == TakeawayOrderRefundStatus.拒绝退款申请
                            || wmOrder.RefundStatus == TakeawayOrderRefundStatus.拒绝退款)
                        {
                            //拒绝退款申请/拒绝退款
                            //服务器订单状态-8
                            takeawayOrderDao.UpdateRefundStatus(wmOrder.orderId, wmOrder.RefundStatus, null, TakeawayOrderStatus.待确认);
                        }
                        else if (wmOrder.RefundStatus == TakeawayOrderRefundStatus.已完成
                            || wmOrder.RefundStatus == TakeawayOrderRefundStatus.已处理
                             || wmOrder.RefundStatus == TakeawayOrderRefundStatus.平台代商家同意退款
                             || wmOrder.RefundStatus == TakeawayOrderRefundStatus.拒单商家同意退款)
                        {
                            //已完成/已处理以及平台代商家同意退款
                            SaleOrderQuery saleOrderQuery = new SaleOrderQuery();
                            // The sale order is found by using the takeaway orderId as search text
                            // within the logged-in operator's tenant, with desks, items and member
                            // info attached.
                            saleOrderQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                            saleOrderQuery.SearchText = wmOrder.orderId;
                            saleOrderQuery.IsAttachDesks = "1";
                            saleOrderQuery.IsAttachItems = "1";
                            saleOrderQuery.IsAttachMemberInfo = "1";
                            saleOrderQuery.IsAscOrderBy = "0";
                            // A single page of 99999 rows is requested, so all matches come back
                            // in one call.
                            PagerViewModel pagerViewModel = new PagerViewModel() { PageSize = 99999, CurrentPage = 0 };
                            List<SaleOrderData> orders = m_proxy.SelectOrders(saleOrderQuery, TakeawayMenuType.自采外卖, pagerViewModel, wmOrder.TakeawayType, OrderDeliverType.不送货).Data;
                            // If several sale orders match the search text, only orders[0] gets
                            // the refund. With no match, nothing is committed.
                            if (orders != null && orders.Count > 0)
                            {
                                SaleOrderData o_Order = orders[0];
                                {
                                    m_proxy.CommitArgeeRefund(o_Order, wmOrder);
                                }
                            }
                        }
                    }
                    break;
                case TakeawaPushOrderType.电召骑手状态:
                    if (wmOrder != null)
                    {
                        // A rider status push updates the stored delivery status from the pushed
                        // order. No sale order is touched.
                        string.IsNullOrWhiteSpace(takeawayOrderDao.UpdateWsxDeliveryStatus(wmOrder).ErrMessage);
                    }
                    break;
            }
        }
        /// <summary>
        /// 根据思迅外卖订单状态，更改订单状态、数据
        /// </summary>
        /// <param name="_takeawayStatus"></param>
        /// <param name="_order"></param>
        private void UpdateItemByOrderStatus_Sxtakeaway(TakeawayOrder _takeawayStatus, SaleOrderData _order)
        {
            // Status handling shared by both push handlers. 待确认, and any status not listed, falls
            // to default and changes nothing.
            switch (_takeawayStatus.orderStatus)
            {
                case TakeawayOrderStatus.已取消:
                case TakeawayOrderStatus.已到店:
                case TakeawayOrderStatus.配送中:
                case TakeawayOrderStatus.已投递:
                case TakeawayOrderStatus.订单完成:
                case TakeawayOrderStatus.退款中:
                case TakeawayOrderStatus.支付成功:
                case TakeawayOrderStatus.继续处理:
                    // Each of these eight statuses re-saves the converted sale order with
                    // UploadState.None and bumps the Candao "confirmed" count. The count rises on
                    // every such push, so an order that moves through several of these statuses is
                    // counted several times.
                    m_proxy.SaveToLocal(_order, UploadState.None);
                    LocalDALCacheData.Instance.Takeaway.CandaoChildTip["confirmed"].Count++;
                    break;
                case TakeawayOrderStatus.已接单:
                    // An accepted status only bumps the counter. The sale order is not saved here.
                    LocalDALCacheData.Instance.Takeaway.CandaoChildTip["confirmed"].Count++;
                    break;
                case TakeawayOrderStatus.订单异常:
                case TakeawayOrderStatus.无效订单:
                    SaleOrderProxy saleOrderProxy_delete = new SaleOrderProxy();
                    // The offline sale is looked up by using extOrderNo as the bill number within
                    // the pushed tenant and branch, with Status -1 and settlement flows included.
                    OfflineOrderQuery offlineOrderQuery = new OfflineOrderQuery()
                    {
                        TenantId = (int)_takeawayStatus.TenantId,
                        BranchId = _takeawayStatus.BranchId,
                        BillNo = _takeawayStatus.extOrderNo,
                        NoHavSaleFlow = false,//不查询结算流水
                        Status = -1,
                    };
                    var response_delete = saleOrderProxy_delete.SelectOfflineById(offlineOrderQuery);
                    if (response_delete.Data != null)
                    {
                        // CancelOrder receives the order with OrderId set to its OrderNo.
                        response_delete.Data.OrderId = response_delete.Data.OrderNo;
                        // The kitchen cancel ticket and the dish-out removal run only when the
                        // cancel reports success. If no offline order is found or the cancel
                        // fails, everything is left as it is.
                        if (m_proxy.CancelOrder(response_delete.Data, TakeawayOrderStatus.无效订单, _takeawayStatus.RefundReason).Data)
                        {
                            new KitchenPrintProxy().KitPrint(response_delete.Data, response_delete.Data.ItemList, KitPrintType.已取消的菜品单, null, "");
                            //删除取餐牌打印
                            new DishOutProxy().DeleteByOrderNo(response_delete.Data.OrderNo);
                        }
                    }
                    break;

                default:
                    break;
            }
        }
        /// <summary>
        /// This handler mirrors the Jalvino one but writes to the Candao counters, and on accept it
        /// saves the sale as not uploaded. It has no duplicate-order check.
        /// </summary>
        private void UpdateItem_ele(PushTakeawayOrder push)
        {
            // In the new-order case, the AutoReceiveCount increment and the sound run even when
            // the payload is null. Orders that are not accepted bump the "unReceive" count instead
            // of "confirmed".
            TakeawayOrder order = JsonConvert.DeserializeObject<TakeawayOrder>(push.data ?? "");
            switch (push.takeawaPushOrderType)
            {
                case TakeawaPushOrderType.推送订单:
                    if (order != null)
                    {
                        SaleOrderData oderData = m_proxy.ConvertToSaleOrderData(order, true);
                        if (order.orderStatus == TakeawayOrderStatus.已接单)
                        {
                            m_proxy.SaveToLocal(oderData, UploadState.None);
                            // The dish-out record is saved before the bill print, and PrintBill
                            // also receives the raw takeaway order.
                            new DishOutProxy().DishoutSave(oderData, oderData.ItemList, "", "");
                            m_proxy.PrintBill(oderData, false, order);

                            LocalDALCacheData.Instance.Takeaway.CandaoChildTip["confirmed"].Count++;
                        }
                        else
                        {
                            LocalDALCacheData.Instance.Takeaway.CandaoChildTip["unReceive"].Count++;
                        }
                    }
                    SysEnvironment.CacheData.AutoReceiveCount = SysEnvironment.CacheData.AutoReceiveCount + 1;
                    SysTool.playSound(Convert.ToInt32(Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.SoundType.推送外卖已确认提醒音));
                    break;
                case TakeawaPushOrderType.订单状态改变:
                    if (order != null)
                    {
                        SaleOrderData oderData = m_proxy.ConvertToSaleOrderData(order, true);
                        UpdateItemByOrderStatus_Sxtakeaway(order, oderData);
                    }
                    break;
                case TakeawaPushOrderType.退款状态改变:
                    // Refund pushes here only bump the "refund" tip count. No stored order
                    // changes, and rider-status pushes are ignored.
                    LocalDALCacheData.Instance.Takeaway.CandaoChildTip["refund"].Count++;
                    break;
                case TakeawaPushOrderType.电召骑手状态:
                    break;
                default:
                    break;
            }
        }
    }
}
