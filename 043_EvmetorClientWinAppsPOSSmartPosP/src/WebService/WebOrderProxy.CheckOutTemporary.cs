/*
 * Settles an existing sale order as a temporary checkout for a mobile-ordering request and returns
 * the lines the caller should print. CheckOutSumForTemporary loads the order by number, fills in
 * missing details such as the headcount, pickup number, desk, member and operator, and then adds
 * the supplied, waived, rounding and gateway payments to the order's PayList. Before any money is
 * charged, it checks member points, items that may not be paid by SAV or COU, and coupon status,
 * and it requires SaleAmount to equal PayAmount before CommitTemporaryOrder runs. After the commit
 * it prints in the background or builds the print commands, can clear the table through
 * TemporaryPay, and unlocks the desk.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.DeskArea;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Member;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.DeskArea;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Coupon;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.DeskArea;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Coupon;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.OtherSetting;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.TakeNo;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using OtherPayMode = JalviNo.Dinner.MobileShop.NetworkMiddleware.Model.OtherPayMode;
using GalriNex;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{
    /// <summary>
    /// 无线点菜ＭＳＱ
    /// </summary>
    public partial class WebOrderProxy : WebBaseMobileShopProxy
    {

        public SQLResult<object> CheckOutSumForTemporary(string billno, string payno, string tableno, string kind, decimal cost, decimal present, decimal discount
           , string memberno, string out_trade_no, string membername, string cardno, string paymode, decimal card_remain, decimal card_point, int personnum, decimal MJJE
           , string ticketno, decimal ticketamt, decimal num_payrealamount, bool isRetry, string sxid, string cancelmemdis, decimal mlje, string vch_cardnumber, string typeno, string typename, decimal num_buyprice
           , string vch_tel, string wx_sub_openid, decimal intducpoint, decimal intducamt, string plusid, string operId, decimal miandanAmount, string voucherTicketNo, decimal voucherTicketAmount
           , List<OtherPayMode> otherPayModeInfo, MemberInfo secmember
           , bool billPrint = true, bool paybillPrint = true, int bussmode = 0, string billkind = "", bool isClearTable = false, OrderFromType orderFromType = OrderFromType.None)
        {
            // The caller reads ErrMessage to tell success from failure: every early return leaves
            // Data null with a message set, and only the path that runs to the end fills Data with
            // the print dictionary.
            var result = new SQLResult<Object>();

            string orderNo = billno;
            string takenOrderNo = sxid;

            // Guard against settling twice: an order that already has a temporary bill is rejected
            // before anything is loaded or changed.
            if (new SaleOrderDao().ExistTemporaryBill(orderNo).Data)
            {
                result.ErrMessage = $"该订单[{orderNo}]已暂结！";
                return result;
            }

            // The order is reloaded here and not taken from the request, so every later check and
            // amount uses the locally stored PayList, ItemList, SaleAmount and PayAmount.
            var saleOrder = m_saleorderproxy.SelectByOrderNo(orderNo, true);
            result.ErrMessage = saleOrder.ErrMessage;

            var _saleOrdeData = saleOrder.Data;
            if (_saleOrdeData == null)
            {
                // A load error from the proxy is kept as it is; the generic "order not found
                // locally" text is used only when the proxy reported no error.
                if (string.IsNullOrEmpty(result.ErrMessage))
                {
                    result.ErrMessage = $@"本地无法找到订单[{orderNo}]的数据,无法结账！";
                }
                return result;
            }
            else if (!string.IsNullOrEmpty(out_trade_no) && _saleOrdeData.PayList != null && (_saleOrdeData.PayList.Where(f => f.PayCardNo == out_trade_no).Count()) > 0)
            {
                result.ErrMessage = $@"订单[{orderNo}]已存在，并已支付，请在订单界面查看！";
                return result;
            }

            if (billkind == "0")//普通单
            {
                //普通订单进行低消校验
                DeskAreaProxy deskAreaPro = new DeskAreaProxy();
                // The outputs of the minimum-spend check are discarded, so this step never stops
                // the checkout itself.
                deskAreaPro.IsAccordLowConsumer(_saleOrdeData, out _, out _, true, true, false);
            }



            // The headcount is replaced only when the stored count is exactly one and the request
            // gives more: a stored 1 with personnum 4 becomes 4, while a stored 0 or 2 stays
            // unchanged.
            if (_saleOrdeData.ConsumerCount <= 1 && personnum > 1 && _saleOrdeData.ConsumerCount != 0)
            {
                _saleOrdeData.ConsumerCount = personnum;
            }
            // The state is changed on the in-memory order at this point, and later checks can
            // still return an error before CommitTemporaryOrder is reached.
            _saleOrdeData.State = OrderState.Paid;

            // An existing sxid on the order wins; the request's value only fills an empty one.
            if (string.IsNullOrEmpty(_saleOrdeData.sxid) && !string.IsNullOrEmpty(takenOrderNo))
            {
                _saleOrdeData.sxid = takenOrderNo;
            }
            if (string.IsNullOrEmpty(_saleOrdeData.TakeNo))
            {
                // A pickup number is assigned only when the order has none, and a lookup error or
                // an empty number leaves TakeNo blank without failing the checkout.
                var takeNoResult = TakeNoProxy.Instance.GetCurrentTakeNo();
                if (string.IsNullOrEmpty(takeNoResult.ErrMessage) && !string.IsNullOrEmpty(takeNoResult.Data))
                {
                    _saleOrdeData.TakeNo = takeNoResult.Data;
                }
            }

            // The desk is resolved when the order has no positive DeskId: tableno is first read as
            // a numeric id, and if that gives less than 1 it is treated as a desk name, for
            // example "A3" parses to 0 and is looked up by name; no match leaves DeskId 0.
            if (_saleOrdeData.DeskId < 1)
            {
                long tableid = 0;
                long.TryParse(tableno, out tableid);
                if (tableid < 1)
                {
                    var deskReslt = GetTableByDeskName(tableno, "", "0");
                    tableid = deskReslt?.FirstOrDefault()?.DeskId ?? 0;
                }
                _saleOrdeData.DeskId = tableid;
            }

            // Because && binds tighter than ||, the member is looked up either when the order has
            // none and memberno is given, or when the order's member matches memberno by neither
            // MemberCode nor Phone; a failed lookup keeps whatever member was already there.
            if (_saleOrdeData.MemberInfo == null && !string.IsNullOrEmpty(memberno)
                || (_saleOrdeData.MemberInfo != null && !(_saleOrdeData.MemberInfo.MemberCode ?? "").Equals(memberno) && !(_saleOrdeData.MemberInfo.Phone ?? "").Equals(memberno)))
            {
                var mresult = GetMemberById(memberno);
                if (mresult.Data != null)
                {
                    _saleOrdeData.MemberInfo = mresult.Data;
                }
            }

            if (_saleOrdeData.MemberInfo != null)
            {
                // The actual paid amount is recorded on the member both directly and as the
                // current consume info, before the payments are checked.
                _saleOrdeData.MemberInfo.ConsumeAmount = num_payrealamount;
                var data = new ConsumeInfoData();
                data.ConsumeAmount = num_payrealamount;
                _saleOrdeData.MemberInfo.CurrentConsumeInfoData = data;
            }

            if (_saleOrdeData.PayList == null)
            {
                // PayList is created here if missing, so every later PayList access in this method
                // can assume a list.
                _saleOrdeData.PayList = new List<PayItemData>();
            }

            #region 添加支付方式
            // The client's extra payment modes are converted first, and a conversion error aborts
            // before any item is added to the order.
            var paymodelist = ConvertToPayItemData(otherPayModeInfo, _saleOrdeData.OrderNo, orderFromType);
            if (!string.IsNullOrEmpty(paymodelist.ErrMessage))
            {
                result.ErrMessage = paymodelist.ErrMessage;
                return result;
            }

            // Each converted item is tied to this order and takes a snapshot of the member's
            // remaining amount, score and book-up amount as they stand at this moment.
            foreach (var item in paymodelist.Data)
            {
                item.OrderNo = _saleOrdeData.OrderNo;
                item.PayOrderNo = _saleOrdeData.OrderNo;
                if (_saleOrdeData.MemberInfo != null)
                {
                    item.MemberRemainAmount = _saleOrdeData.MemberInfo.RemainAmount;
                    item.MemberRemainScore = _saleOrdeData.MemberInfo.RemainScore;
                    item.MemberBookUpAmount = _saleOrdeData.MemberInfo.BookUpAmount;
                    item.MemberId = _saleOrdeData.MemberInfo.MemberId;
                }

                _saleOrdeData.PayList.Add(item);
            }
            #endregion

            #region 检查支付合法性

            //判断会员支付方式支付金额
            if (_saleOrdeData.PayList.Any(p => p.PayMode.PayModeCode == "SCO"))
            {
                // Only the first SCO payment is compared with RemainScore; with no member
                // attached, the check is skipped.
                var pay = _saleOrdeData.PayList.FirstOrDefault(p => p.PayMode.PayModeCode == "SCO");

                if (pay != null && _saleOrdeData.MemberInfo != null
                    && pay.PayScore > _saleOrdeData.MemberInfo.RemainScore)
                {
                    result.ErrMessage = $@"当前会员的积分余额不足{pay.PayScore}分，请选择其他支付方式或到店支付";
                    return result;
                }
            }
            if (_saleOrdeData.PayList.Any(p => p.PayMode.PayModeCode == "SAV"))
            {
                // Only lines with a positive quantity and an option marked IsAllowMemberPay "N"
                // block a SAV payment; lines without ItemData or a default option never block.
                var items = _saleOrdeData.ItemList.Where(item => item.SaleQuantity > 0 && item.ItemData != null
                 && item.ItemData.DefaultOptionData != null && item.ItemData.DefaultOptionData.IsAllowMemberPay == "N").ToList();
                if (items.Count > 0)
                {
                    // Take(1) keeps only the first distinct item name, so the message names one
                    // item followed by "etc." however many items are blocked.
                    var itemnames = string.Join(",", items.Select(item => item.ItemName).Distinct().ToArray().Take(1));
                    result.ErrMessage = $"【{itemnames}】等品项不能使用储值卡支付，请选择其他支付方式或到店支付";
                    return result;
                }
            }

            //判断优惠券
            if (_saleOrdeData.PayList.Any(p => p.PayMode.PayModeCode == "COU"))
            {
                var items = _saleOrdeData.ItemList.Where(item => item.SaleQuantity > 0 && item.ItemData != null
                && item.ItemData.DefaultOptionData != null && item.ItemData.DefaultOptionData.IsAllowCouponPay == "N").ToList();
                if (items.Count > 0)
                {
                    var itemnames = string.Join(",", items.Select(item => item.ItemName).Distinct().ToArray().Take(1));
                    result.ErrMessage = $"【{itemnames}】等品项不能使用优惠券支付";
                    return result;
                }
            }

            // Each COU payment's PayCardNo is parsed with long.Parse as a member coupon id, so a
            // non-numeric card number throws instead of returning an error.
            var couponPays = _saleOrdeData.PayList.Where(p => p.PayMode.PayModeCode == "COU").ToList();
            if (couponPays.Count > 0)
            {
                var memberCouponQuery = new MemberCouponQuery();
                memberCouponQuery.TenantId = LoginData.TenantId;
                memberCouponQuery.MemberCouponId = couponPays.Select(x => x.PayCardNo).Select(long.Parse).ToArray();
                var memberCouponProxy = new MemberCouponProxy();
                var result2 = memberCouponProxy.SelectStatus(memberCouponQuery);
                if (result2.Data != null)
                {
                    //如果优惠券已经核销过，不允许继续在点单页面操作
                    if (result2.Data.Any(x => x.Status == CouponUseStatus.Used || x.Status == CouponUseStatus.Part))
                    {
                        result.ErrMessage = $@"优惠券已使用, 请刷新订单!";
                        return result;
                    }
                }
            }
            // A waived amount becomes its own MIANDAN payment and is also subtracted from
            // SaleAmount, so SaleAmount 100 with miandanAmount 20 leaves 80 for the later amount
            // checks.
            if (miandanAmount != 0)
            {
                var paytype = SystemParmProxy.payModeDataList.Where(x => x.PayModeCode == "MIANDAN").FirstOrDefault();
                if (paytype == null)
                {
                    result.ErrMessage = $@"没有找到对应的免单付款方式!";
                    return result;
                }
                var payitem = new PayItemData();
                payitem.TenantId = LoginData.TenantId;
                payitem.TenantCode = LoginData.TenantCode;
                payitem.TenantName = LoginData.TenantName;
                payitem.BranchId = LoginData.BranchId;
                payitem.BranchCode = LoginData.BranchCode;
                payitem.PayMode = paytype;
                payitem.PayAmount = miandanAmount;
                payitem.PayAction = PayAction.Free;
                // The OrderNo and PayOrderNo of this item are left empty, unlike the converted
                // items, which take the order number.
                payitem.OrderNo = "";
                payitem.RewardAmount = 0;
                payitem.PayOrderNo = "";
                payitem.PayCardNo = "免单";
                _saleOrdeData.PayList.Add(payitem);
                _saleOrdeData.SaleAmount = _saleOrdeData.SaleAmount - miandanAmount;
            }

            // The mlje rounding item is added only while SaleAmount still exceeds PayAmount; it
            // runs after the waiver, so it compares against the already reduced SaleAmount and
            // then lowers it by mlje.
            if (mlje != 0 && _saleOrdeData.SaleAmount > _saleOrdeData.PayAmount)
            {
                var paytype = SystemParmProxy.payModeDataList.Where(x => x.PayModeCode == "SSWR").FirstOrDefault();
                if (paytype == null)
                {
                    result.ErrMessage = $@"没有找到对应的抹零付款方式!";
                    return result;
                }
                var payitem = new PayItemData();
                payitem.TenantId = LoginData.TenantId;
                payitem.TenantCode = LoginData.TenantCode;
                payitem.TenantName = LoginData.TenantName;
                payitem.BranchId = LoginData.BranchId;
                payitem.BranchCode = LoginData.BranchCode;
                payitem.PayMode = paytype;
                payitem.PayAmount = mlje;
                payitem.PayAction = PayAction.ODD;
                payitem.OrderNo = "";
                payitem.RewardAmount = 0;
                payitem.PayOrderNo = "";
                payitem.PayCardNo = "四舍五入";
                _saleOrdeData.PayList.Add(payitem);
                _saleOrdeData.SaleAmount = _saleOrdeData.SaleAmount - mlje;
            }

            if (_saleOrdeData.PayList != null
                && _saleOrdeData.PayList.Count > 0)
            {
                // At this point any payment at all marks the order as partly paid, whether or not
                // the amounts cover the total yet.
                _saleOrdeData.PayState = OrderPayState.Part;
            }
            #endregion

            // This throws if paymode is null. The "wm" and "other" modes skip the whole
            // online-charge block, while "cash" enters the block but adds no payment, because its
            // result is empty.
            paymode = paymode.ToLower();
            if (!paymode.Equals("wm") && !paymode.Equals("other"))
            {
                SQLResult<CheckoutDetailModel> payresult = new SQLResult<CheckoutDetailModel>();
                var otherPayModeCost = 0.00M;
                // otherPayModeCost adds up the client's extra payments except COU, and this sum is
                // taken off the gateway charge below.
                if (otherPayModeInfo != null && otherPayModeInfo.Count > 0)
                {
                    otherPayModeInfo.ForEach(pay =>
                    {
                        if (pay.payModeNo != "COU")
                        {
                            otherPayModeCost += pay.payCostAmount;
                        }
                    });
                }

                if (paymode == "wxali" || paymode == "sxpay" || paymode == "zu")
                {
                    // For the gateway modes, the request must match the stored order: with
                    // SaleAmount 100, PayAmount 30 and non-coupon extras of 30, cost must be 100,
                    // and the gateway is then asked for 100 - 30 = 70.
                    if (_saleOrdeData.SaleAmount != _saleOrdeData.PayAmount + cost - otherPayModeCost)
                    {
                        result.ErrMessage = $@"订单应付金额与支付金额不符，请刷新订单";
                        return result;
                    }
                }

                if (paymode == "wxali")
                {
                    // Rounds cost to two decimals with the default midpoint-to-even rule for
                    // decimals, so 12.345 becomes 12.34 and 12.355 becomes 12.36.
                    cost = Math.Round(cost * 100) / 100;

                    // The first two characters of out_trade_no choose the gateway call, and any
                    // other prefix ends with "payment mode not found".
                    if (out_trade_no.Substring(0, 2) == "13")
                    {
                        payresult = WPCheckout(cost - otherPayModeCost, out_trade_no);
                    }
                    else if (out_trade_no.Substring(0, 2) == "28")
                    {
                        payresult = AliPayCheckout(cost - otherPayModeCost, out_trade_no);
                    }
                    else
                    {
                        result.ErrMessage = $"未找到支付方式";
                        return result;
                    }
                }
                else if (paymode == "sxpay" || paymode == "zu")
                {
                    cost = Math.Round(cost * 100) / 100;
                    // sxpay and zu share one gateway call and the same amount rule as wxali.
                    payresult = ZalreNoCheckout(cost - otherPayModeCost, out_trade_no);
                }
                else if (paymode == "cash" || paymode == "other")
                {

                }
                else
                {
                    result.ErrMessage = $"未找到支付方式";
                    return result;
                }

                if (string.IsNullOrEmpty(payresult.ErrMessage))
                {
                    // A successful gateway call with data is turned into one more payment item
                    // through CreatePayItemData, while a failed call returns its own error message
                    // unchanged.
                    CheckoutDetailModel presult = payresult.Data;
                    if (presult != null)
                    {
                        var payItemData = CreatePayItemData(presult.PayModeNo, presult.RealAmount, presult.Memo, _saleOrdeData.OrderNo, orderFromType);
                        _saleOrdeData.PayList.Add(payItemData);
                    }
                }
                else
                {
                    result.ErrMessage = payresult.ErrMessage;
                    return result;
                }
            }

            // The final gate before committing: after the waiver, rounding and gateway items,
            // SaleAmount must equal PayAmount exactly, or nothing is committed.
            if (_saleOrdeData.SaleAmount != _saleOrdeData.PayAmount)
            {
                result.ErrMessage = $@"订单应付金额与支付金额不符，请刷新订单";
                return result;
            }

            new OtherSettingProxy("NULL");

            // The operator is looked up by operId for the current tenant; if it is not found, the
            // order keeps its existing operator and PayOperId.
            var operatorData = m_operatorDao.Select(0, operId, LoginData.TenantCode);
            if (operatorData != null
                && string.IsNullOrEmpty(operatorData.ErrMessage)
                && operatorData.Data != null)
            {
                var oper = operatorData.Data;

                _saleOrdeData.OperatorData.UserCode = operId;
                _saleOrdeData.OperatorData.UserName = oper.Name;
                _saleOrdeData.OperatorData.UserId = oper.Id;
                _saleOrdeData.PayOperId = oper.Id;
                
            }

            _saleOrdeData.FromType = orderFromType;
            // BillDate is stored as a local-time string in the format yyyy-MM-dd HH:mm:ss.
            _saleOrdeData.BillDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // ItemNewList is cleared for normal orders; when bussmode is not 0 it is given the
            // full ItemList.
            _saleOrdeData.ItemNewList = null;
            if (bussmode != 0)//如果是快速开台的化需要，重新上掉未上得商品
            {
                _saleOrdeData.ItemNewList = _saleOrdeData.ItemList;
            }

            var memberCouponQuery2 = new MemberCouponQuery();
            memberCouponQuery2.TenantId = LoginData.TenantId;
            // Coupon ids are gathered again from the full PayList, which by now also holds the
            // converted client items, for the income lookup.
            memberCouponQuery2.MemberCouponId = _saleOrdeData.PayList.Where(x => x.PayMode.PayModeCode == "COU").Select(x => x.PayCardNo).Select(long.Parse).ToArray();
            if (memberCouponQuery2.MemberCouponId != null && memberCouponQuery2.MemberCouponId.Length > 0)
            {
                var memberCouponProxy = new MemberCouponProxy();
                var result3 = memberCouponProxy.SelectInComeAmount(memberCouponQuery2);
                if (result3.Data != null && result3.Data.Count > 0)
                {
                    foreach (var item in _saleOrdeData.PayList)
                    {
                        if (item.PayMode.PayModeCode == "COU")
                        {
                            //要进行收入转换
                            var payModeData = SystemParmProxy.payModeDataList.Where(x => x.PayModeCode == item.PayMode.PayModeCode).FirstOrDefault();
                            if (payModeData != null)
                            {
                                item.PayMode = payModeData;
                            }
                            // For a coupon pay mode with IsCalculateIncome "Y", the difference
                            // between the coupon's income and its face payment is stored:
                            // PayAmount 50 with InComeAmount 30 gives a PayDiffAmount of -20, and
                            // only a Type 1 record whose ECouponId matches PayCardNo is used.
                            if (payModeData != null && payModeData.IsCalculateIncome == "Y")
                            {
                                //有收入折算
                                var incm = result3.Data.Where(x => (x.ECouponId.ToString() == item.PayCardNo) && (x.Type == 1)).FirstOrDefault();
                                if (incm != null)
                                {
                                    item.PayDiffAmount = incm.InComeAmount - item.PayAmount;
                                }
                            }
                        }
                    }
                }
                // The lookup error is checked after the loop, and any error returns before the
                // temporary commit.
                if (!string.IsNullOrWhiteSpace(result3.ErrMessage))
                {
                    result.ErrMessage = $@"优惠券核券失败, 请刷新订单!";
                    return result;
                }
            }

            // IsTemporary is set right before the commit, so every early return above leaves the
            // flag untouched.
            _saleOrdeData.IsTemporary = true;
            var SubmitRet = CommitTemporaryOrder(_saleOrdeData, "");
            result.ErrMessage = SubmitRet.ErrMessage;
            if (!string.IsNullOrEmpty(SubmitRet.ErrMessage))
            {
                return result;
            }

            if (billkind == "1")
            {
                // The order itself is printed only for billkind "1", after the commit has
                // succeeded.
                PrintOrder(_saleOrdeData, _saleOrdeData.ItemList, billPrint, operId, false, null);
            }

            if (paybillPrint)//需要打印结账单
            {
                //只有从桌台过来的开台订单才需要打结账单
                //订单结算打印
                Task.Factory.StartNew(() =>
                {
                    // The receipt is printed only for billkind "1" orders whose desk is still
                    // marked open.
                    if (billkind == "1" && _saleOrdeData.DeskData != null && _saleOrdeData.DeskData.UseState == DeskState.Open)//桌台和外卖订单自动打印
                    {
                        //这里调了结账单打印的模版
                        PrintTemplate template = new PrintTemplate();
                        var Retult = template.SaleReceipt(_saleOrdeData, _saleOrdeData.ItemList, "暂结单", false, 1, OrderFromType.None);
                        if (!string.IsNullOrEmpty(Retult.ErrMessage) && !Retult.ErrMessage.Contains("未开启"))
                        {
                            GLog.Instance.WriteLog($"小票打印失败：{  Retult.ErrMessage}", GLogEnum.Print);
                        }
                    }
                });
            }

            ArrayList TempPrintlable = new ArrayList();
            int[] QrCodeData = null;
            int opendrawer = 0;//0不开，1开
            // Because && short-circuits, TemporaryPay runs only when isClearTable is true;
            // otherwise TempPrintlable stays empty, QrCodeData stays null and opendrawer stays 0.
            if (isClearTable && !string.IsNullOrEmpty(TemporaryPay(tableno, "", out TempPrintlable, out QrCodeData, out opendrawer, billkind, false, paybillPrint, "").ErrMessage))
            {
                result.ErrMessage = "结台出错了，请在桌台页面进行手动结台！";
                return result;
            }

            var detailInfo = new ArrayList();

            #region 构建打印内容
            //获取打印内容
            if (!paybillPrint)
            {
                PrintTemplate template = new PrintTemplate();
                // The receipt is built unless kind is "1", the drawer should open and clearing the
                // table produced print lines, all at once, since those lines are then used in its
                // place.
                if (kind != "1" || opendrawer != 1 || TempPrintlable.Count <= 0)
                {
                    var retult = template.MobileShopSaleReceipt(_saleOrdeData, _saleOrdeData.ItemList, false, "暂结单");
                    if (retult.Data != null && retult.Data.Count > 0)
                    {
                        string buf = string.Empty;
                        for (int i = 0; i < retult.Data.Count; i++)
                        {
                            var cmd = retult.Data[i];
                            if (i < 1)//第的满足条件就暂时打印时上回重置打印机
                            {
                                // The first command is sent as a two-element array tagged "wh",
                                // not as a plain line.
                                detailInfo.Add(new string[] { "wh", cmd.Text });
                                continue;
                            }

                            // Commands join into a line until one marked IsOneLine closes it:
                            // after the first command, texts "Tea " (not one-line) and "x2"
                            // (one-line) give the single entry "Tea x2".
                            if (cmd.IsOneLine)
                            {
                                if (!string.IsNullOrWhiteSpace(buf))
                                {
                                    buf += cmd.Text;
                                }
                                else
                                {
                                    // A buffer holding only whitespace is dropped, not kept, when
                                    // the closing command arrives.
                                    buf = cmd.Text;
                                }
                                detailInfo.Add(buf);
                                buf = string.Empty;
                            }
                            else
                            {
                                buf += cmd.Text;
                            }
                        }
                    }
                }

                // The total receipt is also built into detailInfo, after the settlement receipt
                // lines, when billPrint is false and kind is not "1".
                if (!billPrint && kind != "1")
                {
                    //打印总单接口
                    //打印总单需要重新new销售单记录，以避免改变桌台状态
                    var saleOrderData = Serial.Copy(_saleOrdeData) as SaleOrderData;
                    var itemlist = new List<SaleItemData>();
                    itemlist = saleOrderData.ItemList;
                    var retult = template.MobileShopTotalReceipt(saleOrderData, itemlist, false, false, false, 1, "总单");
                    if (retult.Data != null && retult.Data.Count > 0)
                    {
                        string buf = string.Empty;
                        for (int i = 0; i < retult.Data.Count; i++)
                        {
                            var cmd = retult.Data[i];
                            if (i < 1)//第的满足条件就暂时打印时上回重置打印机
                            {
                                detailInfo.Add(new string[] { "wh", cmd.Text });
                                continue;
                            }

                            // An empty command text is padded with spaces to its TextWidth so the
                            // columns of the total receipt stay aligned.
                            if (string.IsNullOrEmpty(cmd.Text))
                            {
                                cmd.Text = (cmd.Text ?? string.Empty).PadLeft(cmd.TextWidth, ' ');
                            }

                            if (cmd.IsOneLine)
                            {
                                if (!string.IsNullOrWhiteSpace(buf))
                                {
                                    buf += cmd.Text;
                                }
                                else
                                {
                                    buf = cmd.Text;
                                }
                                detailInfo.Add(buf);
                                buf = string.Empty;
                            }
                            else
                            {
                                buf += cmd.Text;
                            }
                        }
                    }
                }
            }
            #endregion

            //只有点单的况才将有－方控制
            if (bussmode == 0)
            {
                // The shared cache flag is set only for bussmode 0, and nothing here resets it.
                POS.Common.LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
            }
            // Lines returned by TemporaryPay are added after any receipt lines built above.
            if (TempPrintlable.Count > 0)
            {
                detailInfo.AddRange(TempPrintlable);
            }

            // The caller receives the print lines, the QR data from TemporaryPay (null if the
            // table was not cleared) and an empty QrCodeMsg.
            var res = new Dictionary<object, object>
            {
                { "PosPrintData",detailInfo},
                { "QrCodeData", QrCodeData},
                { "QrCodeMsg", ""},
            };
            result.Data = res;

            // The desk lock is released by desk name only after a successful commit, so none of
            // the early returns above reach this unlock.
            if (_saleOrdeData.DeskData != null)
            {
                //撤销台位上的锁
                UnLocked(_saleOrdeData.DeskData.DeskName, "");
            }
            return result;
        }
    }
}
