/*
 * Handles member-card checkout for a mobile-shop order: MemberPay validates the order and the
 * member, checks points deduction, dish coupons and whether the bill can be settled, then hands
 * everything to CheckOutAll and returns its result unchanged. CachePayOrder runs the same kind of
 * validation without a balance check or checkout, and returns the prepared order. Both methods
 * fill in the passed ReturnPayOrder as they go, so its fields change even when a later check
 * fails. Both call CheckPay and the NORVANIXHelper point-change and dish-coupon lookups, and turn
 * any exception into a failed APIResult carrying the exception message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Printing;
using System.Windows.Forms;
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using Newtonsoft.Json;
using EVMETOR.MobileShop.Common;
using EVMETOR.Client.Common;
using EVMETOR.Hardware;
using EVMETOR.Middleware;
using EVMETOR.MobileShop.Model;
using MobileShop.Model;

namespace EVMETOR.MobileShop.Service
{
    public partial class OrderServices : IOrderServices
    {
        #region 会员卡支付
        /// <summary>
        /// 会员卡支付
        /// </summary>
        /// <param name="sxid">实享ID</param>
        /// <param name="phoneno">手机号码</param>
        /// <param name="afterpay">桌台是否需要先清账 0：不需要 1：需要</param>
        /// <param name="amount">埋单金额</param>
        /// <param name="ticketno">券号</param>
        /// <param name="ticketamt">券面金额</param>
        /// <param name="sk">保留字段</param>
        /// <param name="memberno">会员编号</param>
        /// <param name="operId">员工Id</param>
        public APIResult MemberPay(string sxid, string phoneno, string afterpay, decimal amount, string ticketno, decimal ticketamt, decimal num_buyprice, string sk, string intducid, decimal intducamt, int intductype, int intducnum, string memberno, string operId, decimal miandanAmount, string voucherTicketNo, decimal voucherTicketAmount,ReturnPayOrder order,string miandanReason, bool isPrePay)
        {
            // Any exception thrown below, including a non-numeric intducid in Convert.ToDecimal,
            // ends in the catch block and comes back as a failed APIResult, so callers get a
            // result, not a throw.
            try
            {
                bool isRetry = false;
                // An sxid of "retry" in any letter case marks a resubmission. It skips the points,
                // balance and dish-coupon checks and the dish-fav update, and is passed on to
                // CheckOutAll; order.openid is still set to "retry".
                if(!string.IsNullOrWhiteSpace(sxid) && sxid.ToLower() == "retry")
                {
                    isRetry = true;
                }

                //兼容设计测试例子0.01会变成0 M$

                amount = Math.Round(amount * 100) / 100;
  

                // otheramt keeps only the card-paid amount, rounded to cents with Math.Round's
                // default banker's rounding (12.345 becomes 12.34). The balance check later
                // compares against this value, not the combined total.
                decimal otheramt = amount;
                if (order.otherPayInfo != null && order.otherPayInfo.Count>0)
                {
                    order.otherPayInfo.ForEach(p =>
                    {
                        // Other payments are added onto amount, so card 50.00 plus other payments
                        // of 20.00 and 5.50 gives a total of 75.50, while otheramt stays 50.00.
                        amount += p.payCostAmount;
                    });
                }

                // The combined total is rounded to cents again, because the added payCostAmount
                // values may carry more decimals.
                amount = Math.Round(amount * 100) / 100;


                //校验订单菜品不能为空
                if (order.Details == null)
                {
                    // These checks run before Details.First() is used for the bill number, so an
                    // empty list returns a message instead of throwing.
                    return  new APIResult { State = false, Msg = "点餐明细不能为空！" };
                }
                if(order.Details.Count == 0)
                {
                    return  new APIResult { State = false, Msg = "未提交包含任何菜品的订单！" };
                }

                //根据需求修改为后台发生即可，客户端传过来的都不可信
                //取点菜单时，服务端已设置
                string branchNo = ClientConfig.Current.BranchNo;
                var tableno = order.tableno;
                order.branchno = branchNo;
                order.tableno = tableno;
                // total_cost receives the combined total including other payments, and payflag and
                // paymode are set to fixed values on every call.
                order.operdate = DateTime.Now;
                order.openid = sxid;
                order.total_cost = amount;
                order.payflag = "Y";
                order.paymode = "WM";
                // The first detail line's ch_billno is taken as the bill number for the whole
                // order.
                string billno = order.Details.First().ch_billno;
                order.billno = billno;
                order.ticketno = ticketno;
                order.ticketamt = ticketamt;
                order.num_buyprice = num_buyprice;
                order.intducid = intducid;
                order.intducamt = intducamt;

                // A memo longer than 128 characters is cut to its first 128; a 200-character memo
                // keeps characters 0 to 127.
                if (order.memo != null && order.memo.Length > 128)
                {
                    order.memo = order.memo.Substring(0, 128);
                }


                //先检查会员信息
                MemberServices m_server = new MemberServices();
                // Looks the member up by member number with an empty first argument. Data is
                // serialized and parsed back to turn whatever object it holds into a
                // List<MemberInfo>, and the first entry is used.
                APIResult result = m_server.GetMember("", memberno, "MemberNo");
                if (result != null && result.Data != null)
                {
                    List<MemberInfo> l_member = JsonConvert.DeserializeObject<List<MemberInfo>>(JsonConvert.SerializeObject(result.Data));
                    MemberInfo member = l_member.FirstOrDefault();
                    // The member's card number, stored and real balances and points are copied
                    // onto the order before any further check.
                    order.card_id = member.memberNo;
                    order.card_remain = member.amount;
                    order.card_realremain = member.realamount;
                    order.num_point_remain = member.point;

                    // The card-type check answers with a JSON APIResult; a Data value of "0" stops
                    // payment and passes on the helper's message.
                    string result_chk = NORVANIXHelper.CheckTypeUse(member.memberNo, branchNo);
                    APIResult s_result = JsonConvert.DeserializeObject<APIResult>(result_chk);
                    //0 表示不可用 
                    if (s_result != null && s_result.Data.ToStr() == "0")
                    {
                        //不能使用 
                        return new APIResult() { State = false, Msg = s_result.Msg };
                    }
                    #region --------动态积分计算---------------
                    // num_point stays 0 unless a points deduction is requested and a matching
                    // scheme is found.
                    decimal num_point = 0;  //实际扣除积分

                    // A deduction applies only when intducid converts to a positive number and
                    // intductype is non-zero; a null intducid converts to 0. If GetPointChange
                    // returns an empty string, num_point stays 0 and no scheme check is made.
                    if (Convert.ToDecimal(intducid) > 0 && intductype != 0)
                    {
                        string json_result = NORVANIXHelper.GetPointChange(member.memberNo);

                        if (!string.IsNullOrEmpty(json_result))
                        {
                            List<t_m_type_point_change> lm = JsonConvert.DeserializeObject<List<t_m_type_point_change>>(json_result);
                            //获取具体的比例结构
                            var p_change = lm.FirstOrDefault(p => p.num_point == Convert.ToDecimal(intducid));
                            // The scheme whose num_point equals intducid is used. With num_point
                            // 100, num_amt 5 and intducnum 3, an intducamt up to 15 passes, and
                            // 300 points are to be deducted.
                            if (p_change == null)
                            {
                                return new APIResult() { State = false, Msg = "积分抵扣方案不存在" };
                            }

                            //判断抵扣金额 
                            if (intducamt > p_change.num_amt * intducnum)
                            {
                                //返回错误 
                                return new APIResult() { State = false, Msg = "积分抵扣数据错误" };
                            }

                            //先取较优惠的金额抵扣
                            num_point = p_change.num_point * intducnum;

                        }
                    }
                    #endregion


                    //重新提交的时候无需检验不检验
                    if (!isRetry)
                    {
                        //若积分不足则无法继续支付
                        if (member.point < num_point)
                        {
                            // On a retry this points check is skipped, and intducpoint below is
                            // not set, so the value sent by the caller stays on the order.
                            return new APIResult { State = false, Msg = "会员使用积分抵扣，积分不足" };
                        }
                        order.intducpoint = num_point;

                        //判断会员余额问题
                        if (member.amount < otheramt && !string.IsNullOrEmpty(memberno))//判断会员卡够不够
                        {
                            // The balance check uses otheramt and is skipped when memberno is
                            // empty. A balance of 40 fails for a card part of 50, even if other
                            // payments bring the total to 80.
                            return new APIResult { State = false, Msg = "会员编号" + memberno + "的余额为：" + member.amount + ",余额不足支付失败！" };
                        }


                    }


                    //生成菜品券情况
                    var dishFavTicketChecks = new List<DishFavTicketCheck>();
                    // Every detail's dishfavticket is dereferenced, and each line carrying a
                    // coupon number becomes one check entry tied to this member and branch.
                    order.Details.ForEach(p =>
                    {
                        if (!string.IsNullOrEmpty(p.dishfavticket.ch_dishfavno))
                        {
                            dishFavTicketChecks.Add(new DishFavTicketCheck() { memberno = member.memberNo, ch_dishfavno = p.dishfavticket.ch_dishfavno, dishno = p.ch_dishno, vch_spec = p.vch_spec, al_dishfavid = p.dishfavticket.int_id, vch_branchno = branchNo });
                        }
                    });
                    if(!isRetry && dishFavTicketChecks.Count > 0)
                    {
                        // The coupon check is keyed by payno; an empty response or a State of
                        // false stops payment with the service's message appended.
                        var json_DishFavTicketCheck = NORVANIXHelper.DishFavTicketsCheck(Newtonsoft.Json.JsonConvert.SerializeObject(dishFavTicketChecks),order.payno);
                        if(string.IsNullOrEmpty(json_DishFavTicketCheck))
                        {
                            return new APIResult() { State = false, Msg = "检查菜品券是否可用失败" };
                        }
                        var r = JsonConvert.DeserializeObject<APIResult>(json_DishFavTicketCheck);
                        if (!r.State)
                        {
                            return new APIResult() { State = false, Msg = "检查菜品券是否可用失败" + r.Msg };
                        }
                    }

                    // CheckPay also runs on a retry. It comes before the dish-fav update, so a
                    // bill that cannot be settled leaves that update undone.
                    APIResult apiCheckResult = CheckPay(order.billno, tableno, afterpay);
                    //首先要检查这个账单是否能够配置埋单
                    if (apiCheckResult == null || !apiCheckResult.State)
                    {
                        return new APIResult() { State = false, Msg = "检验能否埋单失败" + (apiCheckResult == null ? string.Empty : apiCheckResult.Msg) };
                    }


                    //更新点菜流水
                    if ( !isRetry && order.orderDishDishFavs != null && order.orderDishDishFavs.Count>0)
                    {
                        
                        // Only new submissions that carry orderDishDishFavs update the order flow;
                        // a failure here returns before checkout.
                        APIResult apiOrderDishDishFav = OrderDishDishFav(order.orderDishDishFavs);
                        if (apiOrderDishDishFav == null || !apiOrderDishDishFav.State)
                        {
                            return new APIResult() { State = false, Msg = "菜品券更新点菜流水失败,请重试" + (apiOrderDishDishFav == null ? string.Empty : apiOrderDishDishFav.Msg) };
                        }
                    }



                    //赠送金额
                    decimal present_amt = order.Details.Sum(p => p.present_amt);
                    //会员金额
                    var hyje = order.Details.Where(p => (p.ch_dishno == "MEMDIS" || p.ch_dishno == "ZKJE" || p.ch_dishno == "DISCOUNTPRICE") && p.ch_type == "1").FirstOrDefault();
                    // len takes the amount of only the first member-discount line, meaning ch_type
                    // "1" with MEMDIS, ZKJE or DISCOUNTPRICE. The rounding-off lines below are
                    // summed instead.
                    decimal len = 0;
                    if (hyje != null)
                    {
                        len = hyje.num_amt;
                    }
                    //抹零金额
                    var mlje = order.Details.Where(p => p.ch_dishno == "MMCX" && p.ch_type == "1").Sum(p => p.num_amt);
                    // mamount is the order's own mlje value, passed alongside the mlje summed from
                    // MMCX detail lines.
                    var mamount = order.mlje;

                    // The operation time is formatted as year-month-day hour:minute.
                    var je = order.operdate.ToString("yyyy-MM-dd HH:mm");

                    var firstDish = order.Details.Where(p => p.ch_type != "1").FirstOrDefault();
                    // Memo names the first detail whose ch_type is not "1". A dish X with num_num
                    // 2 gives "X2份等", and an order with no such line gives an empty string.
                    string Memo = firstDish == null ? "" : firstDish.ch_dishname + firstDish.num_num + "份等";
                    string plus_id = "";
                    if (member != null)
                    {
                        // plus_id is passed only when plus_state is "1"; otherwise it stays empty.
                        plus_id = member.plus_state == "1"
                            ? member.plus_id
                            : "";
                    }

                    // CheckOutAll receives the combined total, the retry flag, the computed points
                    // and discounts, and the member twice. Its result is returned as is.
                    APIResult apiResult = CheckOutAll(sxid, afterpay, amount
                        , ticketno
                        , ticketamt
                        , order.payno
                        , order.personnum
                        , isRetry
                        , ""
                        , branchNo
                        , tableno
                        , billno
                        , member
                        , new decimal(0)
                        , present_amt
                        , len
                        , mlje
                        , mamount
                        , je
                        , Memo
                        , order.orderno
                        , "WM"
                        , ""
                        , "0"
                        , order.num_buyprice
                        , ""
                        , num_point
                        , intducamt
                        , plus_id
                        , operId
                        , miandanAmount
                        , voucherTicketNo
                        , voucherTicketAmount
                        , order.otherPayInfo
                        ,member
                        ,""
                        
                        );
                    return apiResult;
                }
                // Reached when the member lookup returns null or carries no Data.
                return new APIResult { State = false, Msg = "获取会员信息失败" };
            }
            catch (Exception ex)
            {
                return new APIResult { State = false, Msg = ex.Message };
            }
        }
        #endregion

        /// <summary>
        /// Stamps and validates the order much like MemberPay, but with no amount, no balance
        /// check, no retry handling and no checkout call. On success it returns the order number,
        /// bill number and the filled-in order.
        /// </summary>
        public APIResult CachePayOrder(string sxid, string phoneno, string afterpay,  string ticketno, decimal ticketamt, decimal num_buyprice, string sk, string intducid, decimal intducamt, int intductype, int intducnum,  string operId,ReturnPayOrder order)
        {
            try
            {
                // The whole incoming order is logged before any of its fields are changed.
                Logger.WriteMobileShopLog("CachePayOrder:" + JsonConvert.SerializeObject(order), null);

                //单位区域编码
                string branchNo = ClientConfig.Current.BranchNo;
                //桌台编号
                string tableno = order.tableno;

                // shopid is cleared, and branchno is taken from the local client configuration,
                // not from the request.
                order.shopid = "";
                order.branchno = ClientConfig.Current.BranchNo;
                order.tableno = tableno;
                order.operdate = DateTime.Now;
                order.openid = sxid;
                order.ticketno = ticketno;
                order.ticketamt = ticketamt;
                order.num_buyprice = num_buyprice;
                order.intducid = intducid;
                order.intducamt = intducamt;
                string billno = order.Details.First().ch_billno;
                order.billno = billno;
                if (string.IsNullOrEmpty(order.orderno))
                {
                    // With no order number, payno is used with its double quotes removed, so
                    // "\"P1\"" becomes P1.
                    order.orderno = order.payno.Replace("\"","");
                }

                // The memo is cut to 128 characters, the same limit as in MemberPay.
                if (order.memo != null && order.memo.Length > 128)
                {
                    order.memo = order.memo.Substring(0, 128);
                }



                // Here the bill check runs before the member lookup, so a bill that cannot be
                // settled fails without any member or coupon call.
                APIResult apiFinishOrder = CheckPay(order.billno, tableno, afterpay);
                //首先要检查这个账单是否能够配置埋单
                if (apiFinishOrder == null || !apiFinishOrder.State)
                {
                    return new APIResult() { State = false, Msg = "检验能否埋单失败" + (apiFinishOrder == null? string.Empty : apiFinishOrder.Msg) };
                }



                // The member is found by sxid and phone number. Data is parsed from its ToString
                // as a single MemberInfo, unlike the list used in MemberPay.
                APIResult result = GetMemberInfo(sxid, phoneno,"","");
                // If no member comes back, the method still reports success, skipping the points
                // and coupon checks.
                if (result != null && result.Data != null)
                {

                    MemberInfo member = JsonConvert.DeserializeObject<MemberInfo>(result.Data.ToString());

                    #region --------动态积分计算---------------
                    decimal num_point = 0;  //实际扣除积分

                    // The points-scheme lookup and the intducamt bound follow the same rules as in
                    // MemberPay.
                    if (Convert.ToDecimal(intducid) > 0 && intductype != 0)
                    {
                        string json_result = NORVANIXHelper.GetPointChange(member.memberNo);

                        if (!string.IsNullOrEmpty(json_result))
                        {
                            List<t_m_type_point_change> lm = JsonConvert.DeserializeObject<List<t_m_type_point_change>>(json_result);
                            //获取具体的比例结构
                            var p_change = lm.FirstOrDefault(p => p.num_point == Convert.ToDecimal(intducid));
                            if (p_change == null)
                            {
                                return new APIResult() { State = false, Msg = "积分抵扣方案不存在" };
                            }

                            //判断抵扣金额 
                            if (intducamt > p_change.num_amt * intducnum)
                            {
                                //返回错误 
                                return new APIResult() { State = false, Msg = "积分抵扣数据错误" };
                            }

                            //先取较优惠的金额抵扣
                            num_point = p_change.num_point * intducnum;
                        }
                    }
                    #endregion


                    //若积分不足则无法继续支付
                    if (member.point < num_point)
                    {
                        // There is no retry bypass here, so the points check always runs once a
                        // member is found.
                        return new APIResult { State = false, Msg = "会员使用积分抵扣，积分不足" };
                    }

                    order.intducpoint = num_point;


                    //生成菜品券情况
                    var dishFavTicketChecks = new List<DishFavTicketCheck>();
                    // Only detail lines carrying a coupon number are turned into check entries.
                    foreach (var p in order.Details.Where(p => !string.IsNullOrEmpty(p.dishfavticket.ch_dishfavno)))
                    {
                        dishFavTicketChecks.Add(new DishFavTicketCheck() { memberno = member.memberNo, ch_dishfavno = p.dishfavticket.ch_dishfavno, dishno = p.ch_dishno, vch_spec = p.vch_spec, al_dishfavid = p.dishfavticket.int_id, vch_branchno = branchNo });
                    }
                    // Coupons are checked on every call, keyed by payno.
                    if (dishFavTicketChecks.Count > 0)
                    {
                        var json_DishFavTicketCheck = NORVANIXHelper.DishFavTicketsCheck(Newtonsoft.Json.JsonConvert.SerializeObject(dishFavTicketChecks), order.payno);
                        if (string.IsNullOrEmpty(json_DishFavTicketCheck))
                        {
                            return new APIResult() { State = false, Msg = "检查菜品券是否可用失败" };
                        }
                        var r = JsonConvert.DeserializeObject<APIResult>(json_DishFavTicketCheck);
                        if (!r.State)
                        {
                            return new APIResult() { State = false, Msg = "检查菜品券是否可用失败" + r.Msg };
                        }
                    }
                }

                // PayOrder is the order after all changes above, including intducpoint and the
                // orderno fallback.
                return new APIResult { State = true,Data=new {OrderNo = order.orderno, BillNo = billno, PayOrder= order } };
            }
            catch (Exception ex)
            {
                // The exception is logged before its message is returned as a failed result.
                Logger.WriteMobileShopLog("CachePayOrder", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
        }

    }

}
