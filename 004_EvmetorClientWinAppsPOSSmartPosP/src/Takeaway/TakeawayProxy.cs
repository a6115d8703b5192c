/*
 * Routes takeaway order actions and store settings from the POS to per-source proxy classes. Order
 * actions are chosen by the order's OrderFromType, and store settings by a plain source string.
 * Each public method stamps the logged-in operator onto the order, switches to a private helper
 * for that source, and turns any exception into result.ErrMessage, so callers test ErrMessage
 * rather than catching. The helpers build a fresh TakeawayMtProxy, TakeawayELMProxy,
 * TakeawayCandaoProxy or WctTakeAwayProxy on each call and often copy that proxy's ErrMessage
 * through. Where a helper changes the order's State, it does so only after the remote step returns
 * without throwing and, where checked, without an ErrMessage. Auto-confirm flags are held in
 * MeituanHelper, EleHelper and OtherSettingProxy, and GetPoiInfo reports every source under the
 * keys Status, AutoConfirm and OpenTime.
 */
using Microsoft.Common;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Takeaway.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.OtherSetting;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Takeaway.Wwm;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Takeaway
{
    /// <summary>
    /// Declares no fields, so every call builds its own result and proxy objects and one instance
    /// can serve any number of calls. The SaleOrderData passed in is changed in place: OperatorData
    /// is set by the public methods, and State is set by some dispatch and pick-up helpers.
    /// </summary>
    public class TakeawayProxy
    {
        /// <summary>
        /// 接单
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> Receive(SaleOrderData _order)
        {
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();

            try
            {
                if (_order == null)
                {
                    result.ErrMessage = "请选择需要接单的订单！";
                    return result;
                }

                // Writes the logged-in operator onto the caller's own order object before routing,
                // so the proxies that receive the whole order see who acted. The MeiTuan branch
                // passes only OrderNo onward, so the stamp does not travel with that call.
                _order.OperatorData = SysEnvironment.LoginData.OperatorData;

                // A FromType with no case here falls through the switch, and the freshly built
                // result is returned without this code setting its Data or its ErrMessage.
                switch (_order.FromType)
                {
                    //美团
                    case OrderFromType.MeiTuan:
                        // The MeiTuan helpers work from the order number alone, while the ELM,
                        // WCT_TakeAway and Candao helpers receive the whole SaleOrderData.
                        result = Receive_Meituan(_order.OrderNo);
                        break;
                    // 饿了么
                    case OrderFromType.ELM:
                        result = Receive_ELM(_order);
                        break;
                    // 万餐外卖
                    case OrderFromType.WCT_TakeAway:
                        result = Receive_WctTakeAway(_order);
                        break;
                    // 支付宝外卖
                    case OrderFromType.Alipay:
                    //美团外卖
                    case OrderFromType.WelvoroMeituan:
                    case OrderFromType.KeeMeituan:
                    case OrderFromType.IxbeZoMeituan:
                    case OrderFromType.DrateVanMeituan:
                    case OrderFromType.TelnoLorMeituan:
                        // All six labels above, Alipay and the five values ending in Meituan,
                        // share this TakeawayCandaoProxy-based handler. A new variant of that
                        // group needs its own label added in every switch of this class.
                        result = Receive_CandaoMeituan(_order);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Each helper catches exceptions inside its own body. What reaches this handler
                // therefore comes from the steps before the switch, for example dereferencing
                // SysEnvironment.LoginData while stamping the operator.
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 拒单
        /// </summary>
        /// <param name="_order"></param>
        /// <param name="_meituanCancelReason"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> Reject(SaleOrderData _order, MeituanCancelReason _meituanCancelReason)
        {
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();

            try
            {
                if (_order == null)
                {
                    result.ErrMessage = "请选择需要接单的订单！";
                    return result;
                }

                _order.OperatorData = SysEnvironment.LoginData.OperatorData;

                // Routing matches Receive. The MeituanCancelReason object is handed whole to the
                // MeiTuan and ELM helpers. Only its reason member goes to the Candao helper, and
                // WCT_TakeAway gets none of it.
                switch (_order.FromType)
                {
                    //美团
                    case OrderFromType.MeiTuan:
                        result = Reject_Meituan(_order.OrderNo, _meituanCancelReason);
                        break;
                    // 饿了么
                    case OrderFromType.ELM:
                        result = Reject_ELM(_order, _meituanCancelReason);
                        break;
                    // 万餐外卖
                    case OrderFromType.WCT_TakeAway:
                        result = Reject_WctTakeAway(_order);
                        break;
                    // 支付宝外卖
                    case OrderFromType.Alipay:
                    //美团外卖
                    case OrderFromType.WelvoroMeituan:
                    case OrderFromType.KeeMeituan:
                    case OrderFromType.IxbeZoMeituan:
                    case OrderFromType.DrateVanMeituan:
                    case OrderFromType.TelnoLorMeituan:
                        result = Reject_CandaoMeituan(_order, _meituanCancelReason);
                        break;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 配送-配送单据-订单已送达
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        public SQLResult<string> Dispatch(SaleOrderData _order)
        {
            SQLResult<string> result = new SQLResult<string>();

            try
            {
                if (_order == null)
                {
                    result.ErrMessage = "请选择需要接单的订单！";
                    return result;
                }

                _order.OperatorData = SysEnvironment.LoginData.OperatorData;

                // One entry point drives the delivery steps. The MeiTuan, ELM and Candao helpers
                // read the order's current State to decide whether this call marks the order as
                // being delivered or as delivered, so repeated calls walk it forward. The
                // WCT_TakeAway helper acts only on the first step.
                switch (_order.FromType)
                {
                    //美团
                    case OrderFromType.MeiTuan:
                        result = Dispatch_Meituan(_order);
                        break;
                    // 饿了么
                    case OrderFromType.ELM:
                        result = Dispatch_ELM(_order);
                        break;
                    case OrderFromType.WCT_TakeAway:
                        result = Dispatch_WTA(_order);
                        break;
                    // 支付宝外卖
                    case OrderFromType.Alipay:
                    //美团外卖
                    case OrderFromType.WelvoroMeituan:
                    case OrderFromType.KeeMeituan:
                    case OrderFromType.IxbeZoMeituan:
                    case OrderFromType.DrateVanMeituan:
                    case OrderFromType.TelnoLorMeituan:
                        result = Dispatch_CandaoMeituan(_order);
                        break;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 外卖取餐提醒
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        public SQLResult<string> TakeOrder(SaleOrderData _order)
        {
            SQLResult<string> result = new SQLResult<string>();

            try
            {
                if (_order == null)
                {
                    result.ErrMessage = "请选择需要取餐的订单！";
                    return result;
                }

                _order.OperatorData = SysEnvironment.LoginData.OperatorData;

                // Only WCT_TakeAway has a pick-up reminder here, and every other source returns
                // the empty result.
                switch (_order.FromType)
                {
                    case OrderFromType.WCT_TakeAway://万餐外卖
                        result = TakeOrder_WctTakeAway(_order);
                        break;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Sends pick-up messages for a batch of orders in one call. Unlike the single-order
        /// methods, it does not stamp OperatorData before handing the list on.
        /// </summary>
        public SQLResult<string> OrderMsgSend(List<SaleOrderData> _order)
        {
            SQLResult<string> result = new SQLResult<string>();

            try
            {
                if (_order == null)
                {
                    result.ErrMessage = "请选择需要取餐的订单！";
                    return result;
                }

                // The first element alone picks the route, and the whole list then goes to that
                // one handler.
                OrderFromType fromType = _order[0].FromType;
                switch (fromType)
                {
                    case OrderFromType.WCT_TakeAway://万餐外卖
                        result = OrderMsgSend_WctTakeAway(_order);
                        break;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 拒绝退款
        /// </summary>
        /// <param name="_order"></param>
        /// <param name="_reason"></param>
        /// <returns></returns>
        public SQLResult<string> RejectRefund(SaleOrderData _order, string _reason)
        {
            SQLResult<string> result = new SQLResult<string>();

            try
            {
                if (_order == null)
                {
                    result.ErrMessage = "请选择需要接单的订单！";
                    return result;
                }

                _order.OperatorData = SysEnvironment.LoginData.OperatorData;

                // There is no WCT_TakeAway case for refund rejection, so such orders come back
                // with the empty result. The reason text is forwarded unchanged to each proxy.
                switch (_order.FromType)
                {
                    //美团
                    case OrderFromType.MeiTuan:
                        result = RejectRefund_Meituan(_order.OrderNo, _reason);
                        break;
                    // 饿了么
                    case OrderFromType.ELM:
                        result = RejectRefund_ELM(_order.OrderNo, _reason);
                        break;
                    // 支付宝外卖
                    case OrderFromType.Alipay:
                    //美团外卖
                    case OrderFromType.WelvoroMeituan:
                    case OrderFromType.KeeMeituan:
                    case OrderFromType.IxbeZoMeituan:
                    case OrderFromType.DrateVanMeituan:
                    case OrderFromType.TelnoLorMeituan:
                        result = RejectRefund_CandaoMeituan(_order, _reason);
                        break;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 同意退款
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        public SQLResult<string> ArgeeRefund(SaleOrderData _order)
        {
            SQLResult<string> result = new SQLResult<string>();

            try
            {
                if (_order == null)
                {
                    result.ErrMessage = "请选择需要接单的订单！";
                    return result;
                }

                _order.OperatorData = SysEnvironment.LoginData.OperatorData;

                // Approval goes to the ReceiveRefund_* helpers. Each of them calls its proxy's
                // ArgeeRefund with an empty reason string, and WCT_TakeAway has no case.
                switch (_order.FromType)
                {
                    //美团
                    case OrderFromType.MeiTuan:
                        result = ReceiveRefund_Meituan(_order.OrderNo);
                        break;
                    // 饿了么
                    case OrderFromType.ELM:
                        result = ReceiveRefund_ELM(_order);
                        break;
                    // 支付宝外卖
                    case OrderFromType.Alipay:
                    //美团外卖
                    case OrderFromType.WelvoroMeituan:
                    case OrderFromType.KeeMeituan:
                    case OrderFromType.IxbeZoMeituan:
                    case OrderFromType.DrateVanMeituan:
                    case OrderFromType.TelnoLorMeituan:
                        result = ReceiveRefund_CandaoMeituan(_order);
                        break;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Only the Candao-backed sources can be finished through this method. MeiTuan, ELM and
        /// WCT_TakeAway orders fall through to the empty result.
        /// </summary>
        public SQLResult<SaleOrderData> Finish(SaleOrderData _order)
        {
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();

            try
            {
                if (_order == null)
                {
                    result.ErrMessage = "请选择订单！";
                    return result;
                }

                _order.OperatorData = SysEnvironment.LoginData.OperatorData;

                switch (_order.FromType)
                {
                    // 支付宝外卖
                    case OrderFromType.Alipay:
                    //美团外卖
                    case OrderFromType.WelvoroMeituan:
                    case OrderFromType.KeeMeituan:
                    case OrderFromType.IxbeZoMeituan:
                    case OrderFromType.DrateVanMeituan:
                    case OrderFromType.TelnoLorMeituan:
                        result = Finish_CandaoMeituan(_order);
                        break;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 打印外卖单
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        public SQLResult<string> PrintOrder(SaleOrderData _order)
        {
            SQLResult<string> result = new SQLResult<string>();

            try
            {
                if (_order == null)
                {
                    result.ErrMessage = "请选择需要接单的订单！";
                    return result;
                }

                _order.OperatorData = SysEnvironment.LoginData.OperatorData;

                // Reprints the slip through each source's own print call. For WCT_TakeAway, the
                // default isOnlyWm of false is used here, while Dispatch_WTA prints with true.
                switch (_order.FromType)
                {
                    //美团
                    case OrderFromType.MeiTuan:
                        result = PrintOrder_Meituan(_order.OrderNo);
                        break;
                    // 饿了么
                    case OrderFromType.ELM:
                        result = PrintOrder_ELM(_order);
                        break;
                    case OrderFromType.WCT_TakeAway:
                        result = PrintOrder_WTA(_order);
                        break;
                    // 支付宝外卖
                    case OrderFromType.Alipay:
                    //美团外卖
                    case OrderFromType.WelvoroMeituan:
                    case OrderFromType.KeeMeituan:
                    case OrderFromType.IxbeZoMeituan:
                    case OrderFromType.DrateVanMeituan:
                    case OrderFromType.TelnoLorMeituan:
                        result = PrintOrder_CandaoMeituan(_order);
                        break;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 获取门店设置
        /// </summary>
        public SQLResult<JObject> GetPoiInfo(string _fromType)
        {
            SQLResult<JObject> result = new SQLResult<JObject>();

            try
            {
                // Store settings are keyed by a string rather than OrderFromType, and a C# string
                // switch matches exactly and case-sensitively. So "meituan", "Eleme" or
                // "WCT_TakeAway" match nothing and return the empty result.
                switch (_fromType)
                {
                    // 美团
                    case "MeiTuan":
                        result = GetPoiInfo_Meituan();
                        break;
                    //饿了么
                    case "ELM":
                        result = GetPoiInfo_ELM();
                        break;
                    //美团外卖
                    case "CandaoMeituan":
                        result = GetPoiInfo_CandaoMeituan();
                        break;
                    //万餐外卖
                    case "WTA":
                        result = GetPoiInfo_WTA();
                        break;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 开启门店
        /// </summary>
        /// <returns></returns>
        public SQLResult<JObject> OpenPoi(string _fromType)
        {
            SQLResult<JObject> result = new SQLResult<JObject>();

            try
            {
                // Opening, closing and opening hours have no "WTA" case, so for that source these
                // three calls return the empty result.
                switch (_fromType)
                {
                    // 美团
                    case "MeiTuan":
                        result = OpenPoi_Meituan();
                        break;
                    //饿了么
                    case "ELM":
                        result = OpenPoi_ELM();
                        break;
                    //美团外卖
                    case "CandaoMeituan":
                        result = OpenPoi_CandaoMeituan();
                        break;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 暂停营业
        /// </summary>
        /// <returns></returns>
        public SQLResult<JObject> ClosePoi(string _fromType)
        {
            SQLResult<JObject> result = new SQLResult<JObject>();

            try
            {
                switch (_fromType)
                {
                    // 美团
                    case "MeiTuan":
                        result = ClosePoi_Meituan();
                        break;
                    // 饿了么
                    case "ELM":
                        result = ClosePoi_ELM();
                        break;
                    //美团外卖
                    case "CandaoMeituan":
                        result = ClosePoi_CandaoMeituan();
                        break;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 营业时间
        /// </summary>
        /// <param name="_openTime">营业时间段,8:00-12:00/13:00-22:00</param>
        /// <returns></returns>
        public SQLResult<JObject> UpdateOpenTime(string _fromType, string _openTime)
        {
            SQLResult<JObject> result = new SQLResult<JObject>();

            try
            {
                // This method neither parses nor checks _openTime. The same string is handed to
                // whichever source helper is chosen.
                switch (_fromType)
                {
                    // 美团
                    case "MeiTuan":
                        result = UpdateOpenTime_Meituan(_openTime);
                        break;
                    // 饿了么
                    case "ELM":
                        result = UpdateOpenTime_ELM(_openTime);
                        break;
                    //美团外卖
                    case "CandaoMeituan":
                        result = UpdateOpenTime_CandaoMeituan(_openTime);
                        break;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 自动确认订单
        /// </summary>
        /// <param name="_isAuto"></param>
        /// <returns></returns>
        public SQLResult<JObject> PoiUpdateAtuoConfirm(string _fromType, bool _isAuto)
        {
            SQLResult<JObject> result = new SQLResult<JObject>();

            try
            {
                // Unlike the open, close and hours calls, this one has a "WTA" case. That case
                // stores the flag through OtherSettingProxy instead of calling a remote takeaway
                // proxy.
                switch (_fromType)
                {
                    // 美团
                    case "MeiTuan":
                        result = PoiUpdateAtuoConfirm_Meituan(_isAuto);
                        break;
                    // 饿了么
                    case "ELM":
                        result = PoiUpdateAtuoConfirm_ELM(_isAuto);
                        break;
                    //美团外卖
                    case "CandaoMeituan":
                        result = PoiUpdateAtuoConfirm_CandaoMeituan(_isAuto);
                        break;
                    //万餐外卖
                    case "WTA":
                        result = PoiUpdateAtuoConfirm_WTA(_isAuto);
                        break;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        #region 美团外卖
        /// <summary>
        /// 接单，打印配送单
        /// </summary>
        /// <param name="_orderno"></param>
        /// <returns></returns>
        private SQLResult<SaleOrderData> Receive_Meituan(string _orderno) {
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();

            try
            {
                if (string.IsNullOrEmpty(_orderno))
                {
                    result.ErrMessage = "订单号不能为空！";
                    return result;
                }
                TakeawayMtProxy mt = new TakeawayMtProxy();

                mt.ConfirmOrder(_orderno);

                mt.PrintMeituanOrder(_orderno);
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 拒单
        /// </summary>
        /// <param name="_orderno"></param>
        /// <param name="_meituanCancelReason"></param>
        /// <returns></returns>
        private SQLResult<SaleOrderData> Reject_Meituan(string _orderno, MeituanCancelReason _meituanCancelReason)
        {
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();

            try
            {
                if (string.IsNullOrEmpty(_orderno))
                {
                    result.ErrMessage = "订单号不能为空！";
                    return result;
                }

                TakeawayMtProxy mt = new TakeawayMtProxy();

                // Only an exception from CancelOrder is reported, and any value it returns is not
                // read.
                mt.CancelOrder(_orderno, _meituanCancelReason);
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 配送-配送单据-订单已送达
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        private SQLResult<string> Dispatch_Meituan(SaleOrderData _order)
        {
            SQLResult<string> result = new SQLResult<string>();

            try
            {
                if(_order == null)
                {
                    result.ErrMessage = "请选择配送订单！";
                    return result;
                }

                TakeawayMtProxy mt = new TakeawayMtProxy();

                if (_order != null)
                {
                    // Two-step rule keyed on State. From 已接单 or 处理中, the order is marked as being
                    // delivered and set to 配送中; from any other state, it is marked as delivered
                    // and set to 已送达. Example: an accepted order dispatched twice goes 已接单 → 配送中 →
                    // 已送达.
                    if(_order.State == OrderState.已接单 || _order.State == OrderState.处理中)
                    {
                        try
                        {
                            mt.DeliveringMeituanOrder(_order.OrderNo);
                        }
                        catch(Exception ex)
                        {
                            result.ErrMessage = "配送单据失败，原因：" + ex.Message;
                            return result;
                        }
                        // State changes only after DeliveringMeituanOrder returns. A throw takes
                        // the early return above with a prefixed message, leaving State untouched
                        // so the same step can be tried again.
                        _order.State = OrderState.配送中;
                        result.Data = "配送单据成功";
                    }
                    else 
                    {
                        try
                        {
                            mt.DeliveredMeituanOrder(_order.OrderNo);
                            // Set inside the try, right after the remote call, so a throw from
                            // DeliveredMeituanOrder also leaves State as it was.
                            _order.State = OrderState.已送达;
                        }
                        catch(Exception ex)
                        {
                            result.ErrMessage = "单据已送达失败，原因：" + ex.Message;
                            return result;
                        }
                        result.Data = "单据已送达";
                    }
                }
            }
            catch(Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 拒绝订单退款
        /// </summary>
        /// <param name="_orderno"></param>
        /// <param name="_reason"></param>
        /// <returns></returns>
        private SQLResult<string> RejectRefund_Meituan(string _orderno, string _reason)
        {
            SQLResult<string> result = new SQLResult<string>();

            try
            {
                if (string.IsNullOrEmpty(_orderno))
                {
                    result.ErrMessage = "订单号不能为空！";
                    return result;
                }
                TakeawayMtProxy mt = new TakeawayMtProxy();

                SQLResult<string> res_string = mt.RejectRefund(_orderno, _reason);

                // Only ErrMessage is carried over from the proxy's SQLResult<string>, and its Data
                // is dropped.
                result.ErrMessage = res_string.ErrMessage;
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Approves the refund through TakeawayMtProxy.ArgeeRefund with the order number and an
        /// empty reason. Like the reject path, it hands back only the proxy's ErrMessage.
        /// </summary>
        private SQLResult<string> ReceiveRefund_Meituan(string _orderno)
        {
            SQLResult<string> result = new SQLResult<string>();

            try
            {
                if (string.IsNullOrEmpty(_orderno))
                {
                    result.ErrMessage = "订单号不能为空！";
                    return result;
                }
                TakeawayMtProxy mt = new TakeawayMtProxy();

                SQLResult<string> res_string = mt.ArgeeRefund(_orderno, "");

                result.ErrMessage = res_string.ErrMessage;
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        private SQLResult<string> PrintOrder_Meituan(string _orderno)
        {
            SQLResult<string> result = new SQLResult<string>();

            try
            {
                if (string.IsNullOrEmpty(_orderno))
                {
                    result.ErrMessage = "订单号不能为空！";
                    return result;
                }
                TakeawayMtProxy mt = new TakeawayMtProxy();

                // Reprint only: no confirmation or state change is sent, and the result has no
                // Data.
                mt.PrintMeituanOrder(_orderno);
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 获取门店信息设置
        /// </summary>
        /// <returns></returns>
        private SQLResult<JObject> GetPoiInfo_Meituan()
        {
            SQLResult<JObject> result = new SQLResult<JObject>();

            try
            {
                TakeawayMtProxy mt = new TakeawayMtProxy();
                JObject data = mt.GetPoiInfo();
                // Narrows Status to two values: "1" stays as it is and anything else becomes "2".
                // Example: a raw "0" or "3" is reported as "2". A null object, or one without a
                // Status key, is passed through unchanged.
                if(data != null && data["Status"] != null && data["Status"].ToString() != "1")
                {
                    data["Status"] = "2";
                }
                result.Data = data;
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 开启门店
        /// </summary>
        /// <returns></returns>
        private SQLResult<JObject> OpenPoi_Meituan()
        {
            SQLResult<JObject> result = new SQLResult<JObject>();

            try
            {
                TakeawayMtProxy mt = new TakeawayMtProxy();

                // The result carries no Data, and only an exception thrown by OpenPoi is reported.
                mt.OpenPoi();
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 暂停营业
        /// </summary>
        /// <returns></returns>
        private SQLResult<JObject> ClosePoi_Meituan()
        {
            SQLResult<JObject> result = new SQLResult<JObject>();

            try
            {
                TakeawayMtProxy mt = new TakeawayMtProxy();

                // As with opening, nothing from ClosePoi is read, and only an exception is
                // reported.
                mt.ClosePoi();
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 营业时间
        /// </summary>
        /// <param name="_openTime">营业时间段,8:00-12:00/13:00-22:00</param>
        /// <returns></returns>
        private SQLResult<JObject> UpdateOpenTime_Meituan(string _openTime)
        {
            SQLResult<JObject> result = new SQLResult<JObject>();

            try
            {
                TakeawayMtProxy mt = new TakeawayMtProxy();

                // _openTime is passed as received, and a failure shows only if UpdateOpenTime
                // throws.
                mt.UpdateOpenTime(_openTime);
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 自动确认订单
        /// </summary>
        /// <param name="_isAuto"></param>
        /// <returns></returns>
        private SQLResult<JObject> PoiUpdateAtuoConfirm_Meituan(bool _isAuto)
        {
            SQLResult<JObject> result = new SQLResult<JObject>();

            try
            {
                TakeawayMtProxy mt = new TakeawayMtProxy();
                mt.PoiUpdateAtuoConfirm(_isAuto);
                // The remote setting is changed first, and the local copy is saved only if that
                // call did not throw. A failed remote update therefore leaves MeituanHelper's
                // saved value as it was.
                MeituanHelper.SaveAutoConfirm(_isAuto);
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }
        #endregion       

        #region 饿了么
        /// <summary>
        /// Confirm-then-print as in the MeiTuan path. Here, though, PrinteEleBill runs only when
        /// ConfirmOrder's result has an empty ErrMessage. The caller sees the confirmation's
        /// ErrMessage, and the print result is not read.
        /// </summary>
        private SQLResult<SaleOrderData> Receive_ELM(SaleOrderData _order)
        {
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();

            try
            {
                TakeawayELMProxy eleme = new TakeawayELMProxy();

                SQLResult<JObject> res_data = eleme.ConfirmOrder(_order);

                result.ErrMessage = res_data.ErrMessage;
                
                if (string.IsNullOrEmpty(res_data.ErrMessage))
                {
                    eleme.PrinteEleBill(_order);
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 拒单
        /// </summary>
        /// <param name="_order"></param>
        /// <param name="_meituanCancelReason"></param>
        /// <returns></returns>
        private SQLResult<SaleOrderData> Reject_ELM(SaleOrderData _order, MeituanCancelReason _meituanCancelReason)
        {
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();

            try
            {
                if (_order == null)
                {
                    result.ErrMessage = "请选择配送订单！";
                    return result;
                }

                // A null order and an empty OrderNo both stop before any proxy is created, each
                // with its own message.
                if (string.IsNullOrEmpty(_order.OrderNo))
                {
                    result.ErrMessage = "订单号不能为空！";
                    return result;
                }

                TakeawayELMProxy eleme = new TakeawayELMProxy();

                SQLResult<JObject> res_data = eleme.CancelOrder(_order, _meituanCancelReason);

                result.ErrMessage = res_data.ErrMessage;
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 配送-配送单据-订单已送达
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        private SQLResult<string> Dispatch_ELM(SaleOrderData _order)
        {
            SQLResult<string> result = new SQLResult<string>();
            SQLResult<JObject> res_data = new SQLResult<JObject>();

            try
            {
                if (_order == null)
                {
                    result.ErrMessage = "请选择配送订单！";
                    return result;
                }

                TakeawayELMProxy eleme = new TakeawayELMProxy();
                if (_order != null)
                {
                    // Same state rule as Dispatch_Meituan. 已接单 or 处理中 goes to the delivering call
                    // and then to 配送中, and every other state goes to DeliveredElmOrder.
                    if (_order.State == OrderState.已接单 || _order.State == OrderState.处理中)
                    {
                        try
                        {
                            res_data = eleme.DeliveringMeituanOrder(_order);
                            // The proxy's ErrMessage is copied through, and either it or a thrown
                            // exception skips the state change below.
                            result.ErrMessage = res_data.ErrMessage;

                            if (!string.IsNullOrEmpty(result.ErrMessage))
                            {
                                return result;
                            }
                        }
                        catch (Exception ex)
                        {
                            result.ErrMessage = "配送单据失败，原因：" + ex.Message;
                            return result;
                        }
                        _order.State = OrderState.配送中;
                        result.Data = "配送单据成功";
                    }
                    else
                    {
                        try
                        {
                            res_data = eleme.DeliveredElmOrder(_order);

                            result.ErrMessage = res_data.ErrMessage;
                        }
                        catch (Exception ex)
                        {
                            result.ErrMessage = "单据已送达失败，原因：" + ex.Message;
                            return result;
                        }
                        // In this branch Data is filled even when the proxy returned an
                        // ErrMessage, and State is not changed. A caller must therefore read
                        // ErrMessage first to tell success from failure.
                        result.Data = "单据已送达";
                    }
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 拒绝退款
        /// </summary>
        /// <param name="_orderno"></param>
        /// <param name="_reason"></param>
        /// <returns></returns>
        private SQLResult<string> RejectRefund_ELM(string _orderno, string _reason)
        {
            SQLResult<string> result = new SQLResult<string>();

            try
            {
                if (string.IsNullOrEmpty(_orderno))
                {
                    result.ErrMessage = "订单号不能为空！";
                    return result;
                }

                TakeawayELMProxy eleme = new TakeawayELMProxy();

                SQLResult<string> res_string = eleme.RejectRefund(_orderno, _reason);

                // Only the proxy's ErrMessage is returned, and Data is left unset.
                result.ErrMessage = res_string.ErrMessage;
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 同意退款
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        private SQLResult<string> ReceiveRefund_ELM(SaleOrderData _order)
        {
            SQLResult<string> result = new SQLResult<string>();

            try
            {
                if (_order == null)
                {
                    result.ErrMessage = "请选择配送订单！";
                    return result;
                }

                if (string.IsNullOrEmpty(_order.OrderNo))
                {
                    result.ErrMessage = "订单号不能为空！";
                    return result;
                }

                TakeawayELMProxy eleme = new TakeawayELMProxy();

                // Passes the whole order and an empty reason to the ELM proxy's ArgeeRefund, and
                // the proxy's ErrMessage is returned.
                SQLResult<string> res_string = eleme.ArgeeRefund(_order, "");

                result.ErrMessage = res_string.ErrMessage;
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        private SQLResult<string> PrintOrder_ELM(SaleOrderData _order)
        {
            SQLResult<string> result = new SQLResult<string>();

            try
            {
                if (_order == null)
                {
                    result.ErrMessage = "请选择配送订单！";
                    return result;
                }

                TakeawayELMProxy eleme = new TakeawayELMProxy();

                // Only an exception from PrinteEleBill reaches ErrMessage. The SQLResult it
                // returns is held in a local and not copied.
                SQLResult<JObject> res_print = eleme.PrinteEleBill(_order);
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 获取门店信息设置
        /// </summary>
        /// <returns></returns>
        private SQLResult<JObject> GetPoiInfo_ELM()
        {
            SQLResult<JObject> result = new SQLResult<JObject>();
            
            try
            {
                TakeawayELMProxy eleme = new TakeawayELMProxy();
                // The proxy's whole result replaces the local one, so its Data and ErrMessage are
                // returned with the extra keys added below.
                result = eleme.GetPoiInfo();

                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    result.ErrMessage = result.ErrMessage;
                    return result;
                }

                // Lifts nested fields to the top-level keys that callers read for every source.
                // data.status becomes Status and data.openTime becomes OpenTime, while AutoConfirm
                // comes from the local EleHelper flag rather than the reply. Example:
                // {"data":{"status":1,"openTime":"8:00-22:00"}} gains Status 1 and OpenTime
                // "8:00-22:00". Status is copied without the two-value mapping used for MeiTuan.
                if (result.Data != null &&  result.Data["data"] != null)
                {
                    result.Data["Status"] = result.Data["data"]["status"];
                    result.Data["AutoConfirm"] = EleHelper.AutoConfirm;
                    result.Data["OpenTime"] = result.Data["data"]["openTime"];
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 开启门店
        /// </summary>
        /// <returns></returns>
        private SQLResult<JObject> OpenPoi_ELM()
        {
            SQLResult<JObject> result = new SQLResult<JObject>();

            try
            {
                TakeawayELMProxy mt = new TakeawayELMProxy();
                // Unlike the MeiTuan version, the proxy's result is returned as it is, so its Data
                // and ErrMessage both reach the caller.
                result = mt.OpenPoi();
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 暂停营业
        /// </summary>
        /// <returns></returns>
        private SQLResult<JObject> ClosePoi_ELM()
        {
            SQLResult<JObject> result = new SQLResult<JObject>();

            try
            {
                TakeawayELMProxy mt = new TakeawayELMProxy();

                // The proxy's result is returned directly, and an exception replaces it only with
                // the message text.
                result = mt.ClosePoi();
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 营业时间
        /// </summary>
        /// <param name="_openTime">营业时间段,8:00-12:00/13:00-22:00</param>
        /// <returns></returns>
        private SQLResult<JObject> UpdateOpenTime_ELM(string _openTime)
        {
            SQLResult<JObject> result = new SQLResult<JObject>();

            try
            {
                TakeawayELMProxy mt = new TakeawayELMProxy();

                // The proxy's result is returned directly, and _openTime goes through unchanged.
                result = mt.UpdateOpenTime(_openTime);
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 自动确认订单
        /// </summary>
        /// <param name="_isAuto"></param>
        /// <returns></returns>
        private SQLResult<JObject> PoiUpdateAtuoConfirm_ELM(bool _isAuto)
        {
            SQLResult<JObject> result = new SQLResult<JObject>();

            try
            {
                TakeawayELMProxy mt = new TakeawayELMProxy();
                result = mt.PoiUpdateAtuoConfirm(_isAuto);
                // The local flag is set only when the remote call returns without throwing and
                // its result carries no ErrMessage.
                if (string.IsNullOrEmpty(result.ErrMessage))
                {
                    // EleHelper.AutoConfirm is also written by PoiUpdateAtuoConfirm_CandaoMeituan
                    // and read by both GetPoiInfo_ELM and GetPoiInfo_CandaoMeituan. The ELM and
                    // Candao sources therefore report one shared local flag.
                    EleHelper.AutoConfirm = _isAuto;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }
        #endregion

        #region 美团外卖
        /// <summary>
        /// 接单，打印配送单
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        private SQLResult<SaleOrderData> Receive_CandaoMeituan(SaleOrderData _order)
        {
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();

            try
            {
                TakeawayCandaoProxy candao = new TakeawayCandaoProxy();

                SQLResult<JObject> res_data = candao.ConfirmOrder(_order);

                result.ErrMessage = res_data.ErrMessage;
                // PrintBill runs only when ConfirmOrder's result has an empty ErrMessage, and
                // PrintBill's own result is not read. The caller sees the confirmation's
                // ErrMessage.
                if (string.IsNullOrEmpty(res_data.ErrMessage)) {                 
                    candao.PrintBill(_order);
                }                        
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 拒单
        /// </summary>
        /// <param name="_order"></param>
        /// <param name="_meituanCancelReason"></param>
        /// <returns></returns>
        private SQLResult<SaleOrderData> Reject_CandaoMeituan(SaleOrderData _order, MeituanCancelReason _meituanCancelReason)
        {
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();

            try
            {
                if (_order == null)
                {
                    result.ErrMessage = "请选择配送订单！";
                    return result;
                }

                if (string.IsNullOrEmpty(_order.OrderNo))
                {
                    result.ErrMessage = "订单号不能为空！";
                    return result;
                }

                TakeawayCandaoProxy candao = new TakeawayCandaoProxy();

                // Only the reason member of MeituanCancelReason is sent to this proxy, together
                // with the whole order.
                SQLResult<JObject> res_data = candao.CancelOrder(_order, _meituanCancelReason.reason);

                result.ErrMessage = res_data.ErrMessage;
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 配送-配送单据-订单已送达
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        private SQLResult<string> Dispatch_CandaoMeituan(SaleOrderData _order)
        {
            SQLResult<string> result = new SQLResult<string>();
            SQLResult<JObject> res_data = new SQLResult<JObject>();

            try
            {
                if (_order == null)
                {
                    result.ErrMessage = "请选择配送订单！";
                    return result;
                }

                TakeawayCandaoProxy candao = new TakeawayCandaoProxy();
                if (_order != null)
                {
                    // Same state rule as the other dispatch helpers. 已接单 or 处理中 calls
                    // DeliveringOrder and sets 配送中, and any other state calls DeliveredOrder.
                    if (_order.State == OrderState.已接单 || _order.State == OrderState.处理中)
                    {
                        try
                        {
                            res_data = candao.DeliveringOrder(_order);
                            result.ErrMessage = res_data.ErrMessage;

                            // An ErrMessage from the proxy returns before State is touched,
                            // exactly as a thrown exception does in the catch below.
                            if (!string.IsNullOrEmpty(result.ErrMessage))
                            {
                                return result;
                            }
                        }
                        catch (Exception ex)
                        {
                            result.ErrMessage = "配送单据失败，原因：" + ex.Message;
                            return result;
                        }
                        _order.State = OrderState.配送中;
                        result.Data = "配送单据成功";
                    }
                    else
                    {
                        try
                        {
                            res_data = candao.DeliveredOrder(_order);

                            result.ErrMessage = res_data.ErrMessage;
                        }
                        catch (Exception ex)
                        {
                            result.ErrMessage = "单据已送达失败，原因：" + ex.Message;
                            return result;
                        }
                        // As in Dispatch_ELM, State is not changed here, and Data is set whether
                        // or not the proxy reported an ErrMessage.
                        result.Data = "单据已送达";
                    }
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }
    
        /// <summary>
        /// 拒绝退款
        /// </summary>
        /// <param name="_order"></param>
        /// <param name="_reason"></param>
        /// <returns></returns>
        private SQLResult<string> RejectRefund_CandaoMeituan(SaleOrderData _order, string _reason)
        {
            SQLResult<string> result = new SQLResult<string>();

            try
            {
                if (string.IsNullOrEmpty(_order.OrderNo))
                {
                    result.ErrMessage = "订单号不能为空！";
                    return result;
                }

                TakeawayCandaoProxy candao = new TakeawayCandaoProxy();

                // The whole order goes to the proxy along with the reason, whereas the MeiTuan and
                // ELM refund rejections pass only the order number.
                SQLResult<string> res_string = candao.RejectRefund(_order, _reason);

                result.ErrMessage = res_string.ErrMessage;
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 同意退款
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        private SQLResult<string> ReceiveRefund_CandaoMeituan(SaleOrderData _order)
        {
            SQLResult<string> result = new SQLResult<string>();

            try
            {
                if (_order == null)
                {
                    result.ErrMessage = "请选择配送订单！";
                    return result;
                }

                if (string.IsNullOrEmpty(_order.OrderNo))
                {
                    result.ErrMessage = "订单号不能为空！";
                    return result;
                }

                TakeawayCandaoProxy candao = new TakeawayCandaoProxy();

                // The whole order and an empty reason are passed, and only the returned ErrMessage
                // is kept.
                SQLResult<string> res_string = candao.ArgeeRefund(_order, "");

                result.ErrMessage = res_string.ErrMessage;
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Only the proxy's ErrMessage is returned, and Data stays unset, so success is an empty
        /// ErrMessage.
        /// </summary>
        private SQLResult<SaleOrderData> Finish_CandaoMeituan(SaleOrderData _order)
        {
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();

            try
            {
                TakeawayCandaoProxy candao = new TakeawayCandaoProxy();
                var res_data = candao.FinishOrder(_order);
                result.ErrMessage = res_data.ErrMessage;
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        private SQLResult<string> PrintOrder_CandaoMeituan(SaleOrderData _order)
        {
            SQLResult<string> result = new SQLResult<string>();

            try
            {
                if (_order == null)
                {
                    result.ErrMessage = "请选择配送订单！";
                    return result;
                }

                TakeawayCandaoProxy candao = new TakeawayCandaoProxy();

                // Only an exception from PrintBill is reported, and its return value is not read.
                candao.PrintBill(_order);
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 获取门店信息设置
        /// </summary>
        /// <returns></returns>
        private SQLResult<JObject> GetPoiInfo_CandaoMeituan()
        {
            SQLResult<JObject> result = new SQLResult<JObject>();

            try
            {
                TakeawayCandaoProxy candao = new TakeawayCandaoProxy();
                SQLResult<TakeawayStoreInfo> res = candao.GetPoiInfo();
                // An ErrMessage from the proxy returns at once, and this method's Data is left
                // unset.
                if (!string.IsNullOrEmpty(res.ErrMessage))
                {
                    result.ErrMessage = res.ErrMessage;
                    return result;
                }

                if(res.Data != null)
                {
                    // This branch copies the store data from res into result.Data. The Status
                    // mapping is: busy equal to 1 becomes
                    // "2" (paused), and any other value becomes "1" (open).
                    result.Data = JObject.FromObject(res.Data);
                    result.Data["Status"] = res.Data.busy == 1 ? "2" : "1";
                    // AutoConfirm comes from EleHelper, the same flag that the ELM source reports
                    // and sets.
                    result.Data["AutoConfirm"] = EleHelper.AutoConfirm;
                    // OpenTime is taken from a "data" property of the serialised store info when
                    // one exists, and otherwise it is null.
                    result.Data["OpenTime"] = result.Data["data"] != null ? result.Data["data"]["openTime"] : null;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 开启门店
        /// </summary>
        /// <returns></returns>
        private SQLResult<JObject> OpenPoi_CandaoMeituan()
        {
            SQLResult<JObject> result = new SQLResult<JObject>();

            try
            {
                TakeawayCandaoProxy candao = new TakeawayCandaoProxy();

                // The proxy's result is returned directly.
                result = candao.OpenPoi();
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 暂停营业
        /// </summary>
        /// <returns></returns>
        private SQLResult<JObject> ClosePoi_CandaoMeituan()
        {
            SQLResult<JObject> result = new SQLResult<JObject>();

            try
            {
                TakeawayCandaoProxy candao = new TakeawayCandaoProxy();

                // The proxy's result is returned directly.
                result = candao.ClosePoi();
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 营业时间
        /// </summary>
        /// <param name="_openTime">营业时间段,8:00-12:00/13:00-22:00</param>
        /// <returns></returns>
        private SQLResult<JObject> UpdateOpenTime_CandaoMeituan(string _openTime)
        {
            SQLResult<JObject> result = new SQLResult<JObject>();

            try
            {
                TakeawayCandaoProxy candao = new TakeawayCandaoProxy();

                // The proxy's result is returned directly, and _openTime goes through unchanged.
                result = candao.UpdateOpenTime(_openTime);
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 自动确认订单
        /// </summary>
        /// <param name="_isAuto"></param>
        /// <returns></returns>
        private SQLResult<JObject> PoiUpdateAtuoConfirm_CandaoMeituan(bool _isAuto)
        {
            SQLResult<JObject> result = new SQLResult<JObject>();

            try
            {
                TakeawayCandaoProxy candao = new TakeawayCandaoProxy();

                result = candao.PoiUpdateAtuoConfirm(_isAuto);
                // The shared EleHelper flag is written whenever PoiUpdateAtuoConfirm returns
                // without throwing, whether or not its result carries an ErrMessage. The ELM
                // version tests ErrMessage before writing.
                EleHelper.AutoConfirm = _isAuto;
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }
        #endregion

        #region 万餐外卖
        private SQLResult<SaleOrderData> Receive_WctTakeAway(SaleOrderData _order)
        {
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();

            try
            {
                WctTakeAwayProxy wta = new WctTakeAwayProxy();

                SQLResult<bool> res_data = wta.ReceiveOrder(_order);

                result.ErrMessage = res_data.ErrMessage;
                
                // ReceiveOrder returns SQLResult<bool>, and only its ErrMessage is used here. When
                // it is empty, the full slip is printed with isOnlyWm false.
                if (string.IsNullOrEmpty(res_data.ErrMessage))
                {
                    wta.PrintOrder(_order, _order.ItemList, false);
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }
        
        /// <summary>
        /// 配送-配送单据-订单已送达
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        private SQLResult<string> Dispatch_WTA(SaleOrderData _order)
        {
            SQLResult<string> result = new SQLResult<string>();
            SQLResult<JObject> res_data = new SQLResult<JObject>();

            try
            {
                if (_order == null)
                {
                    result.ErrMessage = "请选择配送订单！";
                    return result;
                }

                WctTakeAwayProxy wta = new WctTakeAwayProxy();
                if (_order != null)
                {
                    // Only orders in 已接单 or 处理中 are handled. Any other state returns with neither
                    // Data nor ErrMessage, so this method has no separate delivered step.
                    if (_order.State == OrderState.已接单 || _order.State == OrderState.处理中)
                    {
                        try
                        {
                            res_data = wta.DeliveringOrder(_order);
                            result.ErrMessage = res_data.ErrMessage;

                            if(!string.IsNullOrEmpty(result.ErrMessage))
                            {
                                return result;
                            }

                            // Prints with isOnlyWm true once the delivering call succeeds.
                            // PrintOrder_WTA catches its own exceptions and its result is not
                            // read, so a print failure does not block the state change below.
                            PrintOrder_WTA(_order, true);
                        }
                        catch (Exception ex)
                        {
                            result.ErrMessage = "配送单据失败，原因：" + ex.Message;
                            return result;
                        }
                        // 取餐提醒中 is outside the 已接单/处理中 check used here, in TakeOrder_WctTakeAway
                        // and in OrderMsgSend_WctTakeAway. After this, a second Dispatch,
                        // TakeOrder or batch send on the same order object does nothing.
                        _order.State = OrderState.取餐提醒中;
                        result.Data = "配送单据成功";
                    }
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 拒单
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        private SQLResult<SaleOrderData> Reject_WctTakeAway(SaleOrderData _order)
        {
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();

            try
            {
                if (_order == null)
                {
                    result.ErrMessage = "请选择配送订单！";
                    return result;
                }

                if (string.IsNullOrEmpty(_order.OrderNo))
                {
                    result.ErrMessage = "订单号不能为空！";
                    return result;
                }

                WctTakeAwayProxy wta = new WctTakeAwayProxy();

                // Passes the whole order with a false second argument, and only the returned
                // ErrMessage is kept.
                SQLResult<JObject> res_data = wta.CancelOrder(_order, false);

                result.ErrMessage = res_data.ErrMessage;
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 取餐轮询
        /// </summary>
        /// <param name="_orderdata"></param>
        /// <returns></returns>
        private SQLResult<string> OrderMsgSend_WctTakeAway(List<SaleOrderData> _orderdata)
        {
            SQLResult<string> result = new SQLResult<string>();
            SQLResult<JObject> res_data = new SQLResult<JObject>();

            try
            {
                if (_orderdata == null)
                {
                    result.ErrMessage = "请选择取餐订单！";
                    return result;
                }

                WctTakeAwayProxy wta = new WctTakeAwayProxy();
                // Orders are sent one by one through a single proxy. Null entries and orders not
                // in 已接单 or 处理中 are skipped without any message.
                foreach (SaleOrderData _order in _orderdata)
                {
                    if (_order != null)
                    {
                        if (_order.State == OrderState.已接单 || _order.State == OrderState.处理中)
                        {
                            try
                            {
                                res_data = wta.OrderMsgSend(_order);
                                result.ErrMessage = res_data.ErrMessage;

                                if (!string.IsNullOrEmpty(result.ErrMessage))
                                {
                                    // This text match is the only error that stops the batch. It
                                    // returns with that ErrMessage at once, so later orders in the
                                    // list are not sent.
                                    if(result.ErrMessage.Contains("未配置外卖提醒模版"))
                                    {
                                        //如果没有模版就不循环了
                                        return result;
                                    }
                                    // Any other reported error is written to the GLog error log,
                                    // and the loop goes on to the next order.
                                    GLog.Instance.WriteLog(result.ErrMessage, GLogEnum.Error);
                                }
                            }
                            catch (Exception ex)
                            {
                                // A thrown exception for one order is also only logged, so one
                                // failing order does not stop the rest.
                                GLog.Instance.WriteLog("取餐提醒发送失败，原因：" + ex.Message, GLogEnum.Error);
                            }
                            result.Data = "已发送取餐通知";
                        }
                    }
                }
                // Reaching this point always reports success: ErrMessage is cleared and Data is
                // set even if some orders failed, so such failures show only in the log. Example:
                // three eligible orders where the second throws give two sends, one log entry and
                // an empty ErrMessage.
                result.ErrMessage = "";
                result.Data = "已发送取餐通知";
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }


        /// <summary>
        /// 取餐
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        private SQLResult<string> TakeOrder_WctTakeAway(SaleOrderData _order)
        {
            SQLResult<string> result = new SQLResult<string>();
            SQLResult<JObject> res_data = new SQLResult<JObject>();

            try
            {
                if (_order == null)
                {
                    result.ErrMessage = "请选择取餐订单！";
                    return result;
                }

                WctTakeAwayProxy wta = new WctTakeAwayProxy();
                if (_order != null)
                {
                    // Same eligibility rule as the batch sender. The State change below happens
                    // only after TakeOrder returns with an empty ErrMessage.
                    if (_order.State == OrderState.已接单 || _order.State == OrderState.处理中)
                    {
                        try
                        {
                            res_data = wta.TakeOrder(_order);
                            result.ErrMessage = res_data.ErrMessage;

                            if (!string.IsNullOrEmpty(result.ErrMessage))
                            {
                                return result;
                            }
                        }
                        catch (Exception ex)
                        {
                            result.ErrMessage = "取餐失败，原因：" + ex.Message;
                            return result;
                        }
                        // The reminder state moves the order out of the eligible states, so
                        // repeating this call on the same object returns with no Data and no
                        // ErrMessage.
                        _order.State = OrderState.取餐提醒中;
                        result.Data = "取餐成功";
                    }
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 打印外卖订单
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        private SQLResult<string> PrintOrder_WTA(SaleOrderData _order, Boolean isOnlyWm = false)
        {
            SQLResult<string> result = new SQLResult<string>();

            try
            {
                if (_order == null)
                {
                    result.ErrMessage = "请选择配送订单！";
                    return result;
                }

                WctTakeAwayProxy wta = new WctTakeAwayProxy();

                // isOnlyWm goes straight to WctTakeAwayProxy.PrintOrder along with the order's
                // ItemList. Receive_WctTakeAway and the public PrintOrder use false, while
                // Dispatch_WTA uses true.
                wta.PrintOrder(_order, _order.ItemList, isOnlyWm);
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 获取门店信息设置
        /// </summary>
        /// <returns></returns>
        private SQLResult<JObject> GetPoiInfo_WTA()
        {
            SQLResult<JObject> result = new SQLResult<JObject>();
            JObject jbody = new JObject();
            
            try
            {
                // Reads the flag through an OtherSettingProxy built with "WctTakeAwayAuto", the
                // same name PoiUpdateAtuoConfirm_WTA uses when it saves.
                OtherSettingProxy proxy_other = new OtherSettingProxy("WctTakeAwayAuto");
                jbody["AutoConfirm"] = proxy_other.WctTakeAwayAuto;
                // Status and OpenTime are empty strings, so the reply carries the same three keys
                // as the other sources.
                jbody["Status"] = "";
                jbody["OpenTime"] = "";
                result.Data = jbody;
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 自动接单
        /// </summary>
        /// <param name="_isAuto"></param>
        /// <returns></returns>
        private SQLResult<JObject> PoiUpdateAtuoConfirm_WTA(bool _isAuto)
        {
            SQLResult<JObject> result = new SQLResult<JObject>();
            JObject jbody = new JObject();

            try
            {
                OtherSettingProxy proxy_other = new OtherSettingProxy("WctTakeAwayAuto");

                proxy_other.WctTakeAwayAuto = _isAuto;
                // The property is assigned before SaveWctTakeAwayAuto is called, and no remote
                // takeaway proxy is involved for this source.
                proxy_other.SaveWctTakeAwayAuto();

                // The reply reads AutoConfirm back from the proxy property after saving, under the
                // same key GetPoiInfo_WTA returns.
                jbody["AutoConfirm"] = proxy_other.WctTakeAwayAuto;
                result.Data = jbody;
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }
        #endregion
    }
}
