/*
 * Reverses a paid takeout order and runs the cancel flows for delivery and online orders.
 * ReturnOrder loads the order and its checkout, refuses bills already handed over or day-closed,
 * and sends KZ-linked bills through the KZ service first. It then writes negated copies of the
 * dish and payment figures through SaveOrderAndCheckout and may print a kitchen return slip.
 * CheckBeforeCancel and CheckOnline are pre-checks before a cancel or return. CancelWMOrder
 * cancels plain delivery orders, and CancelWSOrder refunds an online order if needed, cancels it
 * upstream, then calls ReturnOrder or a plain delivery cancel before kitchen printing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Core;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Client.Common;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.Sys;
using Newtonsoft.Json;
using EVMETOR.Client.Common.Business;
using EVMETOR.MobileShop.Common;
using SysSettingModel = EVMETOR.Middleware.Models.Sys.SysSettingModel;

namespace EVMETOR.MobileShop.Service
{
    public partial class TakeOutService : ITakeOutService, IBaseBusiness
    {
        //退单处理
        public APIResult ReturnOrder(UTmpOrderdishQuModel operModel, string operId)
        {
            string oldBillno = operModel.Billnoold;

            var billname = "退单";
            string reason = "";

            SysSettingModel.GeneralSettingModel setting = SysSettingModel.GeneralSettingModel.GetGeneralSetting(ClientConfig.Current.PosNo);

            // The old bill number is the key for every later lookup, so a blank value stops here
            // before any service is called.
            if (string.IsNullOrEmpty(oldBillno))
            {
                return new APIResult { State = false, Msg = "付款数据获取失败,请退出重新进入！" };
            }

            //5.获取订单对象
            OrderMasterModel order = _orderMasterService.GetOrderMasterModelByPayNo(oldBillno.Trim(), operModel.Payno.Trim());

            CheckoutMasterModel checkoutOld = _orderMasterService.GetCheckOutMaster(operModel.Payno.Trim());
            // The order is looked up by both the old bill number and the pay number, and the
            // checkout by the pay number alone; both must exist before anything is changed.
            if (order == null || checkoutOld == null)
            {
                return new APIResult { State = false, Msg = "付款数据获取失败,请退出重新进入！" };
            }

            #region 已经退过单

            bool isReturned = _orderMasterService.HasReturnOrder(checkoutOld.Payno);
            // A second return for the same pay number is treated as success with State true, so
            // repeating the request does not write a second negative checkout.
            if (isReturned)
            {
                string msg = "原单号：" + checkoutOld.Payno + "已执行过退单，不再处理门店数据";
                CommonService.SaveSystemLog("前台营业日志", "手动同意退单", msg, "消费单", checkoutOld.Billno, operId, operId);

                return new APIResult { State = true, Msg = msg };
            }
            #endregion

            #region 已交班 已日结 该单不能退

            IHandoverService handService = ServiceProxy.Create<IHandoverService>();
            DateTime? handTime = handService.GetHandoverTime(operModel.Operid);
            // The handover time is per operator (operModel.Operid). A checkout dated at or before
            // that time is rejected, so only bills after the operator's last handover can be
            // returned.
            if (handTime.HasValue && checkoutOld.DtOperdate <= handTime.Value)
            {
                return new APIResult { State = false, Msg = "指定结算单已经交班，不能" + billname + "！" };
            }
            ILocalSettlementService manager = ServiceProxy.Create<ILocalSettlementService>();
            bool has = manager.CheckSettime(checkoutOld.DtOperdate);
            if (has)
            {
                return new APIResult { State = false, Msg = "指定结算单已经日结，不能" + billname + "！" };
            }
            #endregion

            #region 判断客至，进行退单处理
            // With KZ on, only bills that have a KZ order number go online first; bills without
            // one fall through to the local reversal. With KZ off, any bill paid through 餐易 is
            // refused.
            if (ClientConfig.Current.IsOpenKZ)
            {
                KzBusinessService kzservice = new KzBusinessService();
                string kzOrderNo = kzservice.GetKZCheckoutOrderno(checkoutOld.Billno, checkoutOld.Payno);
                if (!string.IsNullOrEmpty(kzOrderNo))//修改的客至 
                {
                    Logger.KZLog(string.Format("查询到本单[{0}]关联了客至[{1}]，进行线上处理{2}", checkoutOld.Billno, kzOrderNo, billname));
                    string spotOrderno = checkoutOld.Billno;
                    // billname is fixed to 退单 in this method, so the return type sent to KZ here
                    // is always "7".
                    string kzreturnType = billname.Contains("反结账") ? "5" : "7";
                    string kzreturnMessage = string.Empty;
                    //判断该单使用到了餐易付款
                    string needOnlyReturnInKZ = checkoutOld.Details.ToList().Exists(x => x.Computer != null && x.Computer.Contains("餐易")) ? "1" : "0";
                    bool isKzSuccess = kzservice.KzReturn(kzOrderNo, spotOrderno, kzreturnType, needOnlyReturnInKZ, out kzreturnMessage);
                    Logger.KZLog(string.Format("客至订单{0} 反结账/退单：{1}", kzOrderNo, kzreturnMessage));


                    if (!isKzSuccess)
                    {
                        return new APIResult { State = false, Msg = "订单处理失败：" + kzreturnMessage };
                    }
                    else
                    {
                        // When the bill used 餐易, the KZ call does the whole return, and the method
                        // stops before the local reversal, so the store records are left
                        // unchanged.
                        if (needOnlyReturnInKZ == "1")//如果是退款就不退单了
                        {
                            return new APIResult { State = false, Msg = "订单处理完成" };
                        }
                    }
                }
            }
            else//没有同步客至的餐易付款的单
            {
                if ( checkoutOld.Details.ToList().Exists(x => x.Computer != null && x.Computer.Contains("餐易")))
                {
                    return new APIResult { State = false, Msg = "该单使用了餐易付款，必须开启客至之后才能进行线下退单/反结账，" };
                }
            }
            #endregion

            #region 处理退单信息

            order.FlagBussiness = "S";
            List<OrderDishModel> lstOrderDish = new List<OrderDishModel>();
            // Dishes from all tables are flattened into one list, but the items are the same
            // objects held by order.Tables, so the edits below change the order that is saved.
            order.Tables.ToList().ForEach(x => lstOrderDish.AddRange(x.OrderDishes));

            foreach (var m in lstOrderDish)
            {
                // The dish is turned into a full return of what was still served. For example,
                // NumNum 5 and NumBack 2 give count 3, so NumNum becomes 0 and NumBack 3.
                decimal count = m.NumNum - m.NumBack;

                m.ChUpflag = "N";
                m.NumNum = 0;
                m.NumBack = count;
                m.NumPriceAddSuit = -m.NumPriceAddSuit;

                if (m.Memo != null && m.Memo.Count > 0)
                {
                    foreach (OrderDishMemoModel memo in m.Memo)
                    {
                        // A memo line with a positive net quantity is moved wholly into NumBack. A
                        // net of zero or less is kept in NumNum with NumBack cleared; for example,
                        // NumNum 1 and NumBack 1 give 0 and 0.
                        decimal temp = memo.NumNum - memo.NumBack;
                        if (temp > 0)
                        {
                            memo.NumNum = 0;
                            memo.NumBack = temp;
                        }
                        else
                        {
                            memo.NumBack = 0;
                            memo.NumNum = temp;
                        }
                        memo.ChUpflag = "N";
                    }
                }
                m.NumAllowance = -m.NumAllowance;
                // NumMcount is negated only when ChMcountflag is "Y" or "C"; other dishes keep
                // their NumMcount as loaded.
                if (m.ChMcountflag == "Y" || m.ChMcountflag == "C")
                {
                    m.NumMcount = -m.NumMcount;
                }

                m.vch_impower = operId;
                // Qty is read after the counts were rewritten, so it is the negative returned
                // quantity, -3 in the example above.
                m.Logs.Add(new OrderDishLogModel
                {
                    OrderDishId = m.UUID,
                    Operdate = DateTime.Now,
                    OperID = OperatorModel.Instance.VchOperID,
                    Upflag = "N",
                    Memo = "退单",
                    Qty = m.NumNum - m.NumBack,

                    Impower = OperatorModel.Instance.VchOperID,
                    Reason = reason,
                    Type = Convert.ToInt32(OrderDishLogType.退菜).ToString()
                });
            }

            // checkout is the same object as checkoutOld, so each line reads the old value before
            // overwriting it. Unpayno must take Payno here because the success log reads it back.
            CheckoutMasterModel checkout = checkoutOld;
            checkout.Unpayno = checkoutOld.Payno;           //原消费单号
            checkout.Discount = -checkoutOld.Discount;          //折扣合计
            checkout.Cost = -checkoutOld.Cost;             //成本金额
            checkout.Present = -checkoutOld.Present;          //赠送数量
            checkout.PayDiscount = -checkoutOld.PayDiscount;      //付款折扣
            checkout.Allowance = -checkoutOld.Allowance;        //赠送金额
            checkout.State = "T";
            checkout.Upflag = "N";
            checkout.OperID = OperatorModel.Instance.VchOperID;
            checkout.DtOperdate = DateTime.Now;

            // Every payment detail is sign-flipped, so the saved checkout offsets the original
            // amounts, paid, change and face value.
            foreach (CheckoutDetailModel model in checkout.Details)
            {
                model.Upflag = "N";
                model.Payamount = -model.Payamount;  //付款
                model.Change = -model.Change;      //找零
                model.ChangeRmb = -model.ChangeRmb;   //找零实际金额
                model.RealAmount = -model.RealAmount;
                model.Face = -model.Face;
            }
            // 厨打截取机器名最大30位
            string maxPcName = operModel.OriginComputerName;
            // The terminal name is cut to at most 30 characters before it is written into each
            // payment detail.
            maxPcName = CommonService.CutString(maxPcName, 30,true);
            foreach (var det in checkout.Details)
            {
                det.Computer = maxPcName;
            }
            string errorMessage = string.Empty;

            order.Upflag = "N";//把退菜标记 重新调整为N 
            // Order and checkout are passed by ref and saved together. On failure, errorMessage is
            // filled by the call and returned as the result message, and no kitchen print is made.
            if (_orderMasterService.SaveOrderAndCheckout("1", ref order, ref checkout, ref errorMessage))
            {
                string msg = "原单号：" + checkout.Unpayno;
                CommonService.SaveSystemLog("前台营业日志", "退单", msg, "消费单", checkout.Billno, operId, operId);

                #region 厨打
                // A return slip is printed only when takeout kitchen printing is off in the order
                // settings and return printing is on in the general settings. If no takeout record
                // is found, the order itself is printed with the "[退]" title instead.
                if (_orderSetting != null && !_orderSetting.TogoKitchenPrint && _generalSetting != null && _generalSetting.WMReturnOrderKP)
                {
                    UTogoModel model = _togoService.GetTogoModel(oldBillno);
                    if (model == null)
                    {
                        Logger.RecordString(string.Format("外卖管理界面：ReturnOrder, 单号[{0}]获取外卖记录失败！", oldBillno));
                        GKitchenLabelPrinter.KitchenPrint(order, "[退]厨打单", null);

                    }
                    else
                    {
                        List<UTogoModel> list = new List<UTogoModel>();
                        list.Add(model);
                        KitchenPrintMethod(list, operId, true);
                    }
                }
                #endregion
            }
            else
            {
                return new APIResult { State = false, Msg = errorMessage };
            }

            #endregion

            return new APIResult { State = true };
        }
        //微订单退单时检查
        private APIResult CheckOnline(CheckoutMasterModel checkout,  UTogoModel togoModel)
        {
            // The payment details are copied to a list once for the offline checks below; the
            // final member-credit check reads checkout.Details directly.
            List<CheckoutDetailModel> list = checkout.Details.ToList();

            // Connection error display is turned off only for this check and set to true again
            // afterwards.
            Logger.IsShowConnectError = false;
            bool isConnected = CommonService.CheckConnection();
            Logger.IsShowConnectError = true;
            #region 离线退单会员退单，线上会整笔退单，线下会部分退单，所以必须屏蔽掉，当再次实现掉了，会员退单逻辑可以放开
            // All the payment and origin restrictions apply only while offline; when connected the
            // method always returns State true.
            if (!isConnected)
            {
                if (!string.IsNullOrEmpty(checkout.MemberNo))
                {
                    return new APIResult { State = false, Msg = "门店当前离线状态，无法进行存在会员刷卡的退单！" };
                }

                // SingleOrDefault throws if two details share the same pay mode code, so each of
                // these lookups expects at most one detail per code.
                CheckoutDetailModel detailSap = list.Where(x => "88".Equals(x.PayModeNo.Trim()))
                    .SingleOrDefault();
                if (detailSap != null)
                {
                    return new APIResult { State = false, Msg = "门店当前离线状态，无法进行存在代金券付款的退单！" };
                }
                CheckoutDetailModel detailWeChat = list.Where(x => "WP".Equals(x.PayModeNo.Trim()))
                    .SingleOrDefault();
                if (detailWeChat != null)
                {
                    return new APIResult { State = false, Msg = "门店当前离线状态，无法进行存在微信付款的退单！" };
                }
                CheckoutDetailModel detailZFB = list.Where(x => "UU".Equals(x.PayModeNo.Trim()))
                    .SingleOrDefault();
                if (detailZFB != null)
                {
                    return new APIResult { State = false, Msg = "门店当前离线状态，无法进行存在支付宝付款的退单！" };
                }
                
                // 离线状态，无法退单挂账会员付款
                CheckoutDetailModel detailMember = checkout.Details
                    .Where(x => "01".Equals(x.PayModeNo.Trim()))
                    .SingleOrDefault();
                if (detailMember != null)
                {
                    return new APIResult { State = false, Msg = "门店当前离线状态，无法进行存在挂账会员付款的退单！" };
                }

                #region 离线状态下禁止线上外卖退单
                if (togoModel != null && togoModel.ChOrigin != null)
                {
                    //外送来源：WS微订单,  BD百度  MT美团  EL饿了么 ：禁止脱机退单
                    if (togoModel.ChOrigin.Trim().Equals("WS") || togoModel.ChOrigin.Equals("BD")
                        || togoModel.ChOrigin.Equals("MT") || togoModel.ChOrigin.Equals("EL"))
                    {
                        return new APIResult { State = false, Msg = "门店当前离线状态，无法进行线上外卖的退单！" };
                    }
                }
                #endregion
            }
            #endregion

            return new APIResult { State = true };
        }
        //外送审核取消前检查
        private APIResult CheckBeforeCancel(UTogoModel operModel)
        {
            // Online-order cancels need the network, so an offline client stops before any lookup.
            if (!ClientConfig.Current.IsOnLine)
            {
                return new APIResult { State = false, Msg = "微订单操作必须联网处理！" };
            }
            // The bill number is trimmed and wrapped in single quotes, the form passed to both
            // cancel-existence checks.
            string sbilln = "'" + operModel.ChBillno.Trim() + "'";
            //检查所选择的外送单有没有设置绑定微订单
            bool isOnline = _uTmpOrderdishQuService.IsExistsCancelOrder(ClientConfig.Current.BranchNo, sbilln, false);
            // A user-cancelled online order is cancelled locally right away, yet State false is
            // returned so the caller refreshes the list instead of going on with its own cancel.
            if (isOnline)
            {
                List<UTogoModel> sendList = new List<UTogoModel>();
                sendList.Add(operModel);
                _togoService.Cancel(sendList);//外送取消
                return new APIResult { State = false, Msg = "所选订单中存在用户取消订单，请刷新后重新选择单据！" };
            }
            isOnline = new CommonService().IsExistsCancelKbOrder(sbilln);
            if (isOnline)
            {
                List<UTogoModel> sendList = new List<UTogoModel>();
                sendList.Add(operModel);
                _togoService.Cancel(sendList);//外送取消
                return new APIResult { State = false, Msg = "所选订单中存在用户取消订单，请刷新后重新选择单据！" };
            }
            //检查该微订单是否存在部分退单
            bool haspartRefund = _uTmpOrderdishQuService.HasPartRefund(operModel.ChBillnoOnLine, ClientConfig.Current.BranchNo);
            if (haspartRefund)
            {
                return new APIResult { State = false, Msg = "所选订单存在部分退单处理，请刷新后重新选择单据！" };
            }
            return new APIResult { State = true };
        }

        //外送取消（未绑定微订单）
        private APIResult CancelWMOrder(IList<UTogoModel> sendList, string operId)
        {
            // The kitchen cancel slip is printed only after the cancel succeeds.
            if (_togoService.Cancel(sendList))
            {
                KitchenPrintMethod(sendList.ToList(),operId,true);
                return new APIResult { State = true, Msg = "外送取消成功！" };
            }

            return new APIResult { State = false, Msg = "外送取消失败！" };
        }

        //取消微订单：逻辑是：查询支付记录，如果支付了就退款，然后进行退单处理
        private APIResult CancelWSOrder(IList<UTogoModel> sendList, string operId)
        {
            Logger.IsShowConnectError = false;
            bool isConnected = CommonService.CheckConnection();
            Logger.IsShowConnectError = true ;
            // Connection error display is off only during the check. A failed connection ends the
            // cancel before any lookup or refund.
            if (!isConnected)
            {
               return new APIResult { State = false, Msg = "微订单操作必须联网处理" };
            }
            UTmpOrderdishQuModel u = null;
            // Only the first entry of sendList is used to find the online order, so the list must
            // not be empty. The whole list is still passed to the cancel and print calls.
            if (sendList[0].ChOrigin.ToUpper().Trim().Equals("KB"))
            {
                u = new CommonService().GetKbUTmpOrderdishQuByOldBillNo(sendList[0].ChBillno.Trim());
            }
            else
            {
                u = _uTmpOrderdishQuService.GetUserCancelOrderByBilloldNo(ClientConfig.Current.BranchNo, sendList[0].ChBillno.Trim());
            }
            if (u == null)
            {
                return new APIResult { State = false, Msg = string.Format("单号：{0}未找到线上订单", sendList[0].ChBillno) };
            }
            // Amount is (Num - Back) * Price + Priceadd, then scaled by Discount as a percentage.
            // For example, Num 2, Back 0, Price 10, Priceadd 1 and Discount 90 give 21 * 90 * 0.01
            // = 18.9.
            u.NumAmount = (u.Num.TryDec() - u.Back.TryDec()) * u.Price.TryDec() + u.Priceadd.TryDec();
            u.NumAmount = u.NumAmount * u.Discount.TryInt() * (decimal)0.01;
            // The source is the first two characters of the online bill number, so Billno must
            // have at least two characters.
            string source = u.Billno.Substring(0, 2);
            if (source.Equals("EL") || source.Equals("BD") || source.Equals("MT"))
            {
                return new APIResult { State = false, Msg = "待送出：已审核的【美团，饿了么，百度】外卖订单不能由商家取消订单！" };
            }

            #region 如果是微订单的话，先退款
            if (source.Equals("WS"))
            {
                // A refund is asked for only when the order is paid, Paymode is "2" and the
                // computed amount is positive; a zero amount skips the refund.
                if (u.IfPay && u.Paymode == "2" && u.NumAmount > 0)
                {
                    WSResultDataModel result = NORVANIXHelper.WSOrderOper.Invoke(u.Orderno);
                    if (result == null)
                    {
                        return new APIResult { State = false, Msg = "外送微订单微信退款失败！" };
                    }
                    // Only states "1" and "5" count as success. Any other state fails the cancel,
                    // with the service message when one is given.
                    if (!result.state.Equals("1") && !result.state.Equals("5"))
                    {
                        if (string.IsNullOrEmpty(result.message))
                        {
                            return new APIResult { State = false, Msg = "外送微订单微信退款失败！" };
                        }
                        return new APIResult { State = false, Msg = string.Format("微订单微信退款失败！状态：{1}，原因：{0}！", result.message, result.state) };
                    }
                }
            }
            #endregion

            string reasion = string.Empty;
            bool result2 = false;
            // KB orders are cancelled through CommonService, and all other orders through the dish
            // queue service, which is the only path that can fill reasion.
            if (source.Equals("KB"))
            {
                result2 = new CommonService().CancleKbOrderDishQu(new List<UTmpOrderdishQuModel> { u });
            }
            else
            {
                result2 = _uTmpOrderdishQuService.CancleOrderDishQuForSend(sendList, ClientConfig.Current.BranchNo, OperatorModel.Instance.VchOperID, ref reasion);
            }
            if (result2)
            {
                APIResult returnResult = null;
                bool result11 = false;
                // A paid delivery is reversed through ReturnOrder using the online order record.
                // An unpaid one only has its delivery cancelled.
                if (sendList[0].PayFlag)
                {
                    returnResult = ReturnOrder(u, operId);
                    result11 = returnResult.State;
                }
                else
                {
                    result11 = _togoService.Cancel(sendList);
                }

                // On failure, the message shown is reasion if it was set, otherwise a generic
                // failure text; the message from ReturnOrder is not passed on.
                if (result11)
                {
                    KitchenPrintMethod(sendList.ToList(), operId,true);
                    return new APIResult { State = true, Msg = "外送取消成功" };
                }
                else
                {
                    if (string.IsNullOrEmpty(reasion))
                    {
                        return new APIResult { State = false, Msg = "外送取消失败" };
                    }
                    return new APIResult { State = false, Msg = reasion };
                }
            }
            else
            {
                if (string.IsNullOrEmpty(reasion))
                {
                    return new APIResult { State = false, Msg = "外送取消失败" };
                }
                return new APIResult { State = false, Msg = reasion };
            }
        }
    }
}
