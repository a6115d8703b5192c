/*
 * Receives takeaway-order push messages and turns them into local sale orders, printouts and
 * counter updates. UpdateItem rebuilds each pushed JObject as a PushTakeawayOrder and sends
 * candaomeituan pushes to UpdateItem_ele. That method reads the nested order JSON and acts by push
 * type. A paid new order is saved, sent to dish-out and printed. A status push goes to
 * UpdateItemByOrderStatus_candaomeituan, which saves the order or cancels its stored copy. Every
 * path shares one TakeawayCandaoProxy and raises counters in the CandaoChildTip cache, which other
 * code reads.
 */
using RabbitQMClient;
using System;
using System.Collections.Generic;

using System.Linq;
using Microsoft.Common;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Push;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartLog;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push
{
    using Microsoft.Common; // SQLResult<> 取 Microsoft.Common 的(RabbitQMClient 也有一个)
    public class PushTakeawayOrderProxy : BasePushProxy
    {
        /// <summary>
        /// One TakeawayCandaoProxy serves every push this object handles; it converts the pushed
        /// TakeawayOrder to SaleOrderData and does the local save, printing and cancelling.
        /// </summary>
        private TakeawayCandaoProxy m_proxy = new TakeawayCandaoProxy();
        /// <summary>
        /// Added takeaway items are only written to the order-push log as JSON; nothing else is
        /// done with them.
        /// </summary>
        protected override void AddItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {
            GLog.Instance.WriteLog(string.Format("外卖推送AddItem:{0}", JsonConvert.SerializeObject(items)), GLogEnum.OrderPush);
        }

       

        protected override void UpdateItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {
            GLog.Instance.WriteLog(string.Format("外卖推送UpdateItem:{0}", JsonConvert.SerializeObject(items)), GLogEnum.OrderPush);
            ///这里要接受线上订单
            foreach (JObject item in items)
            {
                // Each JObject is serialized back to text and read as PushTakeawayOrder, so its
                // property names must match that type; a push that yields null is skipped and the
                // loop goes on to the next one.
                PushTakeawayOrder push = JsonConvert.DeserializeObject<PushTakeawayOrder>(JsonConvert.SerializeObject(item));
                if (push == null)
                    continue;
                // Only candaomeituan pushes are processed further, through UpdateItem_ele; other
                // takeawayType values stop after the log entry above.
                switch (push.takeawayType)
                {
                    case TakeawayType.meituan:
                        break;
                    case TakeawayType.candaomeituan:
                        UpdateItem_ele(push);
                        break;
                }
            }
        }
        /// <summary>
        /// Deleted takeaway pushes are ignored without even a log entry.
        /// </summary>
        protected override void DeleteItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {
        }
        #region 私有
        #region 推送
        private void UpdateItem_candaomeituan(PushTakeawayOrder push)
        {
            TakeawayOrder takeawayStatus = JsonConvert.DeserializeObject<TakeawayOrder>(push.data ?? "");
            TakeawaPushOrderType type = push.takeawaPushOrderType;
            switch (type)
            {
                case TakeawaPushOrderType.Create:
                    #region 处理新订单数据
                    if (takeawayStatus != null)
                    {
                        SaleOrderData order = m_proxy.ConvertToSaleOrderData(takeawayStatus, true);
                        if (takeawayStatus.orderStatus == TakeawayOrderStatus.Paid)
                        {
                            ///保存入库
                            m_proxy.SaveToLocal(order, UploadState.None, false);
                            new DishOutProxy().DishoutSave(order, order.ItemList, "", "");
                            m_proxy.PrintBill(order, false, takeawayStatus);
                            LocalDALCacheData.Instance.Takeaway.CandaoChildTip["confirmed"].Count += 1;
                        }
                        else
                        {
                            LocalDALCacheData.Instance.Takeaway.CandaoChildTip["unReceive"].Count += 1;
                        }
                    }
                    ///统计外卖推送自动接单数量
                    ///记录次数
                    SysEnvironment.CacheData.AutoReceiveCount = SysEnvironment.CacheData.AutoReceiveCount + 1;
                    SysTool.playSound(4);
                    break;
                #endregion
                case TakeawaPushOrderType.Refund:
                    LocalDALCacheData.Instance.Takeaway.CandaoChildTip["refund"].Count += 1;
                    break;
                case TakeawaPushOrderType.Cancel:
                    break; 
                case TakeawaPushOrderType.Status:
                    #region 处理订单状态
                    if (takeawayStatus != null)
                    {
                        SaleOrderData order = m_proxy.ConvertToSaleOrderData(takeawayStatus, true);
                        UpdateItemByOrderStatus_candaomeituan(takeawayStatus, order);
                    }
                    break;
                    #endregion
            }
        }
        /// <summary>
        /// Same flow as UpdateItem_candaomeituan.
        /// </summary>
        private void UpdateItem_ele(PushTakeawayOrder push)
        {
            // The order travels as a JSON string inside data, and a null data becomes empty text;
            // every branch below that uses takeawayStatus checks it for null first.
            TakeawayOrder takeawayStatus = JsonConvert.DeserializeObject<TakeawayOrder>(push.data ?? "");
            TakeawaPushOrderType type = push.takeawaPushOrderType;
            switch (type)
            {
                case TakeawaPushOrderType.Create:
                    #region 处理新订单数据
                    if (takeawayStatus != null)
                    {
                        SaleOrderData order = m_proxy.ConvertToSaleOrderData(takeawayStatus, true);
                        // Only an order already in Paid state is saved with UploadState.None, sent
                        // to dish-out with its item list, printed and counted as confirmed. Any
                        // other state only raises the unReceive counter and stores nothing.
                        if (takeawayStatus.orderStatus == TakeawayOrderStatus.Paid)
                        {
                            ///保存入库
                            m_proxy.SaveToLocal(order, UploadState.None, false);
                            new DishOutProxy().DishoutSave(order, order.ItemList, "", "");
                            m_proxy.PrintBill(order, false, takeawayStatus);
                            LocalDALCacheData.Instance.Takeaway.CandaoChildTip["confirmed"].Count += 1;
                        }
                        else
                        {
                            LocalDALCacheData.Instance.Takeaway.CandaoChildTip["unReceive"].Count += 1;
                        }
                    }
                    ///统计外卖推送自动接单数量
                    ///记录次数
                    SysEnvironment.CacheData.AutoReceiveCount = SysEnvironment.CacheData.AutoReceiveCount + 1;
                    SysTool.playSound(4);
                    break;
                #endregion
                case TakeawaPushOrderType.Refund:
                    // A refund push only raises the refund counter; no stored order is looked up
                    // or changed.
                    LocalDALCacheData.Instance.Takeaway.CandaoChildTip["refund"].Count += 1;
                    break;
                case TakeawaPushOrderType.Cancel:
                    break;
                case TakeawaPushOrderType.Status:
                    #region 处理订单状态
                    if (takeawayStatus != null)
                    {
                        // The SaleOrderData is built before the status is checked, so it is
                        // created even for statuses that end up taking no action.
                        SaleOrderData order = m_proxy.ConvertToSaleOrderData(takeawayStatus, true);
                        UpdateItemByOrderStatus_candaomeituan(takeawayStatus, order);
                    }
                    break;
                    #endregion
            }
        }
        #endregion
        #region 私有方法
        /// <summary>
        /// Maps a pushed status to a local action. Paid only raises the confirmed counter. Accepted
        /// through Customize save the converted order and raise confirmed too. Cancel cancels the
        /// stored copy, and any other status is ignored. For example, two Delivering pushes for the
        /// same order save it twice and add 2 to confirmed.
        /// </summary>
        private void UpdateItemByOrderStatus_candaomeituan(TakeawayOrder _takeawayStatus, SaleOrderData _order)
        {
            TakeawayOrderStatus _status = _takeawayStatus.orderStatus;
            // 待接单
            if (_status == TakeawayOrderStatus.Paid)
            {
                LocalDALCacheData.Instance.Takeaway.CandaoChildTip["confirmed"].Count += 1;
            }
            else if (new TakeawayOrderStatus[] { TakeawayOrderStatus.Accepted,
            TakeawayOrderStatus.JustSend,
            TakeawayOrderStatus.Delivering,
            TakeawayOrderStatus.Delivered,
            TakeawayOrderStatus.Completed,
            TakeawayOrderStatus.FailedToSend,
            TakeawayOrderStatus.Customize }.Contains(_status))
            {
                m_proxy.SaveToLocal(_order, UploadState.None, false);
                LocalDALCacheData.Instance.Takeaway.CandaoChildTip["confirmed"].Count += 1;
            }
            // 用户取消
            else if (_status == TakeawayOrderStatus.Cancel)
            {

                SaleOrderProxy oc = new SaleOrderProxy();
                // The stored order is found by tenant, branch and extOrderNo, which is used as
                // BillNo; Status -1 and NoHavSaleFlow false are passed as given.
                OfflineOrderQuery offlineOrderQuery = new OfflineOrderQuery()
                {
                    TenantId = (int)_takeawayStatus.TenantId,
                    BranchId = _takeawayStatus.BranchId,
                    BillNo = _takeawayStatus.extOrderNo,
                    NoHavSaleFlow = false,
                    Status = -1
                };
                SQLResult<SaleOrderData> order1 = oc.SelectOfflineById(offlineOrderQuery);
                // When no stored copy is found the cancel push has no effect; otherwise
                // CancelOrder gets the pushed RefundReason.
                if (order1.Data != null)
                {
                    order1.Data.OrderId = order1.Data.OrderNo;//不要删这行代码，里面会用到OrderId的，如果为空会导致空指针异常
                    m_proxy.CancelOrder(order1.Data, _takeawayStatus.RefundReason);
                }
            }
        }
        #endregion
        #endregion
    }
}
