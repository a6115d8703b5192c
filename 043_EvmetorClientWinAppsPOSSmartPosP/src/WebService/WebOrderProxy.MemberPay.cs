/*
 * Handles the point-of-sale side of member payment and table merging for mobile-shop orders.
 * CachePayOrder checks the operator's settle permission and the order's payability, then works out
 * the member allowance and the points needed for a points deduction, and returns them with the
 * updated order without settling anything. MemberPay checks permission, member balance and
 * payability, rebuilds the order's payment lines and hands the whole order to CheckOutAll, whose
 * result it returns. Both payment methods change the passed ReturnPayOrder in place and take the
 * branch from SysEnvironment.LoginData. SetMergeOrder folds several SaleOrderData objects into one
 * new order.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.ServiceMode;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.Grant;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL;
using ObneNex;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{
    public partial class WebOrderProxy : WebBaseMobileShopProxy
    {
        /// <summary>
        /// 支付订单缓存
        /// </summary>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<object> CachePayOrder(string sxid
            , string phoneno
            , string afterpay
            , string ticketno
            , decimal ticketamt
            , decimal num_buyprice, string sk
            , string intducid
            , decimal intducamt
            , int intductype
            , int intducnum
            , string operId
            , ReturnPayOrder order)
        {
            var result = new Microsoft.Common.SQLResult<object>();
            // Every early failure below returns with Data still 0 and ErrMessage set; only a full
            // success replaces Data with the anonymous summary object.
            result.Data = 0;//界面会判断Data等于0才结账
            try
            {
                GLog.Instance.WriteLog($"结账:支付缓存CachePayOrder,sxid:{sxid},afterpay:{afterpay},operId{operId},ticketno{ticketno}，Order:{Newtonsoft.Json.JsonConvert.SerializeObject(order)}", GLogEnum.JalviNo_SHOP);
                // The permission check sits inside the try, so a failing operator lookup ends up
                // in ErrMessage rather than being thrown to the caller.
                OperatorData operatorData = GetMobileUser(operId);
                GrantData grantData = new GrantData()
                {
                    Grant = operatorData.PosGrant
                };
                // GrantData reads the operator's PosGrant; without the SettleAccounts right
                // nothing on the order is touched.
                if (!grantData.SettleAccounts)
                {
                    result.ErrMessage = "您没有结账权限，请联系管理员";
                    return result;
                }

                var _branchno = SysEnvironment.LoginData.OperatorData.BranchId;
                var _tableno = order.tableno;
                order.shopid = "";
                order.branchno = SysEnvironment.LoginData.OperatorData.BranchId.ToString();
                order.tableno = _tableno;
                order.operdate = DateTime.Now;
                order.openid = sxid;
                order.ticketno = ticketno;
                order.ticketamt = ticketamt;
                order.num_buyprice = num_buyprice;
                order.intducid = intducid;
                order.intducamt = intducamt;
                // Details must be non-empty before the next step, because the bill number is read
                // from the first detail line.
                if (order.Details.Count == 0)
                {
                    result.ErrMessage = "检验能否买单失败,菜品信息为空";
                    return result;
                }
                var _billno = order.Details.First().ch_billno;
                order.billno = _billno;
                // When no order number was supplied, payno is used instead with any double-quote
                // characters removed.
                if (string.IsNullOrEmpty(order.orderno))
                {
                    order.orderno = order.payno.Replace("\"", "");
                }
                // Memo is capped at 128 characters, so a 200-character memo keeps only its first
                // 128.
                if (order.memo != null && order.memo.Length > 128)
                {
                    order.memo = order.memo.Substring(0, 128);
                }
                //检查是否可买单
                var checkResult = CheckPay(_billno, _tableno, afterpay);
                // A non-empty ErrMessage from CheckPay stops the caching and is returned with a
                // prefix; a null checkResult counts as passing.
                if (!string.IsNullOrEmpty(checkResult?.ErrMessage))
                {
                    result.ErrMessage = "检验能否埋单失败" + checkResult.ErrMessage;
                    return result;
                }
                decimal memAllowanceScore = 0;//本次消费能分成会员数
                decimal calculateAllowance = 0;
                if (order.MemberInfo != null)
                {
                    // MemberInfo is round-tripped through JSON into a JObject so its keys can be
                    // read by name. A missing key or unparsable text leaves isMemerPay false,
                    // memberData null or needPayAmt 0.
                    JObject objm = JsonConvert.DeserializeObject<JObject>(JsonConvert.SerializeObject(order.MemberInfo));
                    bool isMemerPay = false;
                    MemberData memberData = null;
                    if (objm["isMemerPay"] != null)
                    {
                        bool.TryParse(objm["isMemerPay"].ToString(), out isMemerPay);
                    }
                    if (objm["memberNo"] != null)//会员无法多选
                    {
                        var tmpMember = this.GetMemberById((objm["memberNo"]).ToString());
                        // A lookup result only counts as a member when Data is present and
                        // MemberId is positive.
                        if (tmpMember.Data != null && tmpMember.Data.MemberId > 0)
                        {
                            memberData = tmpMember.Data;
                        }
                    }
                    // The allowance is calculated only when the payload's switch is on and a real
                    // member was found; otherwise both allowance values stay 0.
                    if (isMemerPay && memberData != null)//会员开关开启且会员不为空
                    {
                        decimal needPayAmt = 0;
                        if (objm["needPayAmt"] != null)
                        {
                            decimal.TryParse((objm["needPayAmt"]).ToString(), out needPayAmt);
                        }
                        // CalculateAllowance returns the allowance in rs.Data and fills
                        // calculateAllowance through the out parameter; any error message from it
                        // aborts the caching.
                        var rs = this.CalculateAllowance(memberData, order.total_cost, needPayAmt, out calculateAllowance);
                        if (!string.IsNullOrWhiteSpace(rs.ErrMessage))
                        {
                            result.ErrMessage = rs.ErrMessage;
                            return result;
                        }
                        memAllowanceScore = rs.Data;
                    }
                }

                // This second lookup uses phoneno and is separate from the memberNo key read
                // above; it only drives the points-deduction check.
                var member = this.GetMemberById(phoneno);
                if (member?.Data != null && member.Data.MemberId > 0)
                {
                    var memberData = member.Data;
                    // Points are checked only when a points deduction amount was requested; the
                    // points needed are computed from num_buyprice rather than from intducamt.
                    if (intducamt > decimal.Zero)
                    {
                        var paras = this.SelectParameters();
                        // Both parameters must be present, and decimal.Parse throws on non-numeric
                        // text, which the outer catch turns into ErrMessage.
                        if (paras == null || !paras.ContainsKey("ExchangeScoreForPaying")
                        || !paras.ContainsKey("ExchangeScoreWorthAmount"))
                        {
                            result.ErrMessage = string.Format("获取积分抵扣相关参数出错");
                            return result;
                        }
                        decimal buyCost = num_buyprice;
                        decimal ExchangeScoreForPaying = decimal.Parse(paras["ExchangeScoreForPaying"]);
                        decimal ExchangeScoreWorthAmount = decimal.Parse(paras["ExchangeScoreWorthAmount"]);
                        // A zero worth amount would be a divisor in the points formula, so it is
                        // rejected first.
                        if (ExchangeScoreWorthAmount == decimal.Zero)
                        {
                            result.ErrMessage = string.Format("获取积分抵扣相关参数出错:积分抵额为0");
                            return result;
                        }
                        // Points = cost × ExchangeScoreForPaying ÷ ExchangeScoreWorthAmount,
                        // rounded up. With cost 3.333, 100 and 1 this gives 333.3, which becomes
                        // 334 points.
                        var pointcost = (int)Math.Ceiling(buyCost * ExchangeScoreForPaying / ExchangeScoreWorthAmount);
                        if (pointcost > memberData.RemainScore)
                        {
                            // The formula is reversed to show the most the member's points can
                            // cover. With 500 points, 100 and 1 this gives 500 × 1 ÷ 100 = 5,
                            // shown as "5".
                            buyCost = (decimal)memberData.RemainScore * ExchangeScoreWorthAmount / ExchangeScoreForPaying;
                            result.ErrMessage = string.Format("注意：积分不足，最多只能抵扣{0}元", buyCost.ToString("0.##"));
                            return result;
                        }
                        order.intducpoint = pointcost;
                    }
                }
                // allowamount is rounded to two places with midpoint away from zero, so 2.345
                // becomes 2.35; actCostAmout is passed on unrounded.
                result.Data = new
                {
                    orderno = order.orderno,
                    billno = _billno,
                    order = order,
                    allowamount = Math.Round(memAllowanceScore, 2, MidpointRounding.AwayFromZero),
                    actCostAmout = calculateAllowance
                };
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog($"CachePayOrder:{ex?.ToString()}", GLogEnum.JalviNo_SHOP);
                result.ErrMessage = ex.Message;
            }
            return result;
        }
     
        /// <summary>
        /// 会员支付  -  会员支付
        /// </summary>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<object> MemberPay(string sxid
            , string phoneno
            , string afterpay
            , decimal amount
            , string ticketno
            , decimal ticketamt
            , decimal num_buyprice
            , string sk
            , string intducid
            , decimal intducamt
            , int intductype
            , int intducnum
            , string memberno
            , string operId
            , decimal miandanAmount
            , string voucherTicketNo
            , decimal voucherTicketAmount, ReturnPayOrder order, bool billPrint, bool paybillPrint, int bussmode = 0, bool isTemporary = false, string billkind = "", bool isClearTable = false, OrderFromType orderFromType = OrderFromType.POS)
        {
            var result = new Microsoft.Common.SQLResult<object>();

            // The permission check runs outside the try here, so an exception from GetMobileUser
            // reaches the caller instead of becoming ErrMessage.
            var operatorData = GetMobileUser(operId);
            GrantData grantData = new GrantData()
            {
                Grant = operatorData.PosGrant
            };
            if (!grantData.SettleAccounts)
            {
                result.ErrMessage = $"该账户暂无订单结账权限";
                return result;
            }
            try
            {
                // Math.Round on a decimal uses banker's rounding by default, so 12.345 becomes
                // 1234.5, then 1234, then 12.34, while 12.355 becomes 12.36.
                amount = Math.Round(amount * 100) / 100;
                // dbmmount keeps only the stored-value part; the balance check and the SAV payment
                // line below both use it rather than the grand total.
                decimal dbmmount = amount;
                // The grand total adds the ticket and any incoming other-payment amounts. For
                // example, 50 balance + 10 ticket + 5 other gives 65, which becomes total_cost.
                amount += ticketamt;
                if (order.otherPayInfo != null && order.otherPayInfo.Count > 0)
                {
                    order.otherPayInfo.ForEach(payDetial =>
                    {
                        amount += payDetial.payCostAmount;
                    });
                }
                amount = Math.Round(amount * 100) / 100;
                // Both null and empty Details are rejected, because the bill number and the
                // summary text below read the first detail line.
                if (order.Details == null)
                {
                    result.ErrMessage = "点餐明细不能为空！";
                    return result;
                }
                if (order.Details.Count == 0)
                {
                    result.ErrMessage = "未提交包含任何菜品的订单！";
                    return result;
                }
                var _branchno = SysEnvironment.LoginData.OperatorData.BranchId.ToString();
                var _tableno = order.tableno;
                order.branchno = SysEnvironment.LoginData.OperatorData.BranchId.ToString();
                order.tableno = _tableno;
                order.operdate = DateTime.Now;
                order.openid = sxid;
                order.total_cost = amount;
                order.payflag = "Y";
                order.paymode = "WM";
                var _billno = order.Details.First().ch_billno;
                order.billno = _billno;
                order.ticketno = ticketno;
                order.ticketamt = ticketamt;
                order.num_buyprice = num_buyprice;
                order.intducid = intducid;
                order.intducamt = intducamt;
                if (order.memo != null && order.memo.Length > 128)
                {
                    order.memo = order.memo.Substring(0, 128);
                }

                // A missing member and a member with a non-positive MemberId both end with the
                // same "member lookup failed" message.
                MemberData memberData = this.GetMemberById(memberno).Data;
                if (memberData != null)
                {
                    if (memberData.MemberId > 0)
                    {
                        // The card's balances and points are recorded on the order as they stood
                        // before this payment.
                        order.card_id = memberData.MemberId.ToString();
                        order.card_remain = memberData.RemainAmount;
                        order.card_realremain = memberData.RemainAmount;
                        order.num_point_remain = memberData.RemainScore;

                        decimal ExchangeScoreForPaying = 0;
                        if (Convert.ToDecimal(intducid) > decimal.Zero)
                        {
                        }
                        if (memberData.RemainScore < ExchangeScoreForPaying)
                        {
                            result.ErrMessage = "会员使用积分抵扣，积分不足";
                            return result;
                        }
                        // The same value is stored as intducpoint and passed to CheckOutAll as the
                        // points figure.
                        order.intducpoint = ExchangeScoreForPaying;
                        // Only the stored-value part is compared with the balance, and only when a
                        // member number was supplied. Tickets and other payments do not need
                        // balance cover.
                        if (memberData.RemainAmount < dbmmount && !string.IsNullOrEmpty(memberno))
                        {
                            result.ErrMessage = "会员编号["
                                                + memberData.MemberCode + "]的余额为："
                                                + (Math.Round(memberData.RemainAmount, 2, MidpointRounding.AwayFromZero)).ToString()
                                                + ",余额不足支付失败！";
                            return result;
                        }

                        // Unlike CachePayOrder, payability is checked only after the member and
                        // balance checks have passed.
                        var checkResult = CheckPay(_billno, _tableno, afterpay);
                        if (!string.IsNullOrEmpty(checkResult?.ErrMessage))
                        {
                            result.ErrMessage = "检验能否埋单失败" + checkResult.ErrMessage;
                            return result;
                        }
                        if (order.otherPayInfo == null)
                        {
                            order.otherPayInfo = new List<OtherPayMode>();
                        }
                        // Each line that has a dish coupon adds a COU payment of num_price ×
                        // int_discount ÷ 100. For example, price 30 and int_discount 20 gives 6.
                        // Lines whose amount comes to zero add nothing.
                        order.Details.ForEach(p =>
                        {
                            if (p.dishfavticket != null && !string.IsNullOrEmpty(p.dishfavticket.ch_dishfavno))
                            {
                                decimal payCostAmount = p.num_price * p.int_discount / 100;
                                if (payCostAmount != decimal.Zero)
                                {
                                    // otherPayInfo has been given an empty list above when the
                                    // order carried none.
                                    order.otherPayInfo.Add(new OtherPayMode()
                                    {
                                        payModeNo = "COU",
                                        payCostAmount = payCostAmount,
                                        payMemo = p.dishfavticket.ch_dishfavno
                                    });
                                }
                            }
                        });
                        // The order-level ticket is appended as another COU line with its ticket
                        // number as memo. These lines are added after the grand total above was
                        // summed.
                        if (order.ticketamt != decimal.Zero)
                        {
                            order.otherPayInfo.Add(new OtherPayMode()
                            {
                                payModeNo = "COU",
                                payCostAmount = order.ticketamt,
                                payMemo = order.ticketno
                            });
                        }
                        // The balance part becomes a SAV payment line keyed by the member number;
                        // a zero balance part adds no line.
                        if (dbmmount != decimal.Zero)
                        {
                            order.otherPayInfo.Add(new OtherPayMode()
                            {
                                payModeNo = "SAV",
                                payCostAmount = dbmmount,
                                payMemo = memberno
                            });
                        }
                        // present_amt totals the per-line gift amounts across every detail line.
                        decimal present_amt = order.Details.Sum(p => p.present_amt);
                        // Only the first type-"1" line with dish number MEMDIS, ZKJE or
                        // DISCOUNTPRICE is used; its num_amt is passed as zker, and 0 is passed
                        // when there is none.
                        var memdis = order.Details.Where(p => (p.ch_dishno == "MEMDIS" || p.ch_dishno == "ZKJE" || p.ch_dishno == "DISCOUNTPRICE") && p.ch_type == "1").FirstOrDefault();
                        decimal zker = 0;
                        if (memdis != null)
                        {
                            zker = memdis.num_amt;
                        }
                        // memberObj carries the member id, balance and points to CheckOutAll,
                        // using the same snapshot that was written onto the order.
                        MemberInfo memberObj = new MemberInfo();
                        if (memberData != null)
                        {
                            memberObj.memberNo = memberData.MemberId.ToString();
                            memberObj.amount = memberData.RemainAmount;
                            memberObj.realamount = memberData.RemainAmount;
                            memberObj.point = memberData.RemainScore;
                        }
                        // zhje sums num_amt over every type-"1" line with dish number MMCX.
                        decimal zhje = order.Details.Where(p => p.ch_dishno == "MMCX" && p.ch_type == "1").Sum(p => p.num_amt);
                        decimal mlje = order.mlje;
                        // jfdk is the operation time formatted to the minute, for example
                        // "2024-05-01 12:30" shape.
                        string jfdk = order.operdate.ToString("yyyy-MM-dd HH:mm");
                        // jeff joins the name of the first line whose type is not "1", the num_num
                        // of the first detail line, and the suffix "份等".
                        string jeff = order.Details.Where(p => p.ch_type != "1").FirstOrDefault().ch_dishname + order.Details.First().num_num.ToString() + "份等";
                        string ztff = "";
                        if (memberData != null)
                        {
                            ztff = "";
                        }
                        // The arguments are positional and their order must match CheckOutAll's
                        // parameter list. Its result replaces the local result and is returned as
                        // it stands.
                        var rstdata = this.CheckOutAll(sxid
                        , afterpay
                        , amount
                        , ticketno
                        , ticketamt
                        , order.payno
                        , order.personnum
                        , false
                        , ""
                        , _branchno
                        , _tableno
                        , _billno
                        , memberObj
                        , 0
                        , present_amt
                        , zker
                        , zhje
                        , mlje
                        , jfdk
                        , jeff
                        , order.orderno
                        , "WM"
                        , ""
                        , "0"
                        , order.num_buyprice
                        , ""
                        , ExchangeScoreForPaying
                        , intducamt
                        , ztff
                        , operId
                        , miandanAmount
                        , voucherTicketNo
                        , voucherTicketAmount
                        , order.otherPayInfo
                        , null
                        , null
                        , billPrint
                        , paybillPrint
                        , bussmode
                        , isTemporary
                        , billkind
                        , isClearTable
                        , orderFromType);
                        return rstdata;
                    }
                    else
                    {
                        result.ErrMessage = "获取会员信息失败!";
                        return result;
                    }
                }
                else
                {
                    result.ErrMessage = "获取会员信息失败!";
                    return result;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged in full, but only their message, with a prefix, reaches
                // the caller.
                GLog.Instance.WriteLog($"PayCallback{ex?.ToString()}", GLogEnum.JalviNo_SHOP);
                result.ErrMessage = "PayCallback！" + ex.Message;
            }
            return result;
        }
        /// <summary>
        /// 合并操作
        /// </summary>
        /// <param name="_orderList"></param>
        public SaleOrderData SetMergeOrder(List<SaleOrderData> _orderList)
        {
            // CreateInitOrder supplies the new combined order; if it returns null the merge is
            // abandoned and null is returned.
            var _order = CreateInitOrder(null, "TF");
            if (_order == null)
            {
                return null;
            }

            List<SaleCardNoFlow> cardNoFlows = new List<SaleCardNoFlow>();

            // Orders are processed in list order, so when several orders hold more than one desk,
            // the last such order's MarketerId wins.
            foreach (SaleOrderData order in _orderList)
            {
                //修改该该桌为并桌桌号，其它桌为0
                if (order.DeskList.Count > 1)
                {
                    // An order becomes master only when it holds more than one desk.
                    order.IsMaster = "1";
                }
                else
                {
                    order.IsMaster = "0";
                }

                if (order.IsMaster == "1")
                {
                    _order.MarketerId = order.MarketerId;
                }

                //获取订单菜品
                foreach (var item in order.ItemList)
                {
                    item.CardNo = order.CardNo;
                    _order.ItemList.Add(item);
                }

                // A low-consumption order contributes its LowConsumerAmount, and any other order
                // contributes its SaleAmount. For example, order A (low 200, sale 150) and order B
                // (sale 80) give 280.
                if (order.IsLowConsumer)
                {
                    _order.LowConsumerAmount += order.LowConsumerAmount;
                }
                else
                {
                    _order.LowConsumerAmount += order.SaleAmount;
                }

                foreach (var payItem in order.PayList)
                {
                    _order.PayList.Add(payItem);
                }

                _order.ConsumerCount += order.ConsumerCount;
                _order.SaleAmount += order.SaleAmount;

                foreach (var _desk in order.DeskList)
                {
                    // Desks are de-duplicated by DeskId, so a desk shared by two source orders
                    // appears once in the merged list.
                    if (!_order.DeskList.Select(f => f.DeskId).Contains(_desk.DeskId))
                    {
                        _order.DeskList.Add(_desk);
                    }
                    // There is one flow per desk. When a desk comes up again, its flow is taken
                    // out and added back at the end of the list with its count replaced.
                    var cardNoFlow = cardNoFlows.Where(f => f.DeskId == _desk.DeskId).FirstOrDefault();
                    if (cardNoFlow == null)
                    {
                        cardNoFlows.Add(new SaleCardNoFlow
                        {
                            TenantId = _order.TenantId,
                            BranchId = _order.BranchId,
                            BillNo = _orderList[0].OrderNo,
                            AreaName = _desk.AreaName,
                            AreaId = _desk.AreaId,
                            DeskName = _desk.DeskName,
                            DeskId = _desk.DeskId,
                            ConsumerCount = _desk.DeskName == order.CardNo ? order.ConsumerCount : 0,
                        });
                    }
                    else
                    {
                        cardNoFlows.Remove(cardNoFlow);
                        // A desk's count is the order's ConsumerCount only when the desk name
                        // equals that order's CardNo; otherwise it is 0.
                        cardNoFlow.ConsumerCount = _desk.DeskName == order.CardNo ? order.ConsumerCount : 0;
                        cardNoFlows.Add(cardNoFlow);
                    }
                }
            }

            // The per-desk flows are attached only when more than one desk took part.
            if (cardNoFlows.Count > 1)
            {
                _order.SaleCardNoFlows = cardNoFlows;
            }

            // The summed count is reduced by one when it exceeds one. For example, orders of 2, 1
            // and 1 give 4, which becomes 3.
            if (_order.ConsumerCount > 1)
            {
                _order.ConsumerCount--;
            }
            // The merged order counts as low-consumption if any source order does.
            _order.IsLowConsumer = _orderList.Exists(x => x.IsLowConsumer);

            if (_orderList.Count > 0)
            {
                // The merged order takes its number and source type from the first order in the
                // list.
                _order.OrderNo = _orderList[0].OrderNo;
                _order.FromType = _orderList[0].FromType;
                _order.MarketerId = _order.MarketerId == 0 ? _orderList[0].MarketerId : _order.MarketerId;
                string _cardno = string.Empty;
                // CardNo joins the desk names with commas and drops the leading comma. Desks "A1"
                // and "A2" give ",A1,A2", which becomes "A1,A2".
                _order.DeskList.ForEach(f => { _cardno = $@"{_cardno},{f.DeskName}"; });
                _order.CardNo = _cardno.Substring(1);
            }
            // GetIDS builds SourceIds and SourceNos from the OrderId and OrderNo properties of
            // every source order.
            _order.SourceIds = Microsoft.Common.Entity.GetIDS(_orderList, "OrderId", true);
            _order.SourceNos = Microsoft.Common.Entity.GetIDS(_orderList, "OrderNo", true);

            //此处将修改时间变更为编码时间，避免Iphone错误获取该修改时间，导致订单项无法获依为源订单项
            if (_order.OrderNo.StartsWith("MB"))
            {
                // For orders numbered "MB…" and for WeChat orders, UpdateTime is built from the
                // source orders' update times. Any other merged order keeps the value
                // CreateInitOrder gave it.
                _order.UpdateTime = Microsoft.Common.Entity.GetIDS(_orderList, "UpdateTime", false);
            }
            else if (_order.FromType == OrderFromType.WeChat)
            {
                _order.UpdateTime = Microsoft.Common.Entity.GetIDS(_orderList, "UpdateTime", false);
            }

            return _order;
        }
    }


}
