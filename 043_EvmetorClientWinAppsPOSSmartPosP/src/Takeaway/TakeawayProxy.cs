/*
 * Routes takeaway order actions from the POS to per-channel proxies. Each public method checks its
 * input, stamps the logged-in operator on the order where it takes one, then switches on
 * SaleOrderData.FromType or a channel string and calls a private helper that builds a fresh
 * channel proxy for that one call. Results come back as SQLResult, where an empty ErrMessage means
 * success, and exceptions raised inside each try are turned into ErrMessage instead of
 * propagating. Dispatch helpers change _order.State on the caller's object. The auto-accept flag
 * is kept locally in EleHelper.AutoConfirm, MeituanHelper or an OtherSettingProxy setting,
 * depending on the channel.
 */
using Microsoft.Common;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.PrintDriver.Channel;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.OtherSetting;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway.Wwm;
using Evmetor.Client.WinApps.POS.ServiceMode.BaseInfo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway
{
    /// <summary>
    /// Holds no fields. Every helper creates its own proxy, so an instance carries nothing from one
    /// call to the next. A FromType or channel string with no matching case runs no helper and
    /// returns the freshly built result, with nothing set on it by this class.
    /// </summary>
    public class TakeawayProxy
    {
        #region 业务函数

        /// <summary>
        /// 接单
        /// </summary>
        public SQLResult<SaleOrderData> Receive(SaleOrderData _order)
        {
            // Accepts an order on its channel and, when the helper reports no error, sends a
            // WeChatMessage to the member. Only the MEITUAN_LMSIS, ELM_LMSIS and WTA_LMSIS values
            // and the six Candao-group values are routed; the TAWAY_LMES_CS values have no case
            // here, although Reject and the refund methods do route them.
            SQLResult<SaleOrderData> _result = new SQLResult<SaleOrderData>();
            try
            {
                // Only a null order is checked at this level; an empty OrderNo or a null ItemList
                // is left to the helpers or to the message step below.
                if (_order == null)
                {
                    _result.ErrMessage = "请选择需要接单的订单！";
                    return _result;
                }

                // Stamped before routing so that every helper and proxy sees the current login's
                // operator; because SaleOrderData is passed by reference, the caller's order keeps
                // this operator afterwards.
                _order.OperatorData = SysEnvironment.LoginData.OperatorData;

                // With no default branch, a FromType outside the listed cases calls no channel
                // helper at all.
                switch (_order.FromType)
                {
                    // The MEITUAN_LMSIS helper receives only the order number, so no other field
                    // of this SaleOrderData reaches that proxy.
                    case OrderFromType.MEITUAN_LMSIS:
                        {
                            _result = this.Receive_Meituan(_order.OrderNo);
                            break;
                        }
                    case OrderFromType.ELM_LMSIS:
                        {
                            _result = this.Receive_ELM(_order);
                            break;
                        }

                    // 微订单、餐道、晓宇
                    case OrderFromType.WTA_LMSIS:
                        {
                            _result = this.Receive_WctTakeAway(_order);
                            break;
                        }
                    // Six Candao-group FromType values share one helper. The same six-value group
                    // appears again in the Reject, Dispatch, RejectRefund, ArgeeRefund, Finish,
                    // PrintOrder and PrintMobOrder switches, so adding a value to the group means
                    // editing each of those switches.
                    case OrderFromType.CandaoMeituan:
                    case OrderFromType.ELCandaoMeituanM:
                    case OrderFromType.DemoMeituan:
                    case OrderFromType.BeibeiMeituan:
                    case OrderFromType.FurongMeituan:
                    case OrderFromType.BigCandaoMeituan:
                        {
                            _result = this.Receive_CandaoMeituan(_order);
                            break;
                        }
                }

                // The notification is sent only when the accept path left no error. If building or
                // sending it throws, for example because ItemList is null, the catch below writes
                // ErrMessage even though the channel accept has already gone through.
                if (string.IsNullOrEmpty(_result.ErrMessage))
                {
                    // Fields come from the order and the login. For items A and B whose quantities
                    // format as 2 and 1, Keyword3 is "A*2,B*1". A SaleAmount of 12.5 gives
                    // Keyword4 "12.50元". A TakeNo of "A12" gives the Remark "请留意您的取餐号【A12】", and a
                    // blank or whitespace TakeNo gives an empty Remark.
                    WeChatMessage weChatMessage = new WeChatMessage()
                    {
                        MemberId = _order.MemberId.ToString(),
                        TemplateType = 5,
                        Title = "接单成功通知",
                        First = "餐厅已确定您的订单，菜品正在制作中，请耐心等候",
                        Keyword1 = SysEnvironment.LoginData.OperatorData.BranchName,
                        Keyword2 = _order.BillDate,
                        Keyword3 = string.Join(",", _order.ItemList.Select(c =>
                        {
                            return c.ItemName + "*" + c.SaleQuantity.ToString();
                        }).ToList()),
                        Keyword4 = _order.SaleAmount.ToString("0.00") + "元",
                        Remark = string.IsNullOrWhiteSpace(_order.TakeNo) ? "" : "请留意您的取餐号【" + _order.TakeNo + "】"
                    };

                    // A new WeChatMessageService is built for each send. Its return value is not
                    // read, so only an exception from it can show up in ErrMessage.
                    WeChatMessageService weChatMessageService = new WeChatMessageService();
                    weChatMessageService.SendWeChatMessage(weChatMessage);
                }
            }
            catch (Exception ex)
            {
                // Any exception from routing or from the message step ends here as ErrMessage, so
                // the caller sees a result rather than a throw.
                _result.ErrMessage = ex.Message;
            }
            return _result;
        }

        /// <summary>
        /// 拒单
        /// </summary>
        public SQLResult<SaleOrderData> Reject(SaleOrderData _order, MeituanCancelReason _cancelReason)
        {
            // Rejects an order. The _cancelReason is forwarded to the MEITUAN_LMSIS, ELM_LMSIS,
            // Candao-group and TAWAY_LMES_CS helpers, while the WTA_LMSIS helper takes only the
            // order. Unlike Receive, this routes the three TAWAY_LMES_CS values and sends no
            // customer message.
            SQLResult<SaleOrderData> _result = new SQLResult<SaleOrderData>();
            try
            {
                if (_order == null)
                {
                    _result.ErrMessage = "请选择需要接单的订单！";
                    return _result;
                }

                _order.OperatorData = SysEnvironment.LoginData.OperatorData;

                switch (_order.FromType)
                {
                    case OrderFromType.MEITUAN_LMSIS:
                        {
                            _result = this.Reject_Meituan(_order.OrderNo, _cancelReason);
                            break;
                        }
                    case OrderFromType.ELM_LMSIS:
                        {
                            _result = this.Reject_ELM(_order, _cancelReason);
                            break;
                        }

                    // 微订单、餐道、晓宇
                    case OrderFromType.WTA_LMSIS:
                        {
                            _result = this.Reject_WctTakeAway(_order);
                            break;
                        }
                    case OrderFromType.CandaoMeituan:
                    case OrderFromType.ELCandaoMeituanM:
                    case OrderFromType.DemoMeituan:
                    case OrderFromType.BeibeiMeituan:
                    case OrderFromType.FurongMeituan:
                    case OrderFromType.BigCandaoMeituan:
                        {
                            _result = this.Reject_CandaoMeituan(_order, _cancelReason);
                            break;
                        }
                    // These three values share Reject_JalvinoTakeaway with ib_CanCelUp set to
                    // true. That helper reads _cancelReason.reason, so a null _cancelReason throws
                    // there and is reported through that helper's own catch.
                    case OrderFromType.D_TAWAY_LMES_CS:
                    case OrderFromType.WM_TAWAY_LMES_CS:
                    case OrderFromType.En_TAWAY_LMES_CS:
                        {
                            _result = this.Reject_JalvinoTakeaway(_order, _cancelReason, true);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }
        /// <summary>
        /// 配送
        /// </summary>
        public SQLResult<string> Dispatch(SaleOrderData _order)
        {
            // Advances delivery by one step. Each helper reads the order's current State to choose
            // between starting delivery and marking the order delivered, and it may change
            // _order.State in place. Only MEITUAN_LMSIS, ELM_LMSIS, WTA_LMSIS and the Candao group
            // are routed; any other FromType returns with no Data.
            SQLResult<string> _result = new SQLResult<string>();
            try
            {
                if (_order == null)
                {
                    _result.ErrMessage = "请选择需要接单的订单！";
                    return _result;
                }

                _order.OperatorData = SysEnvironment.LoginData.OperatorData;

                switch (_order.FromType)
                {
                    case OrderFromType.MEITUAN_LMSIS:
                        {
                            _result = this.Dispatch_Meituan(_order);
                            break;
                        }
                    case OrderFromType.ELM_LMSIS:
                        {
                            _result = this.Dispatch_ELM(_order);
                            break;
                        }
                    // The WTA helper only has the start-delivery step. Orders in any other state
                    // get no proxy call and no Data.
                    case OrderFromType.WTA_LMSIS:
                        {
                            _result = this.Dispatch_WTA(_order);
                            break;
                        }
                    case OrderFromType.CandaoMeituan:
                    case OrderFromType.ELCandaoMeituanM:
                    case OrderFromType.DemoMeituan:
                    case OrderFromType.BeibeiMeituan:
                    case OrderFromType.FurongMeituan:
                    case OrderFromType.BigCandaoMeituan:
                        {
                            _result = this.Dispatch_CandaoMeituan(_order);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 出餐
        /// </summary>
        public SQLResult<string> TakeOrder(SaleOrderData _order)
        {
            // Records a pickup. WTA_LMSIS and OTHERS_NA orders both go to TakeOrder_WctTakeAway;
            // every other FromType makes no call and returns with no Data.
            SQLResult<string> _result = new SQLResult<string>();

            try
            {
                if (_order == null)
                {
                    _result.ErrMessage = "请选择需要取餐的订单！";
                    return _result;
                }

                _order.OperatorData = SysEnvironment.LoginData.OperatorData;

                switch (_order.FromType)
                {
                    case OrderFromType.WTA_LMSIS:
                        {
                            _result = this.TakeOrder_WctTakeAway(_order);
                            break;
                        }
                    case OrderFromType.OTHERS_NA:
                        {
                            _result = this.TakeOrder_WctTakeAway(_order);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }
        /// <summary>
        /// 出餐提醒
        /// </summary>
        public SQLResult<string> OrderMsgSend(List<SaleOrderData> _order)
        {
            // Sends pickup reminders for a batch. Routing reads only the first order's FromType,
            // so when that order is WTA_LMSIS the whole list goes to the WTA helper whatever the
            // other orders' types are. An empty list makes _order[0] throw, and the catch reports
            // that as ErrMessage. No OperatorData is stamped here.
            SQLResult<string> _result = new SQLResult<string>();

            try
            {
                if (_order == null)
                {
                    _result.ErrMessage = "请选择需要取餐的订单！";
                    return _result;
                }

                switch (_order[0].FromType)
                {
                    case OrderFromType.WTA_LMSIS:
                        {
                            _result = this.OrderMsgSend_WctTakeAway(_order);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 拒绝退款
        /// </summary>
        public SQLResult<string> RejectRefund(SaleOrderData _order, string _reason)
        {
            // Declines a customer's refund request. The MEITUAN_LMSIS and ELM_LMSIS helpers get
            // only the order number and the reason text, while the Candao-group and TAWAY_LMES_CS
            // helpers get the whole order. WTA_LMSIS has no case, so such orders return with
            // nothing done.
            SQLResult<string> _result = new SQLResult<string>();
            try
            {
                if (_order == null)
                {
                    _result.ErrMessage = "请选择需要接单的订单！";
                    return _result;
                }

                _order.OperatorData = SysEnvironment.LoginData.OperatorData;

                switch (_order.FromType)
                {
                    case OrderFromType.MEITUAN_LMSIS:
                        {
                            _result = this.RejectRefund_Meituan(_order.OrderNo, _reason);
                            break;
                        }
                    case OrderFromType.ELM_LMSIS:
                        {
                            _result = this.RejectRefund_ELM(_order.OrderNo, _reason);
                            break;
                        }
                    case OrderFromType.CandaoMeituan:
                    case OrderFromType.ELCandaoMeituanM:
                    case OrderFromType.DemoMeituan:
                    case OrderFromType.BeibeiMeituan:
                    case OrderFromType.FurongMeituan:
                    case OrderFromType.BigCandaoMeituan:
                        {
                            _result = this.RejectRefund_CandaoMeituan(_order, _reason);
                            break;
                        }
                    case OrderFromType.D_TAWAY_LMES_CS:
                    case OrderFromType.WM_TAWAY_LMES_CS:
                    case OrderFromType.En_TAWAY_LMES_CS:
                        {
                            _result = this.RejectRefund_JalvinoTakeaway(_order, _reason);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 同意退款
        /// </summary>
        public SQLResult<string> ArgeeRefund(SaleOrderData _order)
        {
            // Approves a refund request with the same routing as RejectRefund. Each of the four
            // helpers passes an empty reason argument to its proxy's ArgeeRefund and keeps only
            // the returned ErrMessage.
            SQLResult<string> _result = new SQLResult<string>();
            try
            {
                if (_order == null)
                {
                    _result.ErrMessage = "请选择需要接单的订单！";
                    return _result;
                }

                _order.OperatorData = SysEnvironment.LoginData.OperatorData;

                switch (_order.FromType)
                {
                    case OrderFromType.MEITUAN_LMSIS:
                        {
                            _result = this.ReceiveRefund_Meituan(_order.OrderNo);
                            break;
                        }
                    case OrderFromType.ELM_LMSIS:
                        {
                            _result = this.ReceiveRefund_ELM(_order);
                            break;
                        }
                    case OrderFromType.CandaoMeituan:
                    case OrderFromType.ELCandaoMeituanM:
                    case OrderFromType.DemoMeituan:
                    case OrderFromType.BeibeiMeituan:
                    case OrderFromType.FurongMeituan:
                    case OrderFromType.BigCandaoMeituan:
                        {
                            _result = this.ReceiveRefund_CandaoMeituan(_order);
                            break;
                        }
                    case OrderFromType.D_TAWAY_LMES_CS:
                    case OrderFromType.WM_TAWAY_LMES_CS:
                    case OrderFromType.En_TAWAY_LMES_CS:
                        {
                            _result = this.ReceiveRefund_JalvinoTakeaway(_order);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 完成(正常完成和取消都调用这个)
        /// </summary>
        public SQLResult<SaleOrderData> Finish(SaleOrderData _order)
        {
            // Only the Candao group makes a proxy call. The listed MEITUAN_LMSIS, ELM_LMSIS and
            // TAWAY_LMES_CS values, and every other FromType, go to default and return with
            // nothing set on the result.
            SQLResult<SaleOrderData> _result = new SQLResult<SaleOrderData>();
            try
            {
                if (_order == null)
                {
                    _result.ErrMessage = "请选择订单！";
                    return _result;
                }

                _order.OperatorData = SysEnvironment.LoginData.OperatorData;

                switch (_order.FromType)
                {
                    // 餐道、晓宇
                    case OrderFromType.CandaoMeituan:
                    case OrderFromType.ELCandaoMeituanM:
                    case OrderFromType.DemoMeituan:
                    case OrderFromType.BeibeiMeituan:
                    case OrderFromType.FurongMeituan:
                    case OrderFromType.BigCandaoMeituan:
                        {
                            _result = this.Finish_CandaoMeituan(_order);
                            break;
                        }
                    case OrderFromType.MEITUAN_LMSIS:
                    case OrderFromType.ELM_LMSIS:
                    case OrderFromType.D_TAWAY_LMES_CS:
                    case OrderFromType.WM_TAWAY_LMES_CS:
                    case OrderFromType.En_TAWAY_LMES_CS:
                    // The cases stacked on default behave exactly like default and make no call.
                    default:
                        {
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 外卖打印
        /// </summary>
        public SQLResult<string> PrintOrder(SaleOrderData _order, bool ib_printBill = false)
        {
            // Prints the takeaway ticket through the channel's own print routine, forwarding
            // ib_printBill unchanged to every helper. WTA_LMSIS always prints with isOnlyWm false
            // here, while Dispatch_WTA prints with it true. DGYD and the Candao group both end in
            // TakeawayCandaoProxy.PrintBill, and the three TAWAY_LMES_CS values end in
            // TakeawayWSXwmProxy.PrintBill.
            SQLResult<string> _result = new SQLResult<string>();
            try
            {
                if (_order == null)
                {
                    _result.ErrMessage = "请选择需要接单的订单！";
                    return _result;
                }

                _order.OperatorData = SysEnvironment.LoginData.OperatorData;

                switch (_order.FromType)
                {
                    case OrderFromType.MEITUAN_LMSIS:
                        {
                            _result = this.PrintOrder_Meituan(_order.OrderNo, ib_printBill);
                            break;
                        }
                    case OrderFromType.ELM_LMSIS:
                        {
                            _result = this.PrintOrder_ELM(_order, ib_printBill);
                            break;
                        }
                    case OrderFromType.WTA_LMSIS:
                        {
                            _result = this.PrintOrder_WTA(_order, false, ib_printBill);
                            break;
                        }
                    case OrderFromType.CandaoMeituan:
                    case OrderFromType.ELCandaoMeituanM:
                    case OrderFromType.DemoMeituan:
                    case OrderFromType.BeibeiMeituan:
                    case OrderFromType.FurongMeituan:
                    case OrderFromType.BigCandaoMeituan:
                        {
                            _result = this.PrintOrder_CandaoMeituan(_order, ib_printBill);
                            break;
                        }
                    // 呆哥优点打印
                    case OrderFromType.DGYD:
                        {
                            _result = this.PrintOrder_DGYD(_order, ib_printBill);
                            break;
                        }
                    // 其他外卖打印
                    case OrderFromType.D_TAWAY_LMES_CS:
                    case OrderFromType.WM_TAWAY_LMES_CS:
                    case OrderFromType.En_TAWAY_LMES_CS:
                        {
                            _result = this.PrintOrder_SX(_order, ib_printBill);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 外卖标签打印
        /// </summary>
        public SQLResult<List<PrintOutContentLable>> PrintMobOrder(SaleOrderData _order)
        {
            // Builds label content for mobile printing and returns it as the result's Data, with
            // each helper's result replacing the local one. Only MEITUAN_LMSIS, ELM_LMSIS,
            // WTA_LMSIS and the Candao group are routed, so DGYD and the TAWAY_LMES_CS values get
            // no labels.
            SQLResult<List<PrintOutContentLable>> _result = new SQLResult<List<PrintOutContentLable>>();
            try
            {
                if (_order == null) { _result.ErrMessage = "请选择需要接单的订单！"; return _result; }
                _order.OperatorData = SysEnvironment.LoginData.OperatorData;

                switch (_order.FromType)
                {
                    case OrderFromType.MEITUAN_LMSIS:
                        {
                            _result = this.PrintMobOrder_Meituan(_order.OrderNo);
                            break;
                        }
                    case OrderFromType.ELM_LMSIS:
                        {
                            _result = this.PrintMobOrder_ELM(_order);
                            break;
                        }
                    case OrderFromType.WTA_LMSIS:
                        {
                            _result = this.PrintMobOrder_WTA(_order);
                            break;
                        }
                    case OrderFromType.CandaoMeituan:
                    case OrderFromType.ELCandaoMeituanM:
                    case OrderFromType.DemoMeituan:
                    case OrderFromType.BeibeiMeituan:
                    case OrderFromType.FurongMeituan:
                    case OrderFromType.BigCandaoMeituan:
                        {
                            _result = this.PrintMobOrder_CandaoMeituan(_order);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 获取外卖商品信息
        /// </summary>
        public SQLResult<JObject> GetPoiInfo(string _fromType)
        {
            // Reads store settings for one channel, chosen by an exact, case-sensitive string:
            // "MeiTuan", "ELM", "CandaoMeituan" or "WTA". The ELM, Candao and WTA helpers add the
            // Status, AutoConfirm and OpenTime keys themselves, each from a different source,
            // while the Meituan helper only rewrites Status.
            SQLResult<JObject> _result = new SQLResult<JObject>();
            try
            {
                // A null or unknown _fromType matches no label, so no helper runs and Data stays
                // unset.
                switch (_fromType)
                {
                    case "MeiTuan":
                        {
                            _result = this.GetPoiInfo_Meituan();
                            break;
                        }
                    case "ELM":
                        {
                            _result = this.GetPoiInfo_ELM();
                            break;
                        }
                    case "CandaoMeituan":
                        {
                            _result = this.GetPoiInfo_CandaoMeituan();
                            break;
                        }
                    case "WTA":
                        {
                            _result = this.GetPoiInfo_WTA();
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        ///  外卖营业
        /// </summary>
        /// <returns></returns>
        public SQLResult<JObject> OpenPoi(string _fromType)
        {
            // Opens the store for trading on one channel. There is no "WTA" case, so WTA returns
            // without any call. For "MeiTuan" the result carries no Data, while the ELM and Candao
            // helpers return their proxy's result as it is.
            SQLResult<JObject> _result = new SQLResult<JObject>();

            try
            {
                switch (_fromType)
                {
                    case "MeiTuan":
                        {
                            _result = this.OpenPoi_Meituan();
                            break;
                        }
                    case "ELM":
                        {
                            _result = this.OpenPoi_ELM();
                            break;
                        }
                    case "CandaoMeituan":
                        {
                            _result = this.OpenPoi_CandaoMeituan();
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 外卖停业
        /// </summary>
        /// <returns></returns>
        public SQLResult<JObject> ClosePoi(string _fromType)
        {
            // Mirrors OpenPoi, with the same three channel strings and the same difference in what
            // comes back from the Meituan helper.
            SQLResult<JObject> _result = new SQLResult<JObject>();

            try
            {
                switch (_fromType)
                {
                    case "MeiTuan":
                        {
                            _result = this.ClosePoi_Meituan();
                            break;
                        }
                    case "ELM":
                        {
                            _result = this.ClosePoi_ELM();
                            break;
                        }
                    case "CandaoMeituan":
                        {
                            _result = this.ClosePoi_CandaoMeituan();
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 更新开店时间
        /// </summary>
        /// <returns></returns>
        public SQLResult<JObject> UpdateOpenTime(string _fromType, string _openTime)
        {
            // _openTime is passed on unparsed. This layer checks neither its format nor null and
            // leaves that to each channel proxy.
            SQLResult<JObject> _result = new SQLResult<JObject>();

            try
            {
                switch (_fromType)
                {
                    case "MeiTuan":
                        {
                            _result = this.UpdateOpenTime_Meituan(_openTime);
                            break;
                        }
                    case "ELM":
                        {
                            _result = this.UpdateOpenTime_ELM(_openTime);
                            break;
                        }
                    case "CandaoMeituan":
                        {
                            _result = this.UpdateOpenTime_CandaoMeituan(_openTime);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 设置自动接单
        /// </summary>
        /// <returns></returns>
        public SQLResult<JObject> PoiUpdateAtuoConfirm(string _fromType, bool _isAuto)
        {
            // Turns auto-accept on or off for one channel and keeps a local copy of the flag.
            // Meituan stores it through MeituanHelper, ELM and Candao store it in
            // EleHelper.AutoConfirm, and WTA stores it in the "WctTakeAwayAuto" setting, which is
            // written with no platform call.
            SQLResult<JObject> _result = new SQLResult<JObject>();

            try
            {
                switch (_fromType)
                {
                    case "MeiTuan":
                        {
                            _result = this.PoiUpdateAtuoConfirm_Meituan(_isAuto);
                            break;
                        }
                    case "ELM":
                        {
                            _result = this.PoiUpdateAtuoConfirm_ELM(_isAuto);
                            break;
                        }
                    case "CandaoMeituan":
                        {
                            _result = this.PoiUpdateAtuoConfirm_CandaoMeituan(_isAuto);
                            break;
                        }
                    case "WTA":
                        {
                            _result = this.PoiUpdateAtuoConfirm_WTA(_isAuto);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 设置自动配送
        /// </summary>
        /// <returns></returns>
        public SQLResult<JObject> PoiUpdateAtuoDelivery(string _fromType, bool _isAuto)
        {
            // Only "WTA" is handled, and only as a local setting. Every other channel string
            // returns with no call and no Data.
            SQLResult<JObject> _result = new SQLResult<JObject>();

            try
            {
                switch (_fromType)
                {

                    case "WTA":
                        {
                            _result = this.PoiUpdateAtuoDelivery_WTA(_isAuto);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        #endregion

        #region Private

        #region 美团

        /// <summary>
        /// 接单(美团)
        /// </summary>
        private SQLResult<SaleOrderData> Receive_Meituan(string _orderno)
        {
            // Confirms the order on the platform and then prints the ticket at once. Neither
            // call's return value is read, so only an exception reports failure, and an exception
            // from printing is reported even after the confirm call has completed.
            SQLResult<SaleOrderData> _result = new SQLResult<SaleOrderData>();
            try
            {
                if (string.IsNullOrEmpty(_orderno)) { _result.ErrMessage = "订单号不能为空！"; return _result; }

                TakeawayMtProxy _takeawayMtProxy = new TakeawayMtProxy();
                _takeawayMtProxy.ConfirmOrder(_orderno);

                // The one-argument form is used here, so ib_printBill is not passed along from the
                // accept path.
                _takeawayMtProxy.PrintMeituanOrder(_orderno);
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 拒单(美团)
        /// </summary>
        private SQLResult<SaleOrderData> Reject_Meituan(string _orderno, MeituanCancelReason _meituanCancelReason)
        {
            // As in Receive_Meituan, the return value of CancelOrder is not read, so only an
            // exception shows up as ErrMessage.
            SQLResult<SaleOrderData> _result = new SQLResult<SaleOrderData>();
            try
            {
                if (string.IsNullOrEmpty(_orderno)) { _result.ErrMessage = "订单号不能为空！"; return _result; }

                TakeawayMtProxy _takeawayMtProxy = new TakeawayMtProxy();
                _takeawayMtProxy.CancelOrder(_orderno, _meituanCancelReason);
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 配送订单(美团)
        /// </summary>
        private SQLResult<string> Dispatch_Meituan(SaleOrderData _order)
        {
            // Runs a two-step delivery driven by State. An order in 已接单 or 已下单未付款 is sent to
            // delivering and set to 配送中; an order in any other state is marked delivered and set
            // to 已完成. For example, a 已接单 order becomes 配送中 on the first call and 已完成 on the next
            // one.
            SQLResult<string> _result = new SQLResult<string>();
            try
            {
                if (_order == null)
                {
                    _result.ErrMessage = "请选择配送订单！";
                    return _result;
                }

                TakeawayMtProxy meituanproxy = new TakeawayMtProxy();

                // 已接订单的处理时点改为：骑手取货时点
                if (_order != null)
                {
                    // Only these two states start delivery. Any other state, including 配送中 or an
                    // order already 已完成, falls to the delivered branch.
                    if (_order.State == OrderState.已接单 || _order.State == OrderState.已下单未付款)
                    {
                        #region 配送订单

                        try
                        {
                            // The inner catch returns at once with a prefixed message, so State is
                            // left unchanged when the delivering call throws.
                            meituanproxy.DeliveringMeituanOrder(_order.OrderNo);
                        }
                        catch (Exception deliveringEx) { _result.ErrMessage = "配送单据失败，原因：" + deliveringEx.Message; return _result; }

                        _order.State = OrderState.配送中;
                        _result.Data = "配送单据成功";
                        #endregion
                    }
                    else
                    {
                        #region 单据已送达

                        try
                        {
                            // State is set inside the try, right after the delivered call, so a
                            // throw from that call leaves the order in its prior state.
                            meituanproxy.DeliveredMeituanOrder(_order.OrderNo);
                            _order.State = OrderState.已完成;
                        }
                        catch (Exception deliveredEx) { _result.ErrMessage = "单据已送达失败，原因：" + deliveredEx.Message; return _result; }

                        _result.Data = "单据已送达";
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 消费者申请退款时，操作拒绝退款(美团)
        /// </summary>
        private SQLResult<string> RejectRefund_Meituan(string _orderno, string _reason)
        {
            // Copies only ErrMessage from the proxy result. The proxy's Data is dropped, so the
            // caller gets no Data on success.
            SQLResult<string> _result = new SQLResult<string>();

            try
            {
                if (string.IsNullOrEmpty(_orderno)) { _result.ErrMessage = "订单号不能为空！"; return _result; }

                TakeawayMtProxy meituanproxy = new TakeawayMtProxy();
                SQLResult<string> _r1 = meituanproxy.RejectRefund(_orderno, _reason);
                _result.ErrMessage = _r1.ErrMessage;
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 消费者申请退款时，调用接受退款接口(美团)
        /// </summary>
        private SQLResult<string> ReceiveRefund_Meituan(string _orderno)
        {
            // The proxy's ArgeeRefund receives an empty reason argument; only its ErrMessage is
            // kept.
            SQLResult<string> _result = new SQLResult<string>();

            try
            {
                if (string.IsNullOrEmpty(_orderno)) { _result.ErrMessage = "订单号不能为空！"; return _result; }

                TakeawayMtProxy meituanproxy = new TakeawayMtProxy();
                SQLResult<string> _r1 = meituanproxy.ArgeeRefund(_orderno, "");

                _result.ErrMessage = _r1.ErrMessage;
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 打印外卖单据(美团)
        /// </summary>
        private SQLResult<string> PrintOrder_Meituan(string _orderno, bool ib_printBill = false)
        {
            // Only the order number reaches the proxy, so the caller's SaleOrderData object is not
            // passed to the print routine.
            SQLResult<string> _result = new SQLResult<string>();
            try
            {
                if (string.IsNullOrEmpty(_orderno)) { _result.ErrMessage = "订单号不能为空！"; return _result; }

                TakeawayMtProxy _takeawayMtProxy = new TakeawayMtProxy();
                _takeawayMtProxy.PrintMeituanOrder(_orderno, ib_printBill);
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 打印移动端外卖单据(美团)
        /// </summary>
        private SQLResult<List<PrintOutContentLable>> PrintMobOrder_Meituan(string _orderno)
        {
            // The proxy's result object replaces the local one, so its Data and ErrMessage reach
            // the caller unchanged unless the call throws.
            SQLResult<List<PrintOutContentLable>> _result = new SQLResult<List<PrintOutContentLable>>();
            try
            {
                if (string.IsNullOrEmpty(_orderno)) { _result.ErrMessage = "订单号不能为空！"; return _result; }

                TakeawayMtProxy _takeawayMtProxy = new TakeawayMtProxy();
                _result = _takeawayMtProxy.PrintMeituanMobOrder(_orderno);
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 打印外卖单据(晓宇外卖)
        /// </summary>
        private SQLResult<string> PrintOrder_SX(SaleOrderData _order, bool ib_printBill = false)
        {
            // Reached from PrintOrder for the three TAWAY_LMES_CS values. PrintBill's return value
            // is not read, so only a thrown exception reports failure.
            SQLResult<string> _result = new SQLResult<string>();
            try
            {
                if (_order == null) { _result.ErrMessage = "请选择配送订单！"; return _result; }

                var SxakeawayProxy = new TakeawayWSXwmProxy();
                SxakeawayProxy.PrintBill(_order, ib_printBill);
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 获取商家自定义信息(美团)
        /// </summary>
        private SQLResult<JObject> GetPoiInfo_Meituan()
        {
            // Returns the proxy's JObject as Data and rewrites only its Status key; no AutoConfirm
            // or OpenTime keys are added here.
            SQLResult<JObject> _result = new SQLResult<JObject>();
            try
            {
                TakeawayMtProxy _takeawayMtProxy = new TakeawayMtProxy();
                JObject _jobj = _takeawayMtProxy.GetPoiInfo();
                // When Status exists and its text is not "1", it is overwritten with "2". A Status
                // of "0" or "3" therefore becomes "2", and "1" stays "1". A missing Status or a
                // null JObject passes through untouched.
                if(_jobj != null && _jobj["Status"] != null && _jobj["Status"].ToString() != "1")
                {
                    _jobj["Status"] = "2";
                }

                _result.Data = _jobj;
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 设置商家自定义信息(美团)
        /// </summary>
        private SQLResult<JObject> OpenPoi_Meituan()
        {
            // Calls the proxy's OpenPoi but keeps nothing from it, so the result has no Data and
            // only an exception sets ErrMessage.
            SQLResult<JObject> _result = new SQLResult<JObject>();

            try
            {
                TakeawayMtProxy _takeawayMtProxy = new TakeawayMtProxy();
                _takeawayMtProxy.OpenPoi();
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 设置商家自定义信息(美团)
        /// </summary>
        private SQLResult<JObject> ClosePoi_Meituan()
        {
            // Same shape as OpenPoi_Meituan: no Data, and failure is reported only by an
            // exception.
            SQLResult<JObject> _result = new SQLResult<JObject>();

            try
            {
                TakeawayMtProxy _takeawayMtProxy = new TakeawayMtProxy();
                _takeawayMtProxy.ClosePoi();
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 设置开店时间(美团)
        /// </summary>
        private SQLResult<JObject> UpdateOpenTime_Meituan(string _openTime)
        {
            // _openTime is passed through unchanged. No Data is returned, and only an exception
            // reports failure.
            SQLResult<JObject> _result = new SQLResult<JObject>();

            try
            {
                TakeawayMtProxy _takeawayMtProxy = new TakeawayMtProxy();
                _takeawayMtProxy.UpdateOpenTime(_openTime);
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 设置自动接单(美团)
        /// </summary>
        private SQLResult<JObject> PoiUpdateAtuoConfirm_Meituan(bool _isAuto)
        {
            // The local copy is saved right after the platform call without checking that call's
            // return, so the copy is skipped only when the call throws.
            SQLResult<JObject> _result = new SQLResult<JObject>();

            try
            {
                TakeawayMtProxy _takeawayMtProxy = new TakeawayMtProxy();
                _takeawayMtProxy.PoiUpdateAtuoConfirm(_isAuto);

                // 存到Config,自动打印要用
                MeituanHelper.SaveAutoConfirm(_isAuto);
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        #endregion

        #region 饿了么

        /// <summary>
        /// 接单(饿了么)
        /// </summary>
        private SQLResult<SaleOrderData> Receive_ELM(SaleOrderData _order)
        {
            // Relies on Receive's null check. The confirm's ErrMessage is copied first and the
            // ticket is printed only when it is empty, so a failed confirm prints nothing.
            SQLResult<SaleOrderData> _result = new SQLResult<SaleOrderData>();
            try
            {
                var _TakeawayELMProxy = new TakeawayELMProxy();
                SQLResult<JObject> _r1 = _TakeawayELMProxy.ConfirmOrder(_order);

                _result.ErrMessage = _r1.ErrMessage;

                if (string.IsNullOrEmpty(_r1.ErrMessage))
                {
                    // PrintOrder's return value is not read. A throw from it is caught below and
                    // sets ErrMessage even though the order is already confirmed.
                    _TakeawayELMProxy.PrintOrder(_order);
                }
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 拒单(饿了么)
        /// </summary>
        private SQLResult<SaleOrderData> Reject_ELM(SaleOrderData _order, MeituanCancelReason _meituanCancelReason)
        {
            // Passes the whole order and the reason object to CancelOrder and keeps only the
            // returned ErrMessage.
            SQLResult<SaleOrderData> _result = new SQLResult<SaleOrderData>();
            try
            {
                if (_order == null) { _result.ErrMessage = "请选择配送订单！"; return _result; }
                if (string.IsNullOrEmpty(_order.OrderNo)) { _result.ErrMessage = "订单号不能为空！"; return _result; }

                var _TakeawayELMProxy = new TakeawayELMProxy();
                SQLResult<JObject> _r1 = _TakeawayELMProxy.CancelOrder(_order, _meituanCancelReason);
                _result.ErrMessage = _r1.ErrMessage;
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 配送订单(饿了么)
        /// </summary>
        private SQLResult<string> Dispatch_ELM(SaleOrderData _order)
        {
            // Follows the same State-driven two steps as Dispatch_Meituan, but proxy errors can
            // also arrive as ErrMessage in _r1, not only as exceptions. The delivered branch does
            // not change _order.State.
            SQLResult<string> _result = new SQLResult<string>();
            SQLResult<JObject> _r1 = new SQLResult<JObject>();
            try
            {
                if (_order == null) { _result.ErrMessage = "请选择配送订单！"; return _result; }

                var _TakeawayELMProxy = new TakeawayELMProxy();

                // 已接订单的处理时点改为：骑手取货时点
                if (_order != null)
                {
                    if (_order.State == OrderState.已接单 || _order.State == OrderState.已下单未付款)
                    {
                        #region 配送订单

                        try
                        {
                            _r1 = _TakeawayELMProxy.DeliveringMeituanOrder(_order);
                            _result.ErrMessage = _r1.ErrMessage;
                            if (!string.IsNullOrEmpty(_result.ErrMessage))
                            {
                                return _result;
                            }
                        }
                        catch (Exception deliveringEx) { _result.ErrMessage = "配送单据失败，原因：" + deliveringEx.Message; return _result; }

                        // State moves to delivering only when the platform call neither threw
                        // nor returned an error message.
                        _order.State = OrderState.配送中;
                        _result.Data = "配送单据成功";
                        #endregion
                    }
                    else
                    {
                        #region 单据已送达

                        try
                        {
                            _r1 = _TakeawayELMProxy.DeliveredElmOrder(_order);
                            // An ErrMessage from _r1 is kept, yet the code still falls through and
                            // sets Data to "单据已送达", so callers must check ErrMessage before
                            // relying on Data.
                            _result.ErrMessage = _r1.ErrMessage;
                        }
                        catch (Exception deliveredEx) { _result.ErrMessage = "单据已送达失败，原因：" + deliveredEx.Message; return _result; }

                        _result.Data = "单据已送达";
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 消费者申请退款时，操作拒绝退款(饿了么)
        /// </summary>
        private SQLResult<string> RejectRefund_ELM(string _orderno, string _reason)
        {
            // Takes only the order number, in the same call shape as the Meituan helper, and keeps
            // only the returned ErrMessage.
            SQLResult<string> _result = new SQLResult<string>();

            try
            {
                if (string.IsNullOrEmpty(_orderno)) { _result.ErrMessage = "订单号不能为空！"; return _result; }

                var _TakeawayELMProxy = new TakeawayELMProxy();
                SQLResult<string> _r1 = _TakeawayELMProxy.RejectRefund(_orderno, _reason);
                _result.ErrMessage = _r1.ErrMessage;
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 消费者申请退款时，调用接受退款接口(饿了么)
        /// </summary>
        private SQLResult<string> ReceiveRefund_ELM(SaleOrderData _order)
        {
            // Checks both a null order and an empty OrderNo, then passes the whole order with an
            // empty reason argument.
            SQLResult<string> _result = new SQLResult<string>();

            try
            {
                if (_order == null) { _result.ErrMessage = "请选择配送订单！"; return _result; }
                if (string.IsNullOrEmpty(_order.OrderNo)) { _result.ErrMessage = "订单号不能为空！"; return _result; }

                var _TakeawayELMProxy = new TakeawayELMProxy();
                SQLResult<string> _r1 = _TakeawayELMProxy.ArgeeRefund(_order, "");

                _result.ErrMessage = _r1.ErrMessage;
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 打印外卖单据(饿了么)
        /// </summary>
        private SQLResult<string> PrintOrder_ELM(SaleOrderData _order, bool ib_printBill = false)
        {
            // ib_printBill is forwarded, and the print call's return value is not read.
            SQLResult<string> _result = new SQLResult<string>();
            try
            {
                if (_order == null) { _result.ErrMessage = "请选择配送订单！"; return _result; }

                var _TakeawayELMProxy = new TakeawayELMProxy();
                _TakeawayELMProxy.PrintOrder(_order, ib_printBill);
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 打印移动端外卖单据(饿了么)
        /// </summary>
        private SQLResult<List<PrintOutContentLable>> PrintMobOrder_ELM(SaleOrderData _order)
        {
            // Labels come from TakeawayELMProxy.PrinteMobEleBill, while the Candao group gets its
            // labels from a PrintTemplate method of the same name.
            SQLResult<List<PrintOutContentLable>> _result = new SQLResult<List<PrintOutContentLable>>();
            try
            {
                if (_order == null) { _result.ErrMessage = "请选择配送订单！"; return _result; }

                var _TakeawayELMProxy = new TakeawayELMProxy();
                _result = _TakeawayELMProxy.PrinteMobEleBill(_order);
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 获取商家自定义信息(饿了么)
        /// </summary>
        private SQLResult<JObject> GetPoiInfo_ELM()
        {
            // Returns the proxy's JObject with three top-level keys added: Status and OpenTime
            // copied from data.status and data.openTime, and AutoConfirm taken from the local
            // EleHelper flag rather than from the platform response.
            SQLResult<JObject> _result = new SQLResult<JObject>();
            try
            {
                var _TakeawayELMProxy = new TakeawayELMProxy();
                _result = _TakeawayELMProxy.GetPoiInfo();
                // An error from the proxy is returned as it is, without any of the added keys.
                if (!string.IsNullOrEmpty(_result.ErrMessage))
                {
                    _result.ErrMessage = _result.ErrMessage;
                    return _result;
                }

                // When the response has no data object, none of the keys is added, so callers may
                // find Status, AutoConfirm and OpenTime absent. Status is copied raw here, not
                // mapped to "1" or "2" as in the Meituan and Candao helpers.
                if (_result.Data != null && _result.Data["data"] != null)
                {
                    _result.Data["Status"] = _result.Data["data"]["status"];
                    _result.Data["AutoConfirm"] = EleHelper.AutoConfirm;
                    _result.Data["OpenTime"] = _result.Data["data"]["openTime"];
                }
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 设置商家自定义信息(饿了么)
        /// </summary>
        private SQLResult<JObject> OpenPoi_ELM()
        {
            // Returns the proxy's own result, so its Data and ErrMessage reach the caller.
            SQLResult<JObject> _result = new SQLResult<JObject>();

            try
            {
                var _TakeawayELMProxy = new TakeawayELMProxy();
                _result = _TakeawayELMProxy.OpenPoi();
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 设置商家自定义信息(饿了么)
        /// </summary>
        private SQLResult<JObject> ClosePoi_ELM()
        {
            // Returns the proxy's own result, as OpenPoi_ELM does.
            SQLResult<JObject> _result = new SQLResult<JObject>();

            try
            {
                var _TakeawayELMProxy = new TakeawayELMProxy();
                _result = _TakeawayELMProxy.ClosePoi();
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 设置开店时间(饿了么)
        /// </summary>
        private SQLResult<JObject> UpdateOpenTime_ELM(string _openTime)
        {
            // _openTime goes through unchanged, and the proxy's result is returned as it is.
            SQLResult<JObject> _result = new SQLResult<JObject>();

            try
            {
                var _TakeawayELMProxy = new TakeawayELMProxy();
                _result = _TakeawayELMProxy.UpdateOpenTime(_openTime);
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 设置自动接单(饿了么)
        /// </summary>
        private SQLResult<JObject> PoiUpdateAtuoConfirm_ELM(bool _isAuto)
        {
            // GetPoiInfo_ELM and GetPoiInfo_CandaoMeituan both read the EleHelper flag written
            // here, so after a failed update both keep reporting the previous setting.
            SQLResult<JObject> _result = new SQLResult<JObject>();

            try
            {
                var _TakeawayELMProxy = new TakeawayELMProxy();
                // The local flag is set only when the platform call neither threw nor returned an
                // error message. The same EleHelper flag is shared with the Candao group.
                _result = _TakeawayELMProxy.PoiUpdateAtuoConfirm(_isAuto);

                // 存到Config,自动打印要用
                if (string.IsNullOrEmpty(_result.ErrMessage))
                {
                    EleHelper.AutoConfirm = _isAuto;
                }
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        #endregion

        #region 拒单/退单-通用

        /// <summary>
        /// 拒单/退单-通用
        /// </summary>
        private SQLResult<SaleOrderData> Reject_JalvinoTakeaway(SaleOrderData _order, MeituanCancelReason _meituanCancelReason, bool ib_CanCelUp)
        {
            // Cancels through TakeawayWSXwmProxy with TakeawayOrderStatus.Cancel and the reason
            // text taken from _meituanCancelReason.reason. ib_CanCelUp is forwarded unchanged, and
            // Reject passes true. A null _meituanCancelReason throws at .reason and is reported by
            // the catch.
            SQLResult<SaleOrderData> _result = new SQLResult<SaleOrderData>();
            try
            {
                if (_order == null) { _result.ErrMessage = "请选择配送订单！"; return _result; }
                if (string.IsNullOrEmpty(_order.OrderNo)) { _result.ErrMessage = "订单号不能为空！"; return _result; }

                var _TakeawayWSXwmProxy = new TakeawayWSXwmProxy();
                SQLResult<bool> _r1 = _TakeawayWSXwmProxy.CancelOrder(_order, TakeawayOrderStatus.Cancel, _meituanCancelReason.reason, ib_CanCelUp);
                _result.ErrMessage = _r1.ErrMessage;
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 消费者申请退款时，操作拒绝退款(通用)
        /// </summary>
        private SQLResult<string> RejectRefund_JalvinoTakeaway(SaleOrderData _order, string _reason)
        {
            // Only OrderNo is checked. A null order throws on that check and is reported by the
            // catch, though RejectRefund already filters out null before routing here.
            SQLResult<string> _result = new SQLResult<string>();

            try
            {
                if (string.IsNullOrEmpty(_order.OrderNo)) { _result.ErrMessage = "订单号不能为空！"; return _result; }

                var _TakeawayWSXwmProxy = new TakeawayWSXwmProxy();
                SQLResult<string> _r1 = _TakeawayWSXwmProxy.RejectRefund(_order, _reason);
                _result.ErrMessage = _r1.ErrMessage;
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 消费者申请退款时，调用接受退款接口(通用)
        /// </summary>
        private SQLResult<string> ReceiveRefund_JalvinoTakeaway(SaleOrderData _order)
        {
            // Passes the whole order with an empty reason argument and keeps only the returned
            // ErrMessage.
            SQLResult<string> _result = new SQLResult<string>();

            try
            {
                if (_order == null) { _result.ErrMessage = "请选择操作的订单！"; return _result; }
                if (string.IsNullOrEmpty(_order.OrderNo)) { _result.ErrMessage = "订单号不能为空！"; return _result; }

                var _TakeawayWSXwmProxy = new TakeawayWSXwmProxy();
                SQLResult<string> _r1 = _TakeawayWSXwmProxy.ArgeeRefund(_order, "");

                _result.ErrMessage = _r1.ErrMessage;
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 出餐
        /// </summary>
        public SQLResult<string> DiningOut_JalvinoTakeaway(SaleOrderData _order)
        {
            // Public and outside every switch in this class, so callers invoke it directly. It
            // stamps no OperatorData, so the order keeps whatever operator it already had. Only
            // the returned ErrMessage is kept.
            SQLResult<string> _result = new SQLResult<string>();
            try
            {
                if (_order == null) { _result.ErrMessage = "请选择出餐订单！"; return _result; }
                if (string.IsNullOrEmpty(_order.OrderNo)) { _result.ErrMessage = "订单号不能为空！"; return _result; }

                var _TakeawayWSXwmProxy = new TakeawayWSXwmProxy();
                SQLResult<bool> _r1 = _TakeawayWSXwmProxy.DiningOut(_order);
                _result.ErrMessage = _r1.ErrMessage;
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        #endregion

        #region 餐道/晓宇

        /// <summary>
        /// 接单(餐道,晓宇)
        /// </summary>
        private SQLResult<SaleOrderData> Receive_CandaoMeituan(SaleOrderData _order)
        {
            // On a clean confirm it first saves a dish-out record through DishOutProxy.DishoutSave
            // with the full item list and two empty strings, then prints with ib_printBill false.
            // Neither follow-up's return value is read, and a throw from either sets ErrMessage
            // although the confirm has already gone through.
            SQLResult<SaleOrderData> _result = new SQLResult<SaleOrderData>();
            try
            {
                var _proxy = new TakeawayCandaoProxy();
                // ConfirmOrder reports failure through _r1.ErrMessage; its bool Data is not read.
                SQLResult<bool> _r1 = _proxy.ConfirmOrder(_order);

                _result.ErrMessage = _r1.ErrMessage;

                if (string.IsNullOrEmpty(_r1.ErrMessage))
                {
                    var dishOutProxy = new DishOutProxy();
                    dishOutProxy.DishoutSave(_order, _order.ItemList, "", "");

                    _proxy.PrintBill(_order, false);
                }
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 拒单(餐道,晓宇)
        /// </summary>
        private SQLResult<SaleOrderData> Reject_CandaoMeituan(SaleOrderData _order, MeituanCancelReason _meituanCancelReason)
        {
            // Only the reason text is passed, not the whole reason object. A null
            // _meituanCancelReason throws here and the catch reports it.
            SQLResult<SaleOrderData> _result = new SQLResult<SaleOrderData>();
            try
            {
                if (_order == null) { _result.ErrMessage = "请选择配送订单！"; return _result; }
                if (string.IsNullOrEmpty(_order.OrderNo)) { _result.ErrMessage = "订单号不能为空！"; return _result; }

                var _proxy = new TakeawayCandaoProxy();
                SQLResult<bool> _r1 = _proxy.CancelOrder(_order, _meituanCancelReason.reason);
                _result.ErrMessage = _r1.ErrMessage;
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 配送订单(餐道,晓宇)
        /// </summary>
        private SQLResult<string> Dispatch_CandaoMeituan(SaleOrderData _order)
        {
            // Follows the same State-driven steps as Dispatch_ELM through
            // TakeawayCandaoProxy.DeliveringOrder and DeliveredOrder. The delivered branch leaves
            // _order.State as it was.
            SQLResult<string> _result = new SQLResult<string>();
            SQLResult<bool> _r1 = new SQLResult<bool>();
            try
            {
                if (_order == null) { _result.ErrMessage = "请选择配送订单！"; return _result; }

                var _proxy = new TakeawayCandaoProxy();

                if (_order != null)
                {
                    if (_order.State == OrderState.已接单 || _order.State == OrderState.已下单未付款)
                    {
                        #region 配送订单

                        try
                        {
                            _r1 = _proxy.DeliveringOrder(_order);
                            _result.ErrMessage = _r1.ErrMessage;
                            if (!string.IsNullOrEmpty(_result.ErrMessage))
                            {
                                return _result;
                            }
                        }
                        catch (Exception deliveringEx) { _result.ErrMessage = "配送单据失败，原因：" + deliveringEx.Message; return _result; }

                        // As with ELM, an error returned in _r1 leaves the state unchanged.
                        _order.State = OrderState.配送中;
                        _result.Data = "配送单据成功";
                        #endregion
                    }
                    else
                    {
                        #region 单据已送达

                        try
                        {
                            _r1 = _proxy.DeliveredOrder(_order);
                            // As in Dispatch_ELM, an error returned here still falls through to
                            // set Data, so ErrMessage has to be checked first.
                            _result.ErrMessage = _r1.ErrMessage;
                        }
                        catch (Exception deliveredEx) { _result.ErrMessage = "单据已送达失败，原因：" + deliveredEx.Message; return _result; }

                        _result.Data = "单据已送达";
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 消费者申请退款时，操作拒绝退款(餐道,晓宇)
        /// </summary>
        private SQLResult<string> RejectRefund_CandaoMeituan(SaleOrderData _order, string _reason)
        {
            // Reads OrderNo with no null-order check of its own; RejectRefund's check covers the
            // usual route here.
            SQLResult<string> _result = new SQLResult<string>();

            try
            {
                if (string.IsNullOrEmpty(_order.OrderNo)) { _result.ErrMessage = "订单号不能为空！"; return _result; }

                var _proxy = new TakeawayCandaoProxy();
                SQLResult<string> _r1 = _proxy.RejectRefund(_order, _reason);
                _result.ErrMessage = _r1.ErrMessage;
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 消费者申请退款时，调用接受退款接口(餐道,晓宇)
        /// </summary>
        private SQLResult<string> ReceiveRefund_CandaoMeituan(SaleOrderData _order)
        {
            // Checks both a null order and an empty OrderNo, then sends the whole order with an
            // empty reason argument.
            SQLResult<string> _result = new SQLResult<string>();

            try
            {
                if (_order == null) { _result.ErrMessage = "请选择配送订单！"; return _result; }
                if (string.IsNullOrEmpty(_order.OrderNo)) { _result.ErrMessage = "订单号不能为空！"; return _result; }

                var _proxy = new TakeawayCandaoProxy();
                SQLResult<string> _r1 = _proxy.ArgeeRefund(_order, "");

                _result.ErrMessage = _r1.ErrMessage;
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 完成
        /// </summary>
        private SQLResult<SaleOrderData> Finish_CandaoMeituan(SaleOrderData _order)
        {
            // Has no null check, since Finish filters null before routing here. Only FinishOrder's
            // ErrMessage is kept and Data is never set, so Finish returns no order on success.
            SQLResult<SaleOrderData> _result = new SQLResult<SaleOrderData>();
            try
            {
                var _TakeawayDDProxy = new TakeawayCandaoProxy();
                SQLResult<bool> _r1 = _TakeawayDDProxy.FinishOrder(_order);
                _result.ErrMessage = _r1.ErrMessage;
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 打印外卖单据(餐道,晓宇)
        /// </summary>
        private SQLResult<string> PrintOrder_CandaoMeituan(SaleOrderData _order, bool ib_printBill = false)
        {
            // Forwards ib_printBill, unlike Receive_CandaoMeituan, which always prints with false.
            SQLResult<string> _result = new SQLResult<string>();
            try
            {
                if (_order == null) { _result.ErrMessage = "请选择配送订单！"; return _result; }

                var _proxy = new TakeawayCandaoProxy();
                _proxy.PrintBill(_order, ib_printBill);
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 打印外卖单据(呆哥优点)
        /// </summary>
        private SQLResult<string> PrintOrder_DGYD(SaleOrderData _order, bool ib_printBill = false)
        {
            // Has the same body as PrintOrder_CandaoMeituan, so DGYD orders also print through
            // TakeawayCandaoProxy.PrintBill.
            SQLResult<string> _result = new SQLResult<string>();
            try
            {
                if (_order == null) { _result.ErrMessage = "请选择配送订单！"; return _result; }

                var _proxy = new TakeawayCandaoProxy();
                _proxy.PrintBill(_order, ib_printBill);
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 打印移动端外卖单据(餐道,晓宇)
        /// </summary>
        private SQLResult<List<PrintOutContentLable>> PrintMobOrder_CandaoMeituan(SaleOrderData _order)
        {
            // Labels come from PrintTemplate.PrinteMobEleBill, not from TakeawayCandaoProxy.
            // Whatever the variable's name, it holds a PrintTemplate.
            SQLResult<List<PrintOutContentLable>> _result = new SQLResult<List<PrintOutContentLable>>();
            try
            {
                if (_order == null) { _result.ErrMessage = "请选择配送订单！"; return _result; }

                var _TakeawayELMProxy = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel.PrintTemplate();
                _result = _TakeawayELMProxy.PrinteMobEleBill(_order);
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 获取商家自定义信息(餐道,晓宇)
        /// </summary>
        private SQLResult<JObject> GetPoiInfo_CandaoMeituan()
        {
            // Converts the typed TakeawayStoreInfo into a JObject carrying the same three added
            // keys as GetPoiInfo_ELM.
            SQLResult<JObject> _result = new SQLResult<JObject>();
            try
            {
                TakeawayCandaoProxy _takeawayCandaoProxy = new TakeawayCandaoProxy();
                SQLResult<TakeawayStoreInfo> _result1 = _takeawayCandaoProxy.GetPoiInfo();
                if (!string.IsNullOrEmpty(_result1.ErrMessage))
                {
                    _result.ErrMessage = _result1.ErrMessage;
                    return _result;
                }

                // The store data is copied from _result1 into _result.Data before the keys are set.
                if (_result1.Data != null)
                {
                    _result.Data = JObject.FromObject(_result1.Data);
                    // Status is derived from busy: a busy of 1 gives "2", and any other value, for
                    // example 0, gives "1".
                    _result.Data["Status"] = _result1.Data.busy == 1 ? "2" : "1";
                    _result.Data["AutoConfirm"] = EleHelper.AutoConfirm;
                    // OpenTime is read from a "data" member of the serialized store info. When the
                    // serialized object has no such member, OpenTime is set to null.
                    _result.Data["OpenTime"] = _result.Data["data"] != null ? _result.Data["data"]["openTime"] : null;
                }
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 设置商家自定义信息(餐道,晓宇)
        /// </summary>
        private SQLResult<JObject> OpenPoi_CandaoMeituan()
        {
            // The proxy's result passes through unchanged.
            SQLResult<JObject> _result = new SQLResult<JObject>();

            try
            {
                TakeawayCandaoProxy _proxy = new TakeawayCandaoProxy();
                _result = _proxy.OpenPoi();
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 设置商家自定义信息(餐道,晓宇)
        /// </summary>
        private SQLResult<JObject> ClosePoi_CandaoMeituan()
        {
            // The proxy's result passes through unchanged, as in OpenPoi_CandaoMeituan.
            SQLResult<JObject> _result = new SQLResult<JObject>();

            try
            {
                TakeawayCandaoProxy _proxy = new TakeawayCandaoProxy();
                _result = _proxy.ClosePoi();
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 设置开店时间(餐道,晓宇)
        /// </summary>
        private SQLResult<JObject> UpdateOpenTime_CandaoMeituan(string _openTime)
        {
            // _openTime goes through unchanged, and the proxy's result is returned as it is.
            SQLResult<JObject> _result = new SQLResult<JObject>();

            try
            {
                TakeawayCandaoProxy _proxy = new TakeawayCandaoProxy();
                _result = _proxy.UpdateOpenTime(_openTime);
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 设置自动接单(餐道,晓宇)
        /// </summary>
        private SQLResult<JObject> PoiUpdateAtuoConfirm_CandaoMeituan(bool _isAuto)
        {
            // The EleHelper flag is written whenever the call does not throw, even when the
            // returned result carries an ErrMessage. The ELM helper, by contrast, writes it only
            // when ErrMessage is empty.
            SQLResult<JObject> _result = new SQLResult<JObject>();

            try
            {
                TakeawayCandaoProxy _proxy = new TakeawayCandaoProxy();
                _result = _proxy.PoiUpdateAtuoConfirm(_isAuto);

                // 存到Config,自动打印要用
                EleHelper.AutoConfirm = _isAuto;
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        #endregion

        #region 微外卖

        /// <summary>
        /// 接单(微外卖)
        /// </summary>
        private SQLResult<SaleOrderData> Receive_WctTakeAway(SaleOrderData _order)
        {
            // Accepts through WctTakeAwayProxy.ReceiveOrder and, when ErrMessage is empty, prints
            // with the order's item list. The print call's return value is not read.
            SQLResult<SaleOrderData> _result = new SQLResult<SaleOrderData>();
            try
            {
                Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway.Wwm.WctTakeAwayProxy wtaproxy = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway.Wwm.WctTakeAwayProxy();

                SQLResult<bool> _r1 = wtaproxy.ReceiveOrder(_order);
                _result.ErrMessage = _r1.ErrMessage;

                if (string.IsNullOrEmpty(_r1.ErrMessage))
                {
                    wtaproxy.PrintOrder(_order, _order.ItemList);
                }
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 配送餐单
        /// </summary>
        private SQLResult<string> Dispatch_WTA(SaleOrderData _order)
        {
            // Has only the start-delivery step. An order in 已接单 or 已下单未付款 is sent to delivering
            // and then printed with isOnlyWm true; an order in any other state returns with no
            // call and no Data.
            SQLResult<string> _result = new SQLResult<string>();
            SQLResult<JObject> _r1 = new SQLResult<JObject>();
            try
            {
                if (_order == null) { _result.ErrMessage = "请选择配送订单！"; return _result; }

                Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway.Wwm.WctTakeAwayProxy wtaproxy = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway.Wwm.WctTakeAwayProxy();

                // 已接订单的处理时点改为：骑手取货时点
                if (_order != null)
                {
                    if (_order.State == OrderState.已接单 || _order.State == OrderState.已下单未付款)
                    {
                        #region 配送餐单

                        try
                        {
                            _r1 = wtaproxy.DeliveringOrder(_order);
                            _result.ErrMessage = _r1.ErrMessage;
                            if (!string.IsNullOrEmpty(_result.ErrMessage)) return _result;

                            // PrintOrder_WTA catches its own exceptions and its result is ignored
                            // here, so a print failure does not stop the state change below.
                            PrintOrder_WTA(_order, true);
                        }
                        catch (Exception deliveringEx) { _result.ErrMessage = "配送单据失败，原因：" + deliveringEx.Message; return _result; }

                        _order.State = OrderState.未接单; // 配送完成通知和收银界面订单进度统一创建节点
                        _result.Data = "配送单据成功";
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 取餐-微外卖
        /// </summary>
        private SQLResult<string> TakeOrder_WctTakeAway(SaleOrderData _order)
        {
            // Uses the same state filter as Dispatch_WTA but calls TakeOrder and prints nothing.
            // On success it resets State the same way as Dispatch_WTA and sets Data to "取餐成功".
            SQLResult<string> _result = new SQLResult<string>();
            SQLResult<JObject> _r1 = new SQLResult<JObject>();
            try
            {
                if (_order == null) { _result.ErrMessage = "请选择取餐订单！"; return _result; }

                Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway.Wwm.WctTakeAwayProxy wtaproxy = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway.Wwm.WctTakeAwayProxy();

                // 取餐-source（微外卖、呆哥优点）
                if (_order != null)
                {
                    if (_order.State == OrderState.已接单 || _order.State == OrderState.已下单未付款)
                    {
                        #region 取餐

                        try
                        {
                            _r1 = wtaproxy.TakeOrder(_order);
                            _result.ErrMessage = _r1.ErrMessage;

                            if (!string.IsNullOrEmpty(_result.ErrMessage)) return _result;
                        }
                        catch (Exception takeOrderEx) { _result.ErrMessage = "取餐失败，原因：" + takeOrderEx.Message; return _result; }

                        _order.State = OrderState.未接单; // 配送完成通知和收银界面订单进度统一创建节点
                        _result.Data = "取餐成功";
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 拒单(微外卖)
        /// </summary>
        private SQLResult<SaleOrderData> Reject_WctTakeAway(SaleOrderData _order)
        {
            // Cancels with false as the second argument and no reason text, keeping only the
            // returned ErrMessage.
            SQLResult<SaleOrderData> _result = new SQLResult<SaleOrderData>();
            try
            {
                if (_order == null) { _result.ErrMessage = "请选择配送订单！"; return _result; }
                if (string.IsNullOrEmpty(_order.OrderNo)) { _result.ErrMessage = "订单号不能为空！"; return _result; }

                Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway.Wwm.WctTakeAwayProxy wtaproxy = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway.Wwm.WctTakeAwayProxy();
                SQLResult<JObject> _r1 = wtaproxy.CancelOrder(_order, false);
                _result.ErrMessage = _r1.ErrMessage;
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 出餐提醒-微外卖
        /// </summary>
        private SQLResult<string> OrderMsgSend_WctTakeAway(List<SaleOrderData> _orderdata)
        {
            // Sends a reminder for each order in 已接单 or 已下单未付款 and skips null orders and other
            // states. An error containing "未配置外卖提醒模版" stops the loop and is returned; any other
            // error or exception is logged and the loop continues. For example, three orders where
            // the second fails with some other message give two sends, one log line and a success
            // result.
            SQLResult<string> _result = new SQLResult<string>();
            SQLResult<JObject> _r1 = new SQLResult<JObject>();
            try
            {
                if (_orderdata == null) { _result.ErrMessage = "请选择取餐订单！"; return _result; }

                Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway.Wwm.WctTakeAwayProxy wtaproxy = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway.Wwm.WctTakeAwayProxy();

                foreach (SaleOrderData _order in _orderdata)
                {
                    // 取餐-source（微外卖、呆哥优点）
                    if (_order != null)
                    {
                        if (_order.State == OrderState.已接单 || _order.State == OrderState.已下单未付款)
                        {
                            #region 取餐

                            try
                            {
                                // _r1 is reused across iterations, and each OrderMsgSend result
                                // replaces the previous one.
                                _r1 = wtaproxy.OrderMsgSend(_order);
                                _result.ErrMessage = _r1.ErrMessage;

                                // ErrMessage is rewritten by every call, so only the current
                                // order's error is tested here.
                                if (!string.IsNullOrEmpty(_result.ErrMessage))
                                {
                                    if (_result.ErrMessage.Contains("未配置外卖提醒模版"))
                                    {
                                        return _result;
                                    }
                                    else
                                    {
                                        GLog.Instance.WriteLog(_result.ErrMessage, GLogEnum.Error);
                                    }                                  
                                }
                            }
                            catch (Exception reminderEx)
                            {
                                GLog.Instance.WriteLog("取餐提醒发送失败，原因：" + reminderEx.Message, GLogEnum.Error);
                            }

                            _result.Data = "已发送取餐通知";
                            #endregion
                        }
                    }
                }
                // Clearing ErrMessage here makes the batch report success even when some orders
                // failed or none passed the state filter; only the template error above returns
                // early with its message.
                _result.ErrMessage = "";
                _result.Data = "已发送取餐通知";
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 打印外卖单据(微外卖)
        /// </summary>
        private SQLResult<string> PrintOrder_WTA(SaleOrderData _order, bool isOnlyWm = false, bool ib_printBill = false)
        {
            // isOnlyWm and ib_printBill go straight to WctTakeAwayProxy.PrintOrder together with
            // the order's item list. Every exception is caught here, which lets Dispatch_WTA call
            // this without its own handling.
            SQLResult<string> _result = new SQLResult<string>();
            try
            {
                if (_order == null) { _result.ErrMessage = "请选择配送订单！"; return _result; }

                var _proxy = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway.Wwm.WctTakeAwayProxy();
                _proxy.PrintOrder(_order, _order.ItemList, isOnlyWm, ib_printBill);
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 打印移动端外卖单据(微外卖)
        /// </summary>
        private SQLResult<List<PrintOutContentLable>> PrintMobOrder_WTA(SaleOrderData _order, bool isOnlyWm = false)
        {
            // Builds labels with PrintTemplate.MobileShopSaleReceipt, passing the item list, false
            // and the title "结账单", and returns that result as it is.
            SQLResult<List<PrintOutContentLable>> _result = new SQLResult<List<PrintOutContentLable>>();
            try
            {
                if (_order == null) { _result.ErrMessage = "请选择配送订单！"; return _result; }

                var _proxy = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel.PrintTemplate();
                _result = _proxy.MobileShopSaleReceipt(_order, _order.ItemList, false, "结账单");
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 获取商家自定义信息(微外卖)
        /// </summary>
        private SQLResult<JObject> GetPoiInfo_WTA()
        {
            // Reads only local settings and makes no platform call: AutoConfirm and AutoDelivery
            // come from two OtherSettingProxy instances, each built with its own setting key.
            // Status and OpenTime are written as empty strings so the keys are present for
            // callers.
            SQLResult<JObject> _result = new SQLResult<JObject>();
            JObject _jobj = new JObject();

            try
            {
                OtherSettingProxy _autoProxy = new OtherSettingProxy("WctTakeAwayAuto");
                _jobj["AutoConfirm"] = _autoProxy.WctTakeAwayAuto;

                OtherSettingProxy _autoDelProxy = new OtherSettingProxy("WctTakeAwayAutoDelivery");
                _jobj["AutoDelivery"] = _autoDelProxy.WctTakeAwayAutoDelivery;
                _jobj["Status"] = "";
                _jobj["OpenTime"] = "";

                _result.Data = _jobj;
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 设置自动接单(微外卖)
        /// </summary>
        private SQLResult<JObject> PoiUpdateAtuoConfirm_WTA(bool _isAuto)
        {
            // Sets the flag on a settings proxy keyed "WctTakeAwayAuto", saves it, and echoes the
            // stored value back as AutoConfirm. No platform call is made, and GetPoiInfo_WTA reads
            // the same key.
            SQLResult<JObject> _result = new SQLResult<JObject>();
            JObject _jobj = new JObject();

            try
            {
                OtherSettingProxy _autoProxy = new OtherSettingProxy("WctTakeAwayAuto");
                _autoProxy.WctTakeAwayAuto = _isAuto;
                _autoProxy.SaveWctTakeAwayAuto();

                _jobj["AutoConfirm"] = _autoProxy.WctTakeAwayAuto;
                _result.Data = _jobj;
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        /// <summary>
        /// 配送完成通知是否自动生成(微外卖)
        /// </summary>
        private SQLResult<JObject> PoiUpdateAtuoDelivery_WTA(bool _isAuto)
        {
            // Follows the same pattern for the "WctTakeAwayAutoDelivery" key and echoes the stored
            // value back as AutoDelivery, the name under which GetPoiInfo_WTA also reports it.
            SQLResult<JObject> _result = new SQLResult<JObject>();
            JObject _jobj = new JObject();

            try
            {
                OtherSettingProxy _autoProxy = new OtherSettingProxy("WctTakeAwayAutoDelivery");
                _autoProxy.WctTakeAwayAutoDelivery = _isAuto;
                _autoProxy.SaveWctTakeAwayAutoDelivery();

                _jobj["AutoDelivery"] = _autoProxy.WctTakeAwayAutoDelivery;
                _result.Data = _jobj;
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }

            return _result;
        }

        #endregion

        #endregion
    }
}
