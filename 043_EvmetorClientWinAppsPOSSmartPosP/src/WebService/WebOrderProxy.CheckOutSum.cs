/*
 * Settles an existing local sale order. It first rejects orders that are already settled, missing,
 * or already paid under the same trade number. It then updates the head count, take number and
 * member data, turns the incoming pay entries into pay items, checks points, stored-value and
 * coupon use, and adds free-of-charge and rounding pay items. Next it charges the remainder
 * through the gateway chosen by paymode, and commits only when SaleAmount equals PayAmount. After
 * the commit it prints or builds receipt lines, turns the invoice QR image into points and unlocks
 * the desk. Each failure returns at once with only ErrMessage set.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using OtherPayMode = JalviNo.Dinner.MobileShop.NetworkMiddleware.Model.OtherPayMode;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Coupon;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Login;
using Microsoft.AjaxJsonEx;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.DeskArea;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.DeskArea;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.OtherSetting;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;
using Evmetor.Client.WinApps.POS.PrintDriver.Channel;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Coupon;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Invoice;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{
    public partial class WebOrderProxy : WebBaseMobileShopProxy
    {
        /// <summary>
        /// 结账
        /// </summary>
        public SQLResult<object> CheckOutSum(string billno, string payno, string tableno, string kind,
            decimal cost, decimal present, decimal discount, string memberno,  string out_trade_no,
            string membername, string cardno, string paymode, decimal card_remain, decimal card_point, int personnum,
            decimal MJJE, string ticketno, decimal ticketamt, decimal num_payrealamount, bool isRetry, string sxid,
            string cancelmemdis, decimal mlje,string vch_cardnumber,string typeno,string typename,decimal num_buyprice,string vch_tel,string wx_sub_openid,decimal intducpoint,
            decimal intducamt, string plusid,string operId,decimal miandanAmount, string voucherTicketNo, decimal voucherTicketAmount,List<OtherPayMode> otherPayModeInfo, MemberInfo secmember,
            bool billPrint = true, bool paybillPrint = true, int bussmode = 0,OrderFromType orderFromType = OrderFromType.POS)
        {
            // Single result object for every exit: early returns carry only ErrMessage, and only
            // the full success path fills Data with the print/QR dictionary.
            SQLResult<object> rsl = new SQLResult<object>();

            #region 检查单号是否订单信息出现问题
            string orderNo = billno;
            string sxid2 = sxid;//10.0.2需求新增
            // A lookup error does not block checkout here; only a successful lookup that reports
            // true stops a second settlement of the same order.
            SQLResult<bool> result = m_saleorderproxy.ExistOffline(orderNo);
            if (string.IsNullOrEmpty(result.ErrMessage) && result.Data == true)
            {
                rsl.ErrMessage = string.Format("该订单[{0}]已结账！", orderNo);
                return rsl;
            }
            #endregion
            #region 查询订单
            // A lookup error is copied into rsl, but processing continues whenever order data
            // still came back, so a later step can overwrite that message.
            SQLResult<SaleOrderData> rawData = m_saleorderproxy.SelectByOrderNo(orderNo, true);
            rsl.ErrMessage = rawData.ErrMessage;
            SaleOrderData _saleOrdeData = rawData.Data;
            if (_saleOrdeData == null)
            {
                if (String.IsNullOrEmpty(rsl.ErrMessage))
                {
                    rsl.ErrMessage = string.Format("本地无法找到订单[{0}]的数据,无法结账！", orderNo);
                }

                return rsl;
            }

            // Rejects a retried payment: if any existing pay item already carries this trade
            // number as its PayCardNo, the order counts as paid.
            if (!string.IsNullOrEmpty(out_trade_no) && _saleOrdeData.PayList != null && _saleOrdeData.PayList.Where(f => f.PayCardNo == out_trade_no).Count() > 0)
            {
                rsl.ErrMessage = string.Format("订单[{0}]已存在，并已支付，请在订单界面查看！", orderNo);
                return rsl;
            }
            SQLResult<List<PayItemData>> parserResult;
            #endregion
            #region 低消
            // For kind "1" the desk-area low-consumption check runs on the order; its out values
            // are not used afterwards.
            if (kind == "1")
            {
                DeskAreaProxy deskAreaProxy = new DeskAreaProxy();
                deskAreaProxy.IsAccordLowConsumer(_saleOrdeData, out decimal otherPayAmount, out string otherPayMsg, true, true, false);
            }
            // Raises the head count only when the stored count is 1 (or negative) and more people
            // were passed in. Example: stored 1, personnum 4 gives 4; stored 0 stays 0.
            if (_saleOrdeData.ConsumerCount <= 1 && personnum > 1 && _saleOrdeData.ConsumerCount != 0)
            {
                _saleOrdeData.ConsumerCount = personnum;
            }
            #endregion
            // The state is set in memory before validation; nothing is saved until CommitOrder, so
            // early returns leave the stored order untouched.
            _saleOrdeData.State = OrderState.Paid;  //需要的话，可以打印小票
            if (string.IsNullOrEmpty(_saleOrdeData.sxid) && !string.IsNullOrEmpty(sxid2))
            {
                _saleOrdeData.sxid = sxid2;
            }
            #region 获取取餐号
            // A take number is fetched when the order has none, or always when bussmode is 2; if
            // the fetch fails or is empty, the old value stays.
            if (string.IsNullOrEmpty(_saleOrdeData.TakeNo) || bussmode == 2)//拿当前取取餐号
            {
                var takeNoResult = Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.TakeNo.TakeNoProxy.Instance.GetCurrentTakeNo();
                if (string.IsNullOrEmpty(takeNoResult.ErrMessage) && !string.IsNullOrEmpty(takeNoResult.Data))
                {
                    _saleOrdeData.TakeNo = takeNoResult.Data;
                }
            }
            #endregion
            #region 更新当前订单的会员基本信息
            // The member is reloaded when the order has none but memberno is given, or when
            // memberno matches neither the stored member code nor the phone. A failed lookup keeps
            // the existing member.
            if ((_saleOrdeData.MemberInfo == null && !string.IsNullOrEmpty(memberno)) || (_saleOrdeData.MemberInfo != null && !(_saleOrdeData.MemberInfo.MemberCode ?? "").Equals(memberno) && !(_saleOrdeData.MemberInfo.Phone ?? "").Equals(memberno)))
            {
                SQLResult<MemberData> memberData = GetMemberById(memberno);
                if (memberData.Data != null)
                {
                    _saleOrdeData.MemberInfo = memberData.Data;
                }
            }
            if (_saleOrdeData.MemberInfo != null)
            {
                //POP消费金额，只从折扣，促销出，实收，只管付款方式 sale amount 已经变成了消费金额
                _saleOrdeData.MemberInfo.ConsumeAmount = num_payrealamount;
                //会员消费统计金额 20181211 1
                ConsumeInfoData consumeInfoData = new ConsumeInfoData();
                // Both the member's ConsumeAmount and a fresh ConsumeInfoData take the actual paid
                // amount passed in, not the order's sale amount.
                consumeInfoData.ConsumeAmount = num_payrealamount;
                _saleOrdeData.MemberInfo.CurrentConsumeInfoData = consumeInfoData;
            }
            #endregion
            #region  第三方支付，转换支付方式
            //支付方式对应关系，有远程对应的付款方式，到本地去找对应关系，若有，采用本地数据
            if (_saleOrdeData.PayList == null)
                _saleOrdeData.PayList = new List<PayItemData>();
            // Any conversion error aborts before anything is added to PayList; converted items are
            // then bound to this order number.
            parserResult = this.ConvertToPayItemData(otherPayModeInfo, _saleOrdeData.OrderNo, orderFromType);
            if (!String.IsNullOrEmpty(parserResult.ErrMessage))
            {
                rsl.ErrMessage = parserResult.ErrMessage;
                return rsl;
            }
            foreach (var item in parserResult.Data)
            {
                item.OrderNo = _saleOrdeData.OrderNo;
                item.PayOrderNo = _saleOrdeData.OrderNo;
                _saleOrdeData.PayList.Add(item);
            }
            #endregion

            #region 检查储值卡和会员积分余额
            // Only the first "SCO" pay item is checked against the member's remaining points; with
            // no member attached the check is skipped.
            if (_saleOrdeData.PayList.Any(p => p.PayMode.PayModeCode == "SCO"))
            {
                var payItemDataZF = _saleOrdeData.PayList.FirstOrDefault(p => p.PayMode.PayModeCode == "SCO");

                if (payItemDataZF != null && _saleOrdeData.MemberInfo != null && payItemDataZF.PayScore > _saleOrdeData.MemberInfo.RemainScore)
                {
                    rsl.ErrMessage = string.Format("当前会员的积分余额不足{0}分，请选择其他支付方式或到店支付", payItemDataZF.PayScore);
                    return rsl;
                }
            }
            if (_saleOrdeData.PayList.Any(p => p.PayMode.PayModeCode == "SAV"))
            {
                // Lines with zero or negative quantity are ignored, so a returned item flagged "N"
                // does not block "SAV" payment.
                List<SaleItemData> itemList = _saleOrdeData.ItemList.Where(item => item.SaleQuantity > 0 && item.ItemData != null && item.ItemData.DefaultOptionData != null && item.ItemData.DefaultOptionData.IsAllowMemberPay == "N").ToList();
                if (itemList.Count > 0)
                {
                    // Take(1) keeps only the first distinct item name for the message; the rest
                    // are covered by the wording that other items are affected too.
                    string str1 = String.Join(",", itemList.Select(item => item.ItemName).Distinct().Take(1).ToArray());
                    rsl.ErrMessage =String.Format("【{0}】等品项不能使用储值卡支付，请选择其他支付方式或到店支付",str1);
                    return rsl;
                }
            }
            if (_saleOrdeData.PayList.Any(p => p.PayMode.PayModeCode == "COU"))
            {
                // Same rule as the "SAV" check, applied to the coupon-pay flag for "COU" pay
                // items.
                List<SaleItemData> itemList = _saleOrdeData.ItemList.Where(item => item.SaleQuantity > 0 && item.ItemData != null && item.ItemData.DefaultOptionData != null && item.ItemData.DefaultOptionData.IsAllowCouponPay == "N").ToList();
                if (itemList.Count > 0)
                {
                    string str1 = String.Join(",", itemList.Select(item => item.ItemName).Distinct().Take(1).ToArray());
                    rsl.ErrMessage = String.Format("【{0}】等品项不能使用优惠券支付", str1);
                    return rsl;
                }
            }
            #endregion
            #region 检查优惠币、优惠券是否使用过了
            // Each "COU" item's PayCardNo is parsed as a numeric member-coupon id and all ids go
            // in one status query.
            List<PayItemData> ticketCouponList = _saleOrdeData.PayList.Where(p => p.PayMode.PayModeCode == "COU").ToList();
            if (ticketCouponList.Count > 0)
            {
                MemberCouponQuery request = new MemberCouponQuery();
                request.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                request.MemberCouponId = ticketCouponList.Select(x => x.PayCardNo).Select(long.Parse).ToArray();
                MemberCouponProxy memberCouponProxy = new MemberCouponProxy();
                SQLResult<List<MemberCouponStatus>> ret = memberCouponProxy.SelectStatus(request);

                if (ret.Data != null)
                {
                    // A coupon that is used or only partly used rejects the whole checkout; a null
                    // Data from the query lets checkout continue.
                    if (ret.Data.Any(x => x.Status == CouponUseStatus.Used || x.Status == CouponUseStatus.Part))
                    {
                        rsl.ErrMessage = String.Format("优惠券已使用, 请刷新订单!");
                        return rsl;
                    }
                }
            }


            #endregion
            // 优惠券同步收入金额
            MemberCouponQuery couponRequest = new MemberCouponQuery();
            couponRequest.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            // Builds the same coupon id list again for the income-amount query; with no "COU"
            // items the array is empty and the block is skipped.
            couponRequest.MemberCouponId = _saleOrdeData.PayList.Where(x => x.PayMode.PayModeCode == "COU").Select(x => x.PayCardNo).Select(long.Parse).ToArray();
            if (couponRequest.MemberCouponId != null && couponRequest.MemberCouponId.Length > 0)
            {
                MemberCouponProxy memberCouponProxy = new MemberCouponProxy();
                var couponRet = memberCouponProxy.SelectInComeAmount(couponRequest);
                if (couponRet.Data != null && couponRet.Data.Count > 0)
                {
                    foreach (var item in _saleOrdeData.PayList)
                    {
                        if (item.PayMode.PayModeCode == "COU")
                        {
                            //获取券绑定的付款方式去匹配付款方式
                            var payModeData = SystemParmProxy.payModeDataList.Where(x => x.PayModeCode == item.PayMode.PayModeCode).FirstOrDefault();
                            if (payModeData != null)
                            {
                                item.PayMode = payModeData;
                            }
                            // Only rows of Type 1 whose ECouponId text equals the card number are
                            // used.
                            var payItem = couponRet.Data.Where(x => x.ECouponId.ToString() == item.PayCardNo && x.Type == 1).FirstOrDefault();
                            if (payItem != null)
                            {
                                // PayDiffAmount records income minus face amount. Example:
                                // PayAmount 20 and InComeAmount 15 give -5.
                                item.PayDiffAmount = payItem.InComeAmount - item.PayAmount;
                            }
                        }
                    }
                }
                // The error is checked after the data has been applied, so a partial response
                // still aborts checkout with a refresh message.
                if (!string.IsNullOrWhiteSpace(couponRet.ErrMessage))
                {
                    rsl.ErrMessage = $"优惠券核券失败, 请刷新订单!";
                    return rsl;
                }
            }
            #region 免单金额，增加一个支付付款添加
            //免单金额，增加一个支付付款添加
            if (miandanAmount != 0)
            {
                // The free-of-charge amount needs a configured "MIANDAN" pay mode; without one,
                // checkout stops before the order is changed further.
                var payModeData = SystemParmProxy.payModeDataList.Where(x => x.PayModeCode == "MIANDAN").FirstOrDefault();
                if (payModeData == null)
                {
                    rsl.ErrMessage = $"没有找到对应的免单付款方式!";
                    return rsl;
                }
                PayItemData itemData = new PayItemData();
                itemData.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                itemData.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
                itemData.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
                itemData.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                itemData.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;
                itemData.PayMode = payModeData;
                itemData.PayAmount = miandanAmount;
                itemData.PayAction = PayAction.Free;
                itemData.OrderNo = "";
                itemData.RewardAmount = 0;
                itemData.PayOrderNo = "";
                itemData.PayCardNo = "免单";
                _saleOrdeData.PayList.Add(itemData);
                // The free amount is both added as a pay item and taken off SaleAmount, so the
                // final SaleAmount/PayAmount comparison sees the reduced total.
                _saleOrdeData.SaleAmount = _saleOrdeData.SaleAmount - miandanAmount;
            }
            #endregion
            #region 添加抹零金额支付方式
            // Rounding is applied only while SaleAmount, already reduced by any free amount, is
            // still above PayAmount. Example: SaleAmount 100.4, PayAmount 0, mlje 0.4 adds an
            // "SSWR" item of 0.4 and leaves SaleAmount at 100.
            if (mlje != 0 && _saleOrdeData.SaleAmount > _saleOrdeData.PayAmount)
            {
                var payModeData = SystemParmProxy.payModeDataList.Where(x => x.PayModeCode == "SSWR").FirstOrDefault();
                if (payModeData == null)
                {
                    rsl.ErrMessage = $"没有找到对应的抹零付款方式!";
                    return rsl;
                }
                PayItemData itemData = new PayItemData();
                itemData.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                itemData.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
                itemData.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
                itemData.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                itemData.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;
                itemData.PayMode = payModeData;
                itemData.PayAmount = mlje;
                itemData.PayAction = PayAction.ODD;
                itemData.OrderNo = "";
                itemData.RewardAmount = 0;
                itemData.PayOrderNo = "";
                itemData.PayCardNo = "四舍五入";
                _saleOrdeData.PayList.Add(itemData);
                // Like the free-amount item, the rounding amount lowers SaleAmount as well as
                // being recorded as a pay item.
                _saleOrdeData.SaleAmount = _saleOrdeData.SaleAmount - mlje;//因为是net去抹零这里添加抹零处理
            }
            #endregion

            // Any pay item at all marks the order partly paid; the pay mode is not checked.
            if (_saleOrdeData.PayList != null && _saleOrdeData.PayList.Count > 0)//这个我们不需要判断付款方式
            {
                _saleOrdeData.PayState = OrderPayState.Part;
            }
            SQLResult<CheckoutDetailModel> payResult = new SQLResult<CheckoutDetailModel>();

            // Lowercased once, so every following comparison is case-insensitive with respect to
            // the caller.
            paymode = paymode.ToLower();
            if (!paymode.Equals("wm") && !paymode.Equals("other"))
            {
                // Sums the costs of incoming pay entries other than "COU"; this amount is taken
                // off what the gateway charges.
                decimal otherPayModeCost = 0;
                if (otherPayModeInfo != null && otherPayModeInfo.Count > 0)
                {
                    otherPayModeInfo.ForEach(pay => {
                        if (pay.payModeNo != "COU")
                        {
                            otherPayModeCost += pay.payCostAmount;
                        }
                    });
                }

                if (paymode.Equals("wxali") || paymode.Equals("sxpay") || paymode.Equals("zu"))
                {
                    // For gateway modes the total must balance before charging. Example:
                    // SaleAmount 100, PayAmount 20, cost 95, other cost 15 gives 20 + 95 - 15 =
                    // 100, so the charge proceeds.
                    if (_saleOrdeData.SaleAmount != _saleOrdeData.PayAmount + cost - otherPayModeCost)
                    {
                        rsl.ErrMessage = $"订单应付金额与支付金额不符，请刷新订单";
                        return rsl;
                    }
                }
                if (paymode.Equals("wxali"))   //微信和支付宝支付
                {
                    // Rounds to two decimals with decimal Math.Round, which rounds halves to even
                    // by default: 12.345 becomes 12.34 and 12.355 becomes 12.36.
                    cost = Math.Round(cost * 100) / 100;

                    // The first two characters of the trade number pick the gateway call: "13"
                    // goes to WPCheckout, "28" to AliPayCheckout, anything else ends checkout.
                    if (out_trade_no.Substring(0, 2) == "13")//微信
                    {
                        payResult = WPCheckout(cost - otherPayModeCost, out_trade_no);
                    }
                    else if (out_trade_no.Substring(0, 2) == "28")//支付宝
                    {
                        payResult = AliPayCheckout(cost - otherPayModeCost, out_trade_no);
                    }
                    else
                    {
                        rsl.ErrMessage = "未找到支付方式";
                        return rsl;
                    }
                }
                else if (paymode.Equals("sxpay") || paymode.Equals("zu"))//随行付
                {
                    cost = Math.Round(cost * 100) / 100;
                    // The "sxpay" and "zu" modes share one checkout call, charged with cost minus
                    // the other pay costs.
                    payResult = this.ZalreNoCheckout(cost - otherPayModeCost, out_trade_no);
                }
                else if (!paymode.Equals("cash") && !paymode.Equals("other"))//不支持的
                {
                    rsl.ErrMessage = "未找到支付方式";
                    return rsl;
                }
                // For "cash" no gateway is called; payResult stays a fresh result with no error
                // and no data, so no extra pay item is added.
                if (string.IsNullOrEmpty(payResult.ErrMessage))
                {
                    CheckoutDetailModel payModel = payResult.Data;
                    if (payModel != null)
                    {
                        // A successful gateway result adds one pay item built from the gateway's
                        // own pay mode number, real amount and memo.
                        PayItemData payData = CreatePayItemData(payModel.PayModeNo, payModel.RealAmount, payModel.Memo, _saleOrdeData.OrderNo, orderFromType);
                        _saleOrdeData.PayList.Add(payData);
                    }
                }
                else
                {
                    rsl.ErrMessage = payResult.ErrMessage;
                    return rsl;
                }
            }
            #region 团购的处理
            else if (paymode.Equals("wm"))
            {

            }
            #endregion
            // Final balance check for every mode, including "wm" and "other", run after all pay
            // items and amount reductions.
            if (_saleOrdeData.SaleAmount != _saleOrdeData.PayAmount)
            {
                rsl.ErrMessage = $"订单应付金额与支付金额不符，请刷新订单";
                return rsl;
            }
            OtherSettingProxy otherSettingProxy = new OtherSettingProxy("NULL");
            // The operator is looked up by operId within the logged-in tenant; on failure the
            // order keeps its current operator fields.
            SQLResult<OperatorData> operatorResult = m_operatorDao.Select(0, operId, SysEnvironment.LoginData.OperatorData.TenantCode);
            if (operatorResult != null && string.IsNullOrEmpty(operatorResult.ErrMessage) && operatorResult.Data != null)
            {
                OperatorData operatorData = operatorResult.Data;
                _saleOrdeData.OperatorData.UserCode = operId;
                _saleOrdeData.OperatorData.UserName = operatorData.Name;
                _saleOrdeData.PayOperId = operatorData.Id;
            }
            _saleOrdeData.FromType = orderFromType;
            // The settlement time is the local clock at commit, in a 24-hour "yyyy-MM-dd HH:mm:ss"
            // format.
            _saleOrdeData.BillDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // Only a committed order goes on to printing, QR generation and desk unlock; a commit
            // error is returned as it is.
            SQLResult<bool> commitRsl = CommitOrder(_saleOrdeData, true,"");
            rsl.ErrMessage = commitRsl.ErrMessage;
            //扫码枪调起后可以选择打印机，所以不用关闭小票打印
            if (!string.IsNullOrEmpty(commitRsl.ErrMessage))
            {
                rsl.ErrMessage = commitRsl.ErrMessage;
                return rsl;
            }
            else
            {
                if (kind != "1" )
                {
                    // Kind "1" orders skip this print call.
                    PrintOrder(_saleOrdeData, _saleOrdeData.ItemList, billPrint, operId, false, null);
                }
            }
            if (paybillPrint)
            {
                 // The checkout receipt is printed on a background task, so checkout does not wait
                 // for it. Errors are only logged, and messages containing "未开启" are not logged.
                 System.Threading.Tasks.Task.Factory.StartNew(() => 
                 {
                    //打印结账单
                    PrintTemplate printTemplate = new PrintTemplate();
                    SQLResult<string> printResultt = printTemplate.SaleReceipt(_saleOrdeData, _saleOrdeData.ItemList, "结账单", false, 1, OrderFromType.POS);
                    if (!string.IsNullOrEmpty(printResultt.ErrMessage) && !printResultt.ErrMessage.Contains("未开启"))
                    {
                        GLog.Instance.WriteLog($"小票打印失败：{printResultt.ErrMessage}", GLogEnum.WebMobileProxy);
                    }
                 });
            }
            // ItemNewList is cleared, then set to the full item list for any bussmode other than
            // 0.
            _saleOrdeData.ItemNewList = null;
            if (bussmode != 0)
            {
                _saleOrdeData.ItemNewList = _saleOrdeData.ItemList;
            }
            ArrayList pdata = new ArrayList();
            // When the receipt is not printed here, its labels are returned to the caller instead,
            // as lines in pdata.
            if (!paybillPrint)
            {
                PrintTemplate printTemplate = new PrintTemplate();
                SQLResult<List<PrintOutContentLable>> result3 = printTemplate.MobileShopSaleReceipt(_saleOrdeData, _saleOrdeData.ItemList, false, "结账单");
                if (result3.Data != null && result3.Data.Count > 0)
                {
                    string contentStr = string.Empty;
                    for (int i = 0; i < result3.Data.Count; i++)
                    {
                        PrintOutContentLable item = result3.Data[i];
                        // The first label becomes a {"wh", text} pair. Later labels are joined
                        // until one marked IsOneLine, which ends the line. Example: header A, B
                        // (not one line), C (one line) give ["wh", A] and then "BC".
                        if (i < 1)
                        {
                            pdata.Add(new string[] { "wh", item.Text });
                            continue;
                        }
                        if (item.IsOneLine)
                        {
                            // If the text gathered so far is only whitespace, it is replaced by
                            // the current label rather than joined to it.
                            if (!string.IsNullOrWhiteSpace(contentStr))
                                contentStr += item.Text;
                            else
                                contentStr = item.Text;
                            pdata.Add(contentStr);
                            contentStr = string.Empty;
                        }
                        else
                        {
                            contentStr += item.Text;
                        }
                    }
                }
                // With both bill and receipt printing off, and kind not "1", the total-receipt
                // lines are added to pdata after the checkout-receipt lines.
                if (!billPrint)
                {
                    if (kind != "1" )
                    {
                        // The total receipt is built from the object Serial.Copy returns, not from
                        // the live order.
                        SaleOrderData _saleOrdeData2 = Microsoft.Common.Serial.Copy(_saleOrdeData) as SaleOrderData;
                        List<SaleItemData> salelist = new List<SaleItemData>();
                        salelist = _saleOrdeData2.ItemList;
                        //打印结账单
                        SQLResult<List<PrintOutContentLable>> result4 = printTemplate.MobileShopTotalReceipt(_saleOrdeData2, salelist, false, false, false, 1, "总单");//TotalReceipt
                        if (result4.Data != null && result4.Data.Count > 0)
                        {
                            string contentStr = string.Empty;
                            for (int i = 0; i < result4.Data.Count; i++)
                            {
                                PrintOutContentLable buf = result4.Data[i];
                                if (i < 1)
                                {
                                    pdata.Add(new string[] { "wh", buf.Text });
                                    continue;
                                }
                                // Empty labels are padded with spaces to their TextWidth so that
                                // column positions are kept in the joined line.
                                if (string.IsNullOrEmpty(buf.Text))
                                {
                                    buf.Text = (buf.Text ?? string.Empty).PadLeft(buf.TextWidth, ' ');
                                }
                                if (buf.IsOneLine)
                                {
                                    if (!string.IsNullOrWhiteSpace(contentStr))
                                        contentStr += buf.Text;
                                    else
                                        contentStr = buf.Text;
                                    pdata.Add(contentStr);
                                    contentStr = string.Empty;
                                }
                                else
                                {
                                    contentStr += buf.Text;
                                }
                            }
                        }
                    }
                }
            }
            //第二阶段
            //获取发票预览二维码
            if (bussmode == 0)//收银端
            {
                // Only the cashier-side mode (bussmode 0) raises the shared received-desk-order
                // flag.
                LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
            }

            InvoiceProxy invoiceProxy = new InvoiceProxy();
            // An invoice QR error does not fail checkout; its message is returned under
            // "QrCodeMsg" and the points stay null.
            SQLResult<System.Drawing.Image> result2 = invoiceProxy.GetInvoiceQRcode(_saleOrdeData, null);
            int[] pointList = null;
            if (result2.Data != null)
            {
                // The QR image is turned into a point array through a Bitmap that is disposed
                // right away, and the source image is then disposed too.
                using (System.Drawing.Bitmap qrBitmap = new System.Drawing.Bitmap(result2.Data))
                {
                    pointList = Evmetor.Client.WinApps.POS.Common.Invoice.ImageHelper.draw2PxPoint(qrBitmap);
                }
                result2.Data.Dispose();
            }
            // Success payload: receipt lines, QR points and QR message under fixed keys that the
            // caller reads.
            Dictionary<object, object> retData = new Dictionary<object, object>() { { "PosPrintData", pdata }, { "QrCodeData", pointList }, { "QrCodeMsg", result2.ErrMessage } };
            rsl.Data = retData;
            if (_saleOrdeData.DeskData != null)
            {
                // The desk lock is released only after a successful commit; early returns leave
                // the desk as it was.
                UnLocked(_saleOrdeData.DeskData.DeskName, "");
            }
            return rsl;
        }
    }
}
