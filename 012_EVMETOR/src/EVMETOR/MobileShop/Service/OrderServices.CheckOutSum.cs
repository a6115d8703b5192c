/*
 * Settles a mobile-restaurant bill and returns an APIResult. It first refuses the checkout if the
 * table has hung dishes. It then looks up the member through the VIP service and builds a checkout
 * master record. Unless paymode is "wm", it charges the customer through the gateway that paymode
 * selects, with WeChat or Alipay chosen by the first two digits of out_trade_no. The payment
 * detail goes to FinishPay, which fills _checkout and currentOrder by ref. On success it may
 * attach print data; on failure it calls the matching refund, and any run that reaches the end
 * records its result with SaveWCTPush.
 */
using ServiceProxy = EVMETOR.Middleware.ServiceProxy;
using MobileShopApplictionContext = JalviNo.Dinner.MobileShop.ClientMiddleware.Common.MobileCofingContext;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using EVMETOR.Client.Common;
using EVMETOR.Core.Data;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Services.Vip;
using EVMETOR.WCTQueuingNumServices;
using ObneNex;
using GalriNex;
using DalreVo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using EVMETOR.Client.Common.Business;
using EVMETOR.MobileShop.Common;
using EVMETOR.Hardware;
using Castle.Core;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using EVMETOR.Middleware;
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using JalviNo.Dinner.MobileShop.ClientHost;


namespace EVMETOR.MobileShop.Service
{
    public partial class OrderServices : IOrderServices
    {
        /// <summary>
        /// 重构移动结账方法
        /// </summary>
        public APIResult CheckOutSum(string billno, string payno, string tableno, string kind, decimal cost,
           decimal present, decimal discount, string memberno, string out_trade_no, string membername,
           string cardno, string paymode, decimal card_remain, decimal card_point, int personnum, decimal MJJE,
           string ticketno, decimal ticketamt, decimal num_payrealamount, bool isRetry, string sxid, string cancelmemdis,
           decimal mlje, string vch_cardnumber, string typeno, string typename, decimal num_buyprice, string vch_tel,
           string wx_sub_openid, decimal intducpoint, decimal intducamt, string plusid, string operId,
           decimal miandanAmount, string voucherTicketNo, decimal voucherTicketAmount, List<OtherPayMode> otherPayModeInfo,MemberInfo secmember, string miandanReason="")
        {
            if (!string.IsNullOrEmpty(payno))
            {
                // Strips all double quotes before logging and building the record, so a payno sent
                // as "\"P001\"" is stored and logged as P001.
                payno=payno.Replace("\"", "");
            }
            // The secondary member number is logged as an empty string when secmember or its
            // memberNo is null, so the format call never dereferences null.
            Logger.WriteMobileShopLog(string.Format("收到一条移动餐厅订单结账[{0}][{1}][{2}][{3}][{4}][{5}][{6}][{7}][{8}][{9}][{10}][{11}][{12}][{13}][{14}][{15}][{16}][{17}][{18}][{19}][{20}][{21}][{22}][{23}][{24}][{25}][{26}][{27}][{28}][{29}][{30}][{31}][{32}][{33}]的通知", billno, payno,
                  tableno, kind, cost, present, discount, memberno, out_trade_no, membername, cardno, paymode, card_remain, card_point, personnum, MJJE, ticketno, ticketamt, num_payrealamount, isRetry, sxid, cancelmemdis, mlje, vch_cardnumber, typeno, typename, num_buyprice, vch_tel, wx_sub_openid, intducpoint, intducamt, plusid, secmember==null||secmember.memberNo==null?"":secmember.memberNo,miandanReason), null);
            string tmpSql = string.Empty;
            //检查是否存在挂起
            var tmpSql1 = string.Format(@"SELECT count(1)
                                           FROM selrofen_u_tmp_orderdish
                                           WHERE ch_tableno = '{0}' and
                                                 upper(coalesce(ch_hungflag, '')) = 'Y'", tableno == null ? null : tableno.Replace("'", "''"));
            // Counts this table's rows whose hung flag is 'Y', ignoring case and treating a null
            // flag as empty. Single quotes in tableno are doubled, so O'1 is queried as O''1.
            var hungResult = _dbHelper.ExecuteQueryAsSingle(tmpSql1, CommandType.Text, null);
            // Any hung row aborts the checkout before a member lookup or payment is attempted.
            if (Convert.ToInt32(hungResult) > 0)
            {
                return new APIResult() { State = false, Msg = "存在挂起的菜品,结账失败!" };
            }
            // The result stays a failure unless FinishPay replaces it.
            var apiResult = new APIResult() { State = false };
            // Without an operId, the order and checkout are attributed to operator "0000".
            OperatorModel currOperator = new OperatorModel() { VchOperID = "0000", VchOperator = "0000" };
            if (!string.IsNullOrEmpty(operId))
            {
                currOperator = new OperatorModel() { VchOperID = operId, VchOperator = operId };
            }
            var _checkout = new CheckoutMasterModel();
            var currentOrder = new OrderMasterModel()
            {
                OperDate = DateTime.Now,
                OperID = currOperator.VchOperID,
                Billno = billno
            };
            VipMemberModel vipModel = null;
            var vipMemberService = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
            if (!string.IsNullOrEmpty(memberno))
            {
                // Only the first match from the branch-scoped lookup becomes the member attached
                // to the checkout.
                var tmpReuslt = vipMemberService.GetMultMember(memberno.ToString(),
                    ClientConfig.Current.OwnerBranch.ChBranchno, true, false);
                if (tmpReuslt != null && tmpReuslt.Count > 0)
                {
                    vipModel = tmpReuslt[0];
                    Logger.WriteMobileShopLog($"存在会员：" + memberno, null);
                }
            }
            // The secondary member is only looked up and logged here; its lookup result is not
            // stored.
            if(secmember!=null && !string.IsNullOrEmpty(secmember.memberNo))
            {
                var tmpReuslt = vipMemberService.GetMultMember(secmember.memberNo.ToString(),
                    ClientConfig.Current.OwnerBranch.ChBranchno, true, false);
                if (tmpReuslt != null && tmpReuslt.Count > 0)
                {
                    Logger.WriteMobileShopLog($"存在关联卡会员：" + secmember.memberNo, null);
                }
            }
                
            // Cost adds the coupon amount and the absolute free-amount MJJE to the paid cost. For
            // example, cost 80, ticketamt 10 and MJJE -5 give 95.
            _checkout = new CheckoutMasterModel()
            {
                Cost = cost + ticketamt + Math.Abs(MJJE), //包含优惠券金额或免单金额
                Billno = billno,
                Payno = payno,
                Tableno = tableno,
                MemberNo = memberno,
                Hq = "Y",
                VipMember = vipModel,
                OperID = currOperator.VchOperID,//移动点菜的移动账号
                DtOperdate = DateTime.Now,
                Discount = discount,
                Present = present,
                PayDiscount = 0,
                State = "Y",
                Computer = "移动POS3:MobilePOS",
                PosNo = ClientConfig.Current.PosNo,
                Gift = 0,
                Giftflag = "N",
                Upflag = "N",
                DtDate = ClientConfig.Current.CurrentSettime
            };
            // secMemberNo is filled only when a primary member was found. With no primary member
            // it is empty even if secmember carries a number.
            _checkout.secMemberNo = (_checkout.VipMember == null) ? "" : (secmember == null || string.IsNullOrEmpty(secmember.memberNo)) ? "" : secmember.memberNo;
            CheckoutDetailModel checkoutDetail = new CheckoutDetailModel();
            // paymode must be non-null here, since ToLower is called on it directly; "wm" in any
            // letter case takes the no-payment branch below.
            if (!paymode.ToLower().Equals("wm"))
            {
                //储值卡支付方式
                var gifiPay = paymode != "cash";
                APIResult other = new APIResult();
                decimal otherPayModeCost = 0;
                //解析其它支付方式
                Action<OtherPayMode> arrayAction = payMode => { };
                if (otherPayModeInfo != null && otherPayModeInfo.Count > 0)
                {
                    otherPayModeInfo.ForEach(arrayAction);
                }
                if (paymode == "wxali")
                {
                    // Rounds to two decimals; decimal Math.Round rounds half to even, so 12.345
                    // becomes 1234.5, then 1234, then 12.34. The rounded cost is also what
                    // FinishPay and any later refund receive.
                    cost = Math.Round(cost * 100) / 100;
                    // out_trade_no needs at least two characters. Prefixes 10–15 route to WeChat
                    // and 25–30 to Alipay; any other prefix ends the checkout before a payment is
                    // made.
                    var start2 = out_trade_no.Substring(0, 2);

                    if (new[] { "10", "11", "12", "13", "14", "15" }.Contains(start2))//微信
                    {
                        other = WPCheckout(cost - otherPayModeCost, out_trade_no);
                    }
                    else if (new[] { "25", "26", "27", "28", "29", "30" }.Contains(start2))//支付宝
                    {
                        other = AliPayCheckout(cost - otherPayModeCost, out_trade_no);
                    }
                    else
                    {
                        return new APIResult() { State = false, Msg = "未找到支付方式" };
                    }
                }
                else if (paymode == "ZU")//银联支付
                {
                    cost = Math.Round(cost * 100) / 100;
                    // UnionPay amounts get the same two-decimal rounding before the charge.
                    other = ZalreNoCheckout(cost - otherPayModeCost, out_trade_no);
                }
                else if (paymode == "cash")
                {
                    other = CashPayCheckOut(cost, _checkout.Due);
                }
                else if (paymode == "other")
                {
                    // "other" succeeds without a gateway call, so its Data is null and the detail
                    // passed to FinishPay may be null.
                    other = new APIResult() { State = true, Msg = "其它支付方式" };
                }
                else
                {
                    return new APIResult() { State = false, Msg = "未找到支付方式" };
                }
                Logger.WriteMobileShopLog("payResult:" + JsonConvert.SerializeObject(other), null);
                if (other.State)
                {
                    // Round-trips Data through JSON so that whatever object the gateway returned
                    // is read as a CheckoutDetailModel.
                    var rst = JsonConvert.DeserializeObject<CheckoutDetailModel>(JsonConvert.SerializeObject(other.Data));
                    // Except for "other", a successful gateway result still counts as failed
                    // unless it carries a PayModeNo. That failure returns without a refund or
                    // SaveWCTPush.
                    if (paymode == "other" || (rst != null && !string.IsNullOrWhiteSpace(rst.PayModeNo)))
                    {
                        checkoutDetail = rst;
                        // The detail is kept in checkoutDetail so the failure branch below can
                        // refund it if FinishPay does not succeed.
                        apiResult = FinishPay(rst, cost, paymode, num_payrealamount,
                                               out_trade_no, personnum, MJJE, ticketno, ticketamt, miandanAmount, voucherTicketNo, voucherTicketAmount, ref _checkout, ref currentOrder, otherPayModeInfo, isRetry, cancelmemdis,
                                               num_buyprice, wx_sub_openid, intducpoint, intducamt, currOperator, miandanReason);
                    }
                    else
                    {
                        return new APIResult { State = false, Msg = "支付失败！" };
                    }
                }
                else
                {
                    // A failed gateway result is returned unchanged and skips the push record at
                    // the end.
                    return other;
                }
            }
            else
            {
                // For "wm" nothing is charged; FinishPay gets a null detail and works only from
                // the amounts passed in.
                apiResult = FinishPay(null, cost, paymode, num_payrealamount,
                                               out_trade_no, personnum, MJJE, ticketno, ticketamt, miandanAmount, voucherTicketNo, voucherTicketAmount,
                                               ref _checkout, ref currentOrder, otherPayModeInfo, isRetry, cancelmemdis,
                                               num_buyprice, wx_sub_openid, intducpoint, intducamt, currOperator, miandanReason);
            }
            Logger.WriteMobileShopLog($"结账完成：" + apiResult.State.ToString(), null);
            if (apiResult.State)
            {
                // Receipt data is attached only when offline check printing is off; currentOrder
                // and _checkout here are the versions FinishPay updated.
                if (!MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.IsOfflineCheckPrint)
                {
                    apiResult.Data = GetPosPrintData(currentOrder, _checkout, 0);
                }
                // A successful checkout resets the mobile-pay test counter in the shared client
                // configuration.
                ClientConfig.Current.IsTestMobilePayCnt = 0;
                var printTask = new Task(() => { });//结账完成后推送实时支付查询
                printTask.Start();
            }
            else
            {
                if (checkoutDetail != null){
                    // Refunds use the same prefix routing as the charge, passing the rounded cost
                    // and the gateway's Memo from the payment detail.
                    if(paymode == "wxali")
                    {
                        if (new[] { "10", "11", "12", "13", "14", "15" }.Contains(out_trade_no.Substring(0, 2)))
                            NORVANIXHelper.ReturnWPCheckout(cost, checkoutDetail.Memo);
                        else if (new[] { "25", "26", "27", "28", "29", "30" }.Contains(out_trade_no.Substring(0, 2)))
                            NORVANIXHelper.ReturnAliPayCheckout(cost, checkoutDetail.Memo);
                        
                    }
                    else if(paymode=="sxpay" || paymode == "ZU")
                    {
                        string fromType = string.Empty;
                        // The refund source is derived from PayModeNo, trimmed and upper-cased: ZA
                        // gives ALI, ZW gives WX, and any other value gives UNIONPAY.
                        if (checkoutDetail.PayModeNo.Trim().ToUpper() == "ZA")
                        {
                            fromType = "ALI";
                        }
                        else if (checkoutDetail.PayModeNo.Trim().ToUpper() == "ZW")
                        {
                            fromType = "WX";
                        }
                        else
                        {
                            fromType = "UNIONPAY";
                        }
                        // The payment's operation time is passed as a yyyy-MM-dd HH:mm:ss string,
                        // for example 2000-01-31 13:05:00.
                        NORVANIXHelper.ReturnZalreNoCheckout(cost, checkoutDetail.Memo,fromType,checkoutDetail.DtOperdate.ToString("yyyy-MM-dd HH:mm:ss"));
                    }
                }
            }
            // The serialized result, success or failure, is saved under a key of billno and payno
            // joined by a hyphen, for example B001-P9. Early returns above never reach this.
            Wct3BusinessService.SaveWCTPush(billno + "-" + payno, "CheckOutSum", JsonConvert.SerializeObject(apiResult));
            return apiResult;
        }
    }
}
