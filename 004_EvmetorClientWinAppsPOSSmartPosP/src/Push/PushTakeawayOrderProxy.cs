/*
 * Handles takeaway-order messages from the push queue. UpdateItem binds each JSON item to a
 * PushTakeawayOrder and routes it by takeawayType to a per-platform handler. Each handler reads
 * the order from the push's data string and acts on the push type, and both send status changes to
 * UpdateItemByOrderStatus_candaomeituan. All order work goes through one TakeawayCandaoProxy
 * instance, which converts, saves locally and prints. The handlers bump the counters in
 * LocalDALCacheData.Instance.Takeaway.CandaoChildTip keyed "confirmed", "unReceive" and "refund".
 * Added items are only logged and deleted items are ignored.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.SysData;
using Evmetor.Client.WinApps.POS.Service.BLL.Takeaway;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPos.Interface;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.Couponhead;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.LocalDb;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.Push;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.Sale;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.TenantConfig;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.SysData;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Push;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.PushDataModel;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Takeaway;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Push
{
    /// <summary>
    /// RabbitMQHelper registers an instance of this class under the
    /// TakeawayOrderKey_{tenant}_{branch} routing key.
    /// </summary>
    public class PushTakeawayOrderProxy : RabbitQMClient.BasePushProxy
    {
        /// <summary>
        /// Created with the proxy and shared by both platform handlers and the status handler, so
        /// every message this instance handles goes through the same object.
        /// </summary>
        private TakeawayCandaoProxy m_proxy = new TakeawayCandaoProxy();
        public PushTakeawayOrderProxy() : base()
        {
        }

        /// <summary>
        /// Only logs the batch as JSON. New orders are acted on in UpdateItem, under push type
        /// OrderAdd.
        /// </summary>
        protected override void AddItem(List<JObject> items, RabbitQMClient.RabbitClientArgs _rabbitClientArgs)
        {
            GLog.Instance.WriteLog(string.Format("外卖推送:{0}", JsonConvert.SerializeObject(items)), GLogEnum.PushMsg);
        }
        protected override void UpdateItem(List<JObject> items, RabbitQMClient.RabbitClientArgs _rabbitClientArgs)
        {
            GLog.Instance.WriteLog(string.Format("外卖推送:{0}", JsonConvert.SerializeObject(items)), GLogEnum.PushMsg);
            foreach (var item in items)
            {
                // Round-trips the JObject through a JSON string to bind it to PushTakeawayOrder.
                // An item that binds to null is skipped and the rest of the batch still runs.
                PushTakeawayOrder push = JsonConvert.DeserializeObject<PushTakeawayOrder>(JsonConvert.SerializeObject(item));
                if (push == null)
                    continue;
                // NONE and unknown types are ignored. ELE and CANDAO each get their own handler,
                // but both run the same status logic and bump the same counters.
                switch (push.takeawayType)
                {
                    case LocalMode.Takeaway.TakeawayType.NONE:
                        break;
                    case LocalMode.Takeaway.TakeawayType.ELE:
                        UpdateItem_ele(push);
                        break;
                    case LocalMode.Takeaway.TakeawayType.CANDAO:
                        UpdateItem_candaomeituan(push);
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Delete pushes are ignored.
        /// </summary>
        protected override void DeleteItem(List<JObject> items, RabbitQMClient.RabbitClientArgs _rabbitClientArgs)
        {
        }

        /// <summary>
        /// Handles one CANDAO push. A null data string is treated as empty, which deserializes to
        /// null, so the OrderAdd and OrderStatus branches must check for a missing order.
        /// </summary>
        private void UpdateItem_candaomeituan(PushTakeawayOrder push)
        {
            var _takeawayOrder = JsonConvert.DeserializeObject<TakeawayOrder>(push.data?? "");
            TakeawaPushOrderType pushType = push.takeawaPushOrderType;
            switch (pushType)
            {
                default:
                    break;
                case TakeawaPushOrderType.OrderAdd://订单新增
                    {
                        // A UserPaid order is saved with UploadState.Yes, printed and counted as
                        // confirmed. Any other status only raises the "unReceive" counter and
                        // nothing is saved.
                        if (_takeawayOrder != null)
                        {
                            var _Order = m_proxy.ConvertToSaleOrderData(_takeawayOrder);
                            //保存数据
                            if (_takeawayOrder.orderStatus == TakeawayOrderStatus.UserPaid)
                            {
                                //用户已支付，直接确认接单
                                m_proxy.SaveToLocal(_Order, LocalMode.BizCom.UploadState.Yes);
                                m_proxy.PrintBill(_Order);
                                LocalDALCacheData.Instance.Takeaway.CandaoChildTip["confirmed"].Count++;
                            }
                            else
                            {
                                LocalDALCacheData.Instance.Takeaway.CandaoChildTip["unReceive"].Count++;
                            }
                        }
                        // These run even when the payload is missing, so every OrderAdd push
                        // raises AutoReceiveCount by one and plays the sound.
                        SysEnvironment.CacheData.AutoReceiveCount += 1;
                        SysTool.playSound(4);

                        break;
                    }
                // Only status pushes that carry an order reach the status handler. The converted
                // sale order is passed along for the cases that save it.
                case TakeawaPushOrderType.OrderStatus://订单状态改变推送
                    {
                        if (_takeawayOrder == null)
                            break;
                        var _Order = m_proxy.ConvertToSaleOrderData(_takeawayOrder);
                        UpdateItemByOrderStatus_candaomeituan(_takeawayOrder, _Order);
                        break;
                    }
                case TakeawaPushOrderType.OrderDelete://订单删除
                    {
                        //不处理
                        break;
                    }
                // Refund success only bumps the "refund" counter; nothing is saved or printed.
                case TakeawaPushOrderType.OrderRefundSuc://退货退款成功
                    LocalDALCacheData.Instance.Takeaway.CandaoChildTip["refund"].Count++;
                    break;
            }
        }
        /// <summary>
        /// Maps a pushed status to its local effect. Rejections, deliveries and completions change
        /// nothing, and the paid-but-waiting states are left alone. Cancels and refunds save the
        /// order and count it as confirmed. UserPaid is counted as confirmed without saving.
        /// </summary>
        private void UpdateItemByOrderStatus_candaomeituan(TakeawayOrder _takeawayStatus, SaleOrderData _order)
        {
            switch (_takeawayStatus.orderStatus)
            {
                case TakeawayOrderStatus.ShopRefundReject:
                case TakeawayOrderStatus.AgentRefundReject:
                case TakeawayOrderStatus.UserRefundReject:
                case TakeawayOrderStatus.Delivered:
                case TakeawayOrderStatus.Finished:
                case TakeawayOrderStatus.Done:
                case TakeawayOrderStatus.Reject:
                    break;
                case TakeawayOrderStatus.UserCancel:
                case TakeawayOrderStatus.AdminCancel:
                case TakeawayOrderStatus.ShopRefund:
                case TakeawayOrderStatus.RefundDone:
                    // Saved with UploadState.No, unlike the UploadState.Yes used when a paid order
                    // first arrives through OrderAdd.
                    m_proxy.SaveToLocal(_order, LocalMode.BizCom.UploadState.No);
                    LocalDALCacheData.Instance.Takeaway.CandaoChildTip["confirmed"].Count++;
                    break;
                //状态变为已支付、未下发，不做处理，这里解释一下，只有 预订单会出现这种状态，可以预订单后续在 未确认 里处理
                case TakeawayOrderStatus.PaidNoNotify:
                    break;
                case TakeawayOrderStatus.PaidWaiting:
                    break;
                case TakeawayOrderStatus.UserPaid:
                    LocalDALCacheData.Instance.Takeaway.CandaoChildTip["confirmed"].Count++;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Handles one ELE push with the same steps as the CANDAO handler: the same
        /// TakeawayCandaoProxy calls, the same CandaoChildTip counters and the same status handler.
        /// </summary>
        private void UpdateItem_ele(PushTakeawayOrder push)
        {
            var _takeawayOrder = JsonConvert.DeserializeObject<TakeawayOrder>(push.data ?? "");
            TakeawaPushOrderType pushType = push.takeawaPushOrderType;
            switch (pushType)
            {
                default:
                    break;
                case TakeawaPushOrderType.OrderAdd://订单新增
                    {
                        if (_takeawayOrder != null)
                        {
                            var _Order = m_proxy.ConvertToSaleOrderData(_takeawayOrder);
                            //保存数据
                            if (_takeawayOrder.orderStatus == TakeawayOrderStatus.UserPaid)
                            {
                                //用户已支付，直接确认接单
                                m_proxy.SaveToLocal(_Order, LocalMode.BizCom.UploadState.Yes);
                                m_proxy.PrintBill(_Order);
                                LocalDALCacheData.Instance.Takeaway.CandaoChildTip["confirmed"].Count++;
                            }
                            else
                            {
                                LocalDALCacheData.Instance.Takeaway.CandaoChildTip["unReceive"].Count++;
                            }
                        }
                        SysEnvironment.CacheData.AutoReceiveCount += 1;
                        SysTool.playSound(4);

                        break;
                    }
                case TakeawaPushOrderType.OrderStatus://订单状态改变推送
                    {
                        if (_takeawayOrder == null)
                            break;
                        var _Order = m_proxy.ConvertToSaleOrderData(_takeawayOrder);
                        UpdateItemByOrderStatus_candaomeituan(_takeawayOrder, _Order);
                        break;
                    }
                case TakeawaPushOrderType.OrderDelete://订单删除
                    {
                        //不处理
                        break;
                    }
                case TakeawaPushOrderType.OrderRefundSuc://退货退款成功
                    LocalDALCacheData.Instance.Takeaway.CandaoChildTip["refund"].Count++;
                    break;
            }
        }

    }
}
