/*
 * Settles a mobile-shop order that is merged from several sale orders, and returns either an error
 * message or data for printing and for the invoice QR code. The merged order is first checked for
 * a repeated payment, member and pay-mode limits, and coupon status. Free and rounding pay lines
 * are then added, and the online payment is confirmed through a gateway chosen from paymode and
 * the trade number. After the amounts are matched, the order is committed, receipts are printed or
 * collected, and the desk is unlocked. Every failure returns early through ErrMessage, and the
 * steps run in a fixed order because later checks read SaleAmount after earlier steps have lowered
 * it.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.PrintDriver.Channel;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.Invoice;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Coupon;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Invoice;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Coupon;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Invoice;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.OtherSetting;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.TakeNo;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using OtherPayMode = JalviNo.Dinner.MobileShop.NetworkMiddleware.Model.OtherPayMode;
using Evmetor.Client.WinApps.POS.ProcessSocket;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{
    public partial class WebOrderProxy : WebBaseMobileShopProxy
    {
        /// <summary>
        /// 微站结账
        /// </summary>
        /// <returns></returns>
        public SQLResult<object> CheckOutSumForOrderMutil(string billno, string payno, string tableno, string kind, decimal cost, decimal present, decimal discount, string memberno, string out_trade_no, string membername, string cardno,
            string paymode, decimal card_remain, decimal card_point, int personnum, decimal MJJE, string ticketno, decimal ticketamt, decimal num_payrealamount, bool isRetry, string sxid, string cancelmemdis, decimal mlje
            , string vch_cardnumber, string typeno, string typename, decimal num_buyprice, string vch_tel, string wx_sub_openid, decimal intducpoint, decimal intducamt,
            string plusid, string operId, decimal miandanAmount, string voucherTicketNo, decimal voucherTicketAmount
            , List<OtherPayMode> otherPayModeInfo, List<SaleOrderData> _orderList, MemberInfo secmember, bool billPrint = true, bool paybillPrint = true, int bussmode = 0, OrderFromType orderFromType = OrderFromType.MobileShop)
        {
            // This single result carries both outcomes: each failure path below sets only
            // ErrMessage and returns, and only the success path at the end fills Data.
            SQLResult<object> sqlResult = new SQLResult<object>();

            string _orderNo = billno;
            string _taxQRCodeString = sxid;

            // SetMergeOrder combines _orderList into one SaleOrderData, and all later steps change
            // that merged object. A null result means there is nothing to settle, and the error
            // names billno.
            var _saleOrdeData = SetMergeOrder(_orderList);
            if (_saleOrdeData == null)
            {
                if (string.IsNullOrEmpty(sqlResult.ErrMessage))
                {
                    sqlResult.ErrMessage = string.Format("本地无法找到订单[{0}]的数据,无法结账！", _orderNo);
                }
                return sqlResult;
            }
            // Duplicate-payment guard: if any existing pay line already has out_trade_no as its
            // PayCardNo, this trade was recorded before and checkout stops. An empty out_trade_no
            // skips the guard.
            if (!string.IsNullOrEmpty(out_trade_no) && _saleOrdeData.PayList != null)
            {
                var paycount = _saleOrdeData.PayList.Count(f => f.PayCardNo == out_trade_no);

                if (paycount > 0)
                {
                    sqlResult.ErrMessage = string.Format("订单[{0}]已存在，并已支付，请在订单界面查看！", _orderNo);
                    return sqlResult;
                }
            }

            //没有赋值，说明台账信息上传失败
            if (_saleOrdeData.ConsumerCount <= 1 && personnum > 1 && _saleOrdeData.ConsumerCount != 0)
            {
                // The guest count is replaced only when the stored count is exactly 1 and the
                // caller sends more. For example, a stored 1 with personnum 4 becomes 4, while a
                // stored 0 or 3 is left as it is.
                _saleOrdeData.ConsumerCount = personnum;
            }

            _saleOrdeData.State = OrderState.Paid;

            // A tax QR string already on the order is kept, and the caller's sxid only fills an
            // empty one.
            if (string.IsNullOrEmpty(_saleOrdeData.sxid))
            {
                if (!string.IsNullOrEmpty(_taxQRCodeString))
                {
                    _saleOrdeData.sxid = _taxQRCodeString;
                }
            }

            // These results are declared here and assigned by the later steps that use them.
            SQLResult<List<PayItemData>> sqlPayResult;
            List<PayItemData> couponPayList;
            //优惠券数据
            MemberCouponQuery memberCouponQuery;
            SQLResult<OperatorData> sqlOPerator;
            SQLResult<bool> sqlCommitResult;
            SQLResult<string> sqlTakeNoResult;
            SQLResult<Image> imageQrCode;
            int[] bhRange;
            Dictionary<Object, object> result;

            //取叫号
            if (string.IsNullOrEmpty(_saleOrdeData.TakeNo))
            {
                // A take number is requested only when the order has none. A lookup error or an
                // empty number leaves TakeNo empty, and checkout goes on.
                sqlTakeNoResult = TakeNoProxy.Instance.GetCurrentTakeNo();

                if (string.IsNullOrEmpty(sqlTakeNoResult.ErrMessage))
                {
                    if (!string.IsNullOrEmpty(sqlTakeNoResult.Data))
                    {
                        _saleOrdeData.TakeNo = sqlTakeNoResult.Data;
                    }
                }
            }


            #region 赋值会员和付款方式

            // The member is looked up again when the order has none but memberno is given. It is
            // also looked up when the stored member's code and phone both differ from memberno, so
            // memberno may be either one. A lookup with null Data keeps the current member.
            if (_saleOrdeData.MemberInfo == null && !string.IsNullOrEmpty(memberno)
|| (_saleOrdeData.MemberInfo != null && !(_saleOrdeData.MemberInfo.MemberCode ?? "").Equals(memberno) && !(_saleOrdeData.MemberInfo.Phone ?? "").Equals(memberno)))
            {
                var qrysql = GetMemberById(memberno);
                if (qrysql.Data != null)
                {
                    _saleOrdeData.MemberInfo = qrysql.Data;
                }
            }
            if (_saleOrdeData.MemberInfo != null)
            {
                // The paid amount num_payrealamount is recorded on the member twice: directly, and
                // in a fresh ConsumeInfoData that replaces any earlier one.
                _saleOrdeData.MemberInfo.ConsumeAmount = num_payrealamount;

                var consumeInfoData = new ConsumeInfoData();
                consumeInfoData.ConsumeAmount = num_payrealamount;
                _saleOrdeData.MemberInfo.CurrentConsumeInfoData = consumeInfoData;

            }
            // The pay list is created if missing, so the Any, Where and Add calls below never see
            // null.
            if (_saleOrdeData.PayList == null)
            {
                _saleOrdeData.PayList = new List<PayItemData>();


            }
            // Caller-supplied extra pay modes are converted into pay items. A conversion error
            // aborts checkout before any item is added to the order.
            sqlPayResult = ConvertToPayItemData(otherPayModeInfo, _saleOrdeData.OrderNo, orderFromType);
            if (!string.IsNullOrEmpty(sqlPayResult.ErrMessage))
            {
                sqlResult.ErrMessage = sqlPayResult.ErrMessage;

                return sqlResult;
            }
            // Each converted item is stamped with the merged order's number, as both OrderNo and
            // PayOrderNo.
            foreach (var o in sqlPayResult.Data)
            {
                o.OrderNo = _saleOrdeData.OrderNo;
                o.PayOrderNo = _saleOrdeData.OrderNo;
                _saleOrdeData.PayList.Add(o);
            }
            #endregion

            //假如是积分支付，判断积分规则
            if (_saleOrdeData.PayList.Any(p => p.PayMode.PayModeCode == "SCO"))
            {
                // Only the first score pay line is checked, against the member's RemainScore. For
                // example, PayScore 500 against RemainScore 300 fails. When there is no member,
                // the check is skipped.
                var payitem = _saleOrdeData.PayList.FirstOrDefault(p => p.PayMode.PayModeCode == "SCO");
                if (payitem != null && _saleOrdeData.MemberInfo != null && payitem.PayScore > _saleOrdeData.MemberInfo.RemainScore)
                {
                    sqlResult.ErrMessage = string.Format("当前会员的积分余额不足{0}分，请选择其他支付方式或到店支付", payitem.PayScore);
                    return sqlResult;
                }
            }

            //假如是充值卡支付，判断余额
            if (_saleOrdeData.PayList.Any(p => p.PayMode.PayModeCode == "SAV"))
            {
                // Stored-value payment is refused when any item with a positive quantity has
                // IsAllowMemberPay set to "N". Because of Take(1), the message names only the
                // first such item.
                var plist = _saleOrdeData.ItemList.Where(item => item.SaleQuantity > 0 && item.ItemData != null && item.ItemData.DefaultOptionData != null && item.ItemData.DefaultOptionData.IsAllowMemberPay == "N");
                if (plist.Count() > 0)
                {
                    string itemNames = string.Join(",", plist.Select(item => item.ItemName).Distinct().Take(1).ToArray());
                    sqlResult.ErrMessage = string.Format("【{0}】等品项不能使用储值卡支付，请选择其他支付方式或到店支付", itemNames);
                    return sqlResult;
                }
            }

            //假如是优惠券支付，判断优惠券
            if (_saleOrdeData.PayList != null && _saleOrdeData.PayList.Any(p => p.PayMode.PayModeCode == "COU"))
            {
                // This is the same rule for coupon payment, using IsAllowCouponPay.
                var item = _saleOrdeData.ItemList.Where(item1 => item1.SaleQuantity > 0 && item1.ItemData != null && item1.ItemData.DefaultOptionData != null && item1.ItemData.DefaultOptionData.IsAllowCouponPay == "N").ToList();
                if (item.Count > 0)
                {
                    string itemNames = string.Join(",", item.Select(item1 => item1.ItemName).Distinct().Take(1).ToArray());
                    sqlResult.ErrMessage = string.Format("【{0}】等品项不能使用优惠券支付", itemNames);
                    return sqlResult;
                }
            }

            //核销优惠券
            couponPayList = _saleOrdeData.PayList.Where(p => p.PayMode.PayModeCode == "COU").ToList();
            // Coupon ids come from PayCardNo through long.Parse, so each coupon pay line is
            // expected to hold a numeric id. If any coupon comes back Used or Part, checkout
            // stops. If the status query returns null Data, it passes.
            if (couponPayList.Count > 0)
            {
                //####  从CRM校验优惠券金额

                MemberCouponQuery couponquery = new MemberCouponQuery();
                couponquery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                couponquery.MemberCouponId = couponPayList.Select(x => x.PayCardNo).Select(long.Parse).ToArray();
                MemberCouponProxy memberCouponProxy01 = new MemberCouponProxy();

                //检查优惠券是否已经使用
                var couponCheck = memberCouponProxy01.SelectStatus(couponquery);

                if (couponCheck.Data != null)
                {
                    //检查优惠券，假如已经核销过，则不能再使用。
                    if (couponCheck.Data.Any(x => x.Status == CouponUseStatus.Used || x.Status == CouponUseStatus.Part))
                    {
                        sqlResult.ErrMessage = string.Format("优惠券已使用, 请刷新订单!");
                        return sqlResult;
                    }
                }

            }
            //####  从CRM校验优惠券金额
            memberCouponQuery = new MemberCouponQuery();
            memberCouponQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            // A second query over the same coupon lines asks the coupon service for the amount
            // each coupon actually brings in.
            memberCouponQuery.MemberCouponId = _saleOrdeData.PayList.Where(x => x.PayMode.PayModeCode == "COU").Select(x => x.PayCardNo).Select(long.Parse).ToArray();
            // This step runs only when there is at least one coupon pay line.
            if (memberCouponQuery.MemberCouponId != null && memberCouponQuery.MemberCouponId.Length > 0)//有优惠券支付时，需要更新实收
            {
                var memberCouponProxy = new MemberCouponProxy();
                SQLResult<List<MemberCouponInComeAmount>> sqlResult2 = memberCouponProxy.SelectInComeAmount(memberCouponQuery);
                if (sqlResult2.Data != null && sqlResult2.Data.Count > 0)
                {
                    foreach (var item in _saleOrdeData.PayList)
                    {
                        if (item.PayMode.PayModeCode == "COU")
                        {
                            // The coupon line's PayMode object is replaced by the configured entry
                            // with the same code, when one exists in payModeDataList.
                            var it = SystemParmProxy.payModeDataList.Where(x => x.PayModeCode == item.PayMode.PayModeCode).FirstOrDefault();
                            if (it != null)
                                item.PayMode = it;
                            // The income row is matched on Type 1 and on an ECouponId whose text
                            // equals PayCardNo. The difference is stored as income minus face
                            // value, so income 8 on a 10 coupon gives PayDiffAmount -2.
                            var tmp = sqlResult2.Data.Where(x => x.ECouponId.ToString() == item.PayCardNo && x.Type == 1).FirstOrDefault();
                            if (tmp != null)
                            {
                                item.PayDiffAmount = tmp.InComeAmount - item.PayAmount;
                            }
                        }
                    }
                }
                // An error from the income query fails checkout, even though any rows it returned
                // were already applied to the pay lines above.
                if (!string.IsNullOrWhiteSpace(sqlResult2.ErrMessage))
                {
                    sqlResult.ErrMessage = string.Format("优惠券核券失败, 请刷新订单!");
                    return sqlResult;
                }
            }

            // A free amount adds a pay line with the MIANDAN mode and PayAction.Free, and lowers
            // SaleAmount by the same value. For example, 100 minus 20 leaves 80. If that pay mode
            // is not configured, checkout stops.
            if (miandanAmount != 0)
            {
                /*免单 金额*/
                var mdPayMode = SystemParmProxy.payModeDataList.Where(x => x.PayModeCode == "MIANDAN").FirstOrDefault();
                if (mdPayMode == null)
                {
                    sqlResult.ErrMessage = string.Format("没有找到对应的免单付款方式!");
                    return sqlResult;
                }
                var mdpayItem = new PayItemData()
                {
                    TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                    TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode,
                    TenantName = SysEnvironment.LoginData.OperatorData.TenantName,
                    BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                    BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode,
                    PayMode = mdPayMode,
                    PayAmount = miandanAmount,
                    PayAction = PayAction.Free,
                    OrderNo = "",
                    RewardAmount = 0,
                    PayOrderNo = "",
                    PayCardNo = "免单"
                };
                _saleOrdeData.PayList.Add(mdpayItem);
                _saleOrdeData.SaleAmount = _saleOrdeData.SaleAmount - miandanAmount;
            }

            // A rounding line with the SSWR mode and PayAction.ODD is added only when mlje is
            // nonzero and SaleAmount still exceeds PayAmount. SaleAmount is then lowered by mlje,
            // so 80 with mlje 0.5 becomes 79.5.
            if (mlje != 0 && _saleOrdeData.SaleAmount > _saleOrdeData.PayAmount)
            {
                var mlPayMode = SystemParmProxy.payModeDataList.Where(x => x.PayModeCode == "SSWR").FirstOrDefault();
                if (mlPayMode == null)
                {
                    sqlResult.ErrMessage = string.Format("没有找到对应的抹零付款方式!");
                    return sqlResult;
                }
                var mlpayItem = new PayItemData()
                {
                    TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                    TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode,
                    TenantName = SysEnvironment.LoginData.OperatorData.TenantName,
                    BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                    BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode,
                    PayMode = mlPayMode,
                    PayAmount = mlje,
                    PayAction = PayAction.ODD,
                    OrderNo = "",
                    RewardAmount = 0,
                    PayOrderNo = "",
                    PayCardNo = "四舍五入"
                };
                _saleOrdeData.PayList.Add(mlpayItem);
                _saleOrdeData.SaleAmount = _saleOrdeData.SaleAmount - mlje;
            }

            // Any pay line at all marks the order as partly paid at this point.
            if (_saleOrdeData.PayList != null && _saleOrdeData.PayList.Count > 0)
            {
                _saleOrdeData.PayState = OrderPayState.Part;
            }

            // Lowercasing makes the pay-mode comparisons below case-insensitive.
            paymode = paymode.ToLower();

            // For "wm" and "other", no gateway is called, and control goes straight to the final
            // amount check.
            if (!paymode.Equals("wm") && !paymode.Equals("other"))
            {
                SQLResult<CheckoutDetailModel> sqlResult1 = new SQLResult<CheckoutDetailModel>();

                decimal otherPayModeCost = 0;

                // Cash calls no gateway. sqlResult1 stays new with no error and no data, so no pay
                // line is added below.
                if (paymode == "cash")
                {
                
                }
                else if (paymode == "wxali")
                {

                    // The amounts of non-coupon extra pay modes are summed into otherPayModeCost,
                    // and coupon lines are left out of this sum.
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

                    // The order must balance exactly: SaleAmount equals PayAmount plus cost minus
                    // otherPayModeCost. For example, 79.5 = 0 + 79.5 - 0 passes. This check runs
                    // before cost is rounded.
                    if (_saleOrdeData.SaleAmount != _saleOrdeData.PayAmount + cost - otherPayModeCost)
                    {
                        sqlResult.ErrMessage = string.Format("订单应付金额与支付金额不符，请刷新订单", _orderNo);
                        return sqlResult;
                    }
                    // Cost is rounded to cents. Decimal Math.Round rounds halves to even, so
                    // 12.345 becomes 1234.5, then 1234, then 12.34.
                    cost = Math.Round(cost * 100) / 100;
                    // The gateway is chosen from the first two characters of out_trade_no: "13"
                    // goes to WPCheckout, "28" goes to AliPayCheckout, and any other prefix is an
                    // error. The amount charged excludes the extra pay modes.
                    if (out_trade_no.Substring(0, 2) == "13")
                    {
                        sqlResult1 = WPCheckout(cost - otherPayModeCost, out_trade_no);
                    }
                    else if (out_trade_no.Substring(0, 2) == "28")
                    {
                        sqlResult1 = AliPayCheckout(cost - otherPayModeCost, out_trade_no);
                    }
                    else
                    {
                        sqlResult.ErrMessage = "未找到支付方式";
                        return sqlResult;
                    }

                }
                else if (paymode == "sxpay")
                {
                    // sxpay uses the same balance check and rounding as above, and then confirms
                    // the payment through ZalreNoCheckout.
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

                    if (_saleOrdeData.SaleAmount != _saleOrdeData.PayAmount + cost - otherPayModeCost)
                    {
                        sqlResult.ErrMessage = string.Format("订单应付金额与支付金额不符，请刷新订单", _orderNo);
                        return sqlResult;
                    }

                    cost = Math.Round(cost * 100) / 100;
                    sqlResult1 = ZalreNoCheckout(cost - otherPayModeCost, out_trade_no);
                }
                else if (paymode == "zu")
                {
                    // The "zu" mode follows exactly the same path as sxpay.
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

                    if (_saleOrdeData.SaleAmount != _saleOrdeData.PayAmount + cost - otherPayModeCost)
                    {
                        sqlResult.ErrMessage = string.Format("订单应付金额与支付金额不符，请刷新订单", _orderNo);
                        return sqlResult;
                    }

                    cost = Math.Round(cost * 100) / 100;
                    sqlResult1 = ZalreNoCheckout(cost - otherPayModeCost, out_trade_no);
                }
                else
                {
                    sqlResult.ErrMessage = "未找到支付方式";
                    return sqlResult;
                }

                // When the gateway succeeds with data, its PayModeNo, RealAmount and Memo become a
                // new pay line. A gateway error aborts checkout before anything is committed.
                if (string.IsNullOrEmpty(sqlResult1.ErrMessage))
                {
                    var checkRspData = sqlResult1.Data;
                    if (checkRspData != null)
                    {
                        var payItem = CreatePayItemData(checkRspData.PayModeNo, checkRspData.RealAmount, checkRspData.Memo, _saleOrdeData.OrderNo, orderFromType);
                        _saleOrdeData.PayList.Add(payItem);
                    }
                }
                else
                {
                    sqlResult.ErrMessage = sqlResult1.ErrMessage;
                    return sqlResult;
                }
            }

            // This final check applies to every pay mode: SaleAmount, after the free and rounding
            // deductions, must equal cost. For gateway modes, that is the rounded cost.
            if (_saleOrdeData.SaleAmount != cost)
            {
                sqlResult.ErrMessage = string.Format("订单应付金额与支付金额不符，请刷新订单", _orderNo);
                return sqlResult;
            }

            new OtherSettingProxy("NULL");
            //操作员
            sqlOPerator = m_operatorDao.Select(0, operId, SysEnvironment.LoginData.OperatorData.TenantCode);

            if (sqlOPerator != null && string.IsNullOrEmpty(sqlOPerator.ErrMessage) && sqlOPerator.Data != null)
            {
                var operObj = sqlOPerator.Data;
                _saleOrdeData.OperatorData.UserCode = operId;
                _saleOrdeData.OperatorData.UserName = operObj.Name;
                _saleOrdeData.PayOperId = operObj.Id;
            }
            // FromType and BillDate are set just before the commit, so the stored record carries
            // them. BillDate is local time in a fixed format.
            _saleOrdeData.FromType = orderFromType;


            _saleOrdeData.BillDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            //## 3.将订单数据提交服务端
            //#####优先存储到本地，后续再同步到服务端
            sqlCommitResult = CommitOrder(_saleOrdeData,
                true, "");

            // A commit error is returned at once, so nothing is printed, no QR code is built and
            // the desk is not unlocked.
            sqlResult.ErrMessage = sqlCommitResult.ErrMessage;
            if (!string.IsNullOrEmpty(sqlCommitResult.ErrMessage))
            {
                sqlResult.ErrMessage = sqlCommitResult.ErrMessage;
                return sqlResult;
            }

            // Kind "1" skips PrintOrder. For other kinds, billPrint is passed through to it.
            if (kind != "1")
            {
                PrintOrder(_saleOrdeData, _saleOrdeData.ItemList, billPrint, operId);
            }

            if (paybillPrint)
            {
                // The checkout receipt prints on a background task, so checkout does not wait for
                // it. Errors are only logged, and those whose text contains "未开启" (not enabled)
                // are ignored.
                Task.Factory.StartNew(() =>
                {
                    PrintTemplate cusPrintClass = new PrintTemplate();
                    SQLResult<string> receiptSql1 = cusPrintClass.SaleReceipt(_saleOrdeData, _saleOrdeData.ItemList, "结账单", false, 1);
                    if (!string.IsNullOrEmpty(receiptSql1.ErrMessage) && !receiptSql1.ErrMessage.Contains("未开启"))
                    {
                        //写日志
                        GLog.Instance.WriteLog(string.Format("小票打印失败：{0}", receiptSql1.ErrMessage));
                    }
                });
            }
            // ItemNewList is cleared and then, when bussmode is nonzero, set to the same ItemList
            // reference rather than to a copy.
            _saleOrdeData.ItemNewList = null;
            if (bussmode != 0)
            {
                _saleOrdeData.ItemNewList = _saleOrdeData.ItemList;
            }
            // printArray reaches the caller under "PosPrintData". It is filled only when the
            // receipt is not printed in the background.
            ArrayList printArray = new ArrayList();
            if (!paybillPrint)
            {
                PrintTemplate cusPrintClass = new PrintTemplate();
                SQLResult<List<PrintOutContentLable>> receiptSql1 = cusPrintClass.MobileShopSaleReceipt(_saleOrdeData, _saleOrdeData.ItemList, false, "结账单");
                if (receiptSql1.Data != null && receiptSql1.Data.Count > 0)
                {
                    string ss = string.Empty;
                    // The first label becomes a two-element array tagged "wh". Later labels are
                    // joined in ss until a label with IsOneLine closes the line. For example,
                    // labels "A" and then one-line "B" add "AB". If ss holds only whitespace, it
                    // is replaced instead of appended to.
                    for (int i = 0; i < receiptSql1.Data.Count; i++)
                    {
                        PrintOutContentLable plable = receiptSql1.Data[i];
                        if (i < 1)
                        {
                            printArray.Add(new string[] { "wh", plable.Text });
                        }
                        else
                        {
                            if (plable.IsOneLine)
                            {
                                if (!String.IsNullOrWhiteSpace(ss))
                                {
                                    ss += plable.Text;
                                }
                                else
                                {
                                    ss = plable.Text;
                                }
                                printArray.Add(ss);
                                ss = string.Empty;
                            }
                            else
                            {
                                ss += plable.Text;
                            }
                        }
                    }
                }
                // The total slip is built only when billPrint is false and kind is not "1". It
                // works on the object returned by Serial.Copy, not on the order itself.
                if (!billPrint && kind != "1")
                {
                    var orderClone = Serial.Copy(_saleOrdeData) as SaleOrderData;
                    List<SaleItemData> itemList = new List<SaleItemData>();
                    itemList = orderClone.ItemList;
                    SQLResult<List<PrintOutContentLable>> receiptSql2 = cusPrintClass.MobileShopTotalReceipt(orderClone, itemList, false, false, false, 1, "总单");
                    if (receiptSql2.Data != null && receiptSql2.Data.Count > 0)
                    {
                        string ss = string.Empty;
                        for (int i = 0; i < receiptSql2.Data.Count; i++)
                        {
                            PrintOutContentLable plable = receiptSql2.Data[i];
                            if (i < 1)
                            {
                                printArray.Add(new string[] { "wh", plable.Text });
                            }
                            else
                            {
                                // An empty or null label is padded with spaces to its TextWidth,
                                // so columns keep their width. For example, a TextWidth of 6 gives
                                // six spaces.
                                if (string.IsNullOrEmpty(plable.Text))
                                {
                                    plable.Text = (plable.Text ?? string.Empty).PadLeft(plable.TextWidth, ' ');
                                }
                                if (plable.IsOneLine)
                                {
                                    if (!String.IsNullOrWhiteSpace(ss))
                                    {
                                        ss += plable.Text;
                                    }
                                    else
                                    {
                                        ss = plable.Text;
                                    }
                                    printArray.Add(ss);
                                    ss = string.Empty;
                                }
                                else
                                {
                                    ss += plable.Text;
                                }
                            }
                        }
                    }
                }
            }
            // In the default business mode, the shared cache flag IsReceivedDeskOrder is set.
            if (bussmode == 0)
            {
                LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
            }
            InvoiceProxy invoiceProxy = new InvoiceProxy();
            // When the invoice service returns a QR image, it is copied into a bitmap for
            // draw2PxPoint, and the source image is disposed afterwards. Without an image, bhRange
            // stays null and QrCodeMsg carries the error text.
            imageQrCode = invoiceProxy.GetInvoiceQRcode(_saleOrdeData, null);
            bhRange = null;
            if (imageQrCode.Data != null)
            {
                using (var qrBitmap = new System.Drawing.Bitmap(imageQrCode.Data))
                {
                    bhRange = ImageHelper.draw2PxPoint(qrBitmap);
                }
                imageQrCode.Data.Dispose();
            }
            // Print lines, QR point data and the QR message go back together as the success
            // payload.
            result = new Dictionary<Object, object>() { { "PosPrintData", printArray }, { "QrCodeData", bhRange }, { "QrCodeMsg", imageQrCode.ErrMessage } };
            sqlResult.Data = result;


            //成功后，让这桌解锁。
            if (_saleOrdeData.DeskData != null)
            {
                // The desk is unlocked by name only on this success path, and a null operId is
                // passed as an empty string. Every earlier return skips this call.
                UnLocked(_saleOrdeData.DeskData.DeskName, operId ?? "");
            }


            // At this point ErrMessage holds the commit result, which was empty, and Data holds
            // the dictionary.
            return sqlResult;

        }

    }
}
