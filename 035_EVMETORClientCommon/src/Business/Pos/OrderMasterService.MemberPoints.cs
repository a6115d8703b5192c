/*
 * Computes loyalty points for a POS checkout and counts consumption credits on an order's dishes.
 * CalcuateMemberPoint chooses a base amount from memberCalc.AreaFlag: "1" uses dish amounts, "2"
 * uses payments whose pay mode earns points, "3" and "5" use per-series settings, and "4" uses a
 * fixed value. It then passes that amount to AdvancePointCompute, which multiplies it by the
 * largest date or time multiplier that applies, and truncates the result toward zero when the
 * member type asks for whole points. CountConsumeTicks matches dish-count settings for the member
 * type against the order's dishes, writes each matched dish's count and flag back onto the order,
 * and returns their sum. Both methods rely on the class's _memberCalcService, and the payment
 * scheme also relies on _allPayMode.
 */
using EVMETOR.Core;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Vip;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace EVMETOR.Client.Common.Business.Pos
{
    public partial class OrderMasterService : IOrderMasterService
    {
        public decimal CalcuateMemberPoint(OrderMasterModel order, CheckoutMasterModel checkout, VipMemberCalcModel memberCalc)
        {
            // Each scheme writes or adds to this value. An AreaFlag matching no branch leaves it
            // at zero, and zero stays zero through the multiplier and the rounding.
            decimal point = 0.00M;
            if (checkout.VipMember == null)
                return 0.00M;
            if (memberCalc == null)
                return 0.00M;

            // Returning here skips both the multiplier and the rounding, so scheme "0" always
            // yields zero.
            if (memberCalc.AreaFlag.Equals("0"))//字典方案
            {
                return point;
            }
            //消费金额方案
            if (memberCalc.AreaFlag.Equals("1"))//消费金额方案
            {
                // Amount is the divisor below, so a missing or zero Amount returns zero instead of
                // dividing by zero.
                if (!memberCalc.INT_CALC.HasValue || !memberCalc.Amount.HasValue || memberCalc.Amount.Value==0.00M)
                    return 0.00M;

                List<OrderDishModel> orderDishes = new List<OrderDishModel>();
                // Collects the dishes from every table into one flat list and drops gift dishes,
                // so gifts never earn points under this scheme.
                order.Tables.ToList().ForEach(x =>
                {
                    //剔除赠送菜
                    orderDishes.AddRange(x.OrderDishes.ToList().FindAll(d => !d.ChPresentflag.IsTrue()));
                });

                //如果设置了特殊菜式不计算，则剔除特殊部分和折让部分的菜式
                if (memberCalc.SpecCalc.IsTrue())
                {
                    // Scheme "1" drops allowance dishes as well as special ones, while schemes "3"
                    // and "5" drop only special dishes.
                    orderDishes = orderDishes.FindAll(d => !d.ChSpecialflag.IsTrue() && !d.ChAllowanceflag.IsTrue());
                }

                // IntDiscount acts as a percentage. For example, NumNum 3, NumBack 1, NumPrice 20,
                // NumPriceAdd 5 and IntDiscount 90 give ((3-1)*20+5)*90*0.01 = 40.5.
                decimal dishSum = orderDishes.Sum<OrderDishModel>(o => ((o.NumNum - o.NumBack) * o.NumPrice + o.NumPriceAdd) * o.IntDiscount * 0.01M);

                // Points are earned per Amount spent. A sum of 40.5 with Amount 10 and INT_CALC 1
                // gives 4.05, which stays fractional until the rounding step at the end.
                point = dishSum / memberCalc.Amount.Value * memberCalc.INT_CALC.Value;
            }

            if (memberCalc.AreaFlag.Equals("2"))
            {
                if (!memberCalc.INT_CALC.HasValue || !memberCalc.Amount.HasValue || memberCalc.Amount.Value==0.00M)
                    return 0.00M;

                // Holds new detail objects that carry only PayMode and RealAmount, so the
                // remapping below leaves the checkout's own details unchanged.
                List<CheckoutDetailModel> realyPays = new List<CheckoutDetailModel>();
                foreach (CheckoutDetailModel detail in checkout.Details)
                {
                    CheckoutDetailModel tempPlay = new CheckoutDetailModel();
                    //如用积分付款，则获得外卡的积分计算情况
                    if (detail.PayModeNo.Equals("02") && detail.Memo.Contains("积分付款"))
                    {
                        // Card payments marked with the points memo are credited to pay mode "Z3",
                        // so that mode's Pointflag decides whether they earn points.
                        PayModeModel pay = _allPayMode.FirstOrDefault(p => p.Paymodeno.Equals("Z3"));
                        tempPlay.PayMode = pay;
                        tempPlay.RealAmount = detail.RealAmount;
                        realyPays.Add(tempPlay);
                    }
                    else
                    {
                        tempPlay.RealAmount = detail.RealAmount;
                        tempPlay.PayMode = detail.PayMode;
                        realyPays.Add(tempPlay);
                    }
                }
                // Only payments whose pay mode has Pointflag set count toward points.
                List<CheckoutDetailModel> pointPaies = realyPays.FindAll(d => d.PayMode.Pointflag.IsTrue());
                if (pointPaies != null && pointPaies.Count > 0)
                {
                    decimal realyPay3 = pointPaies.Sum<CheckoutDetailModel>(d => d.RealAmount);

                    // For example, 150 paid through flagged modes with Amount 50 and INT_CALC 2
                    // gives 150/50*2 = 6.
                    point = realyPay3 / memberCalc.Amount.Value * memberCalc.INT_CALC.Value;
                }
            }

            //范围指定菜式方案
            if (memberCalc.AreaFlag.Equals("3") || memberCalc.AreaFlag.Equals("5"))
            {
                // Schemes "3" and "5" build the dish list the same way and differ only in which
                // settings they use and which dish field they match.
                List<OrderDishModel> orderDishes = new List<OrderDishModel>();
                order.Tables.ToList().ForEach(x =>
                {
                    //剔除赠送菜
                    orderDishes.AddRange(x.OrderDishes.ToList().FindAll(d => !d.ChPresentflag.IsTrue()));
                });

                //如果设置了特殊菜式不计算，则剔除
                if (memberCalc.SpecCalc.IsTrue())
                {
                    orderDishes = orderDishes.FindAll(d => !d.ChSpecialflag.IsTrue());
                }
                IList<DishSeriesPointCalcModel> lst = new List<DishSeriesPointCalcModel>();
                // When isPlusProject is set, the settings come from the scheme's PMID. Otherwise
                // they come from the member's type number.
                if (memberCalc.isPlusProject)
                {   //按按金额计算
                    lst = _memberCalcService.GetDishSeriesPointCalcByMemberTypePlus(memberCalc.PMID);
                }
                else
                {
                      lst = _memberCalcService.GetDishSeriesPointCalcByMemberType(checkout.VipMember.MType.Typeno.Trim());
                }
                //传入金额大于0的设置
                lst = lst.Where(c => c.Amount > 0).ToList();
                //大类设置
                if (memberCalc.AreaFlag.Equals("3"))
                {
                    // Scheme "3" keeps only top-level settings (no ParentSeriesNo) and matches
                    // them on the dish's ChSeriesno. The earlier Amount > 0 filter keeps
                    // item.Amount from being a zero divisor.
                    lst = lst.Where(c => string.IsNullOrEmpty(c.ParentSeriesNo)).ToList();
                    foreach (DishSeriesPointCalcModel item in lst)
                    {
                        decimal dishSum = orderDishes.Where(d => d.Dish.ChSeriesno.Trim().Equals(item.SeriesNo.Trim()))
                            .Sum<OrderDishModel>(o => ((o.NumNum - o.NumBack) * o.NumPrice + o.NumPriceAdd) * o.IntDiscount * 0.01M);

                        // Points add up across settings. For example, series A dishes worth 100
                        // with Amount 20 and Point 1 give 5, and series B dishes worth 60 with
                        // Amount 30 and Point 2 give 4, for a total of 9.
                        point = point + dishSum / item.Amount * item.Point;
                    }
                }
                else
                {
                    // Scheme "5" keeps only child settings and matches them on the dish's ChTypeno
                    // instead.
                    lst = lst.Where(c => !string.IsNullOrEmpty(c.ParentSeriesNo)).ToList();
                    foreach (DishSeriesPointCalcModel item in lst)
                    {
                        decimal dishSum = orderDishes.Where(d => d.Dish.ChTypeno.Trim().Equals(item.SeriesNo.Trim()))
                            .Sum<OrderDishModel>(o => ((o.NumNum - o.NumBack) * o.NumPrice + o.NumPriceAdd) * o.IntDiscount * 0.01M);

                        point = point + dishSum / item.Amount * item.Point;
                    }
                }
            }
            //日期方案
            if (memberCalc.AreaFlag.Equals("4"))
            {
                if (!memberCalc.INT_CALC_TIME.HasValue)
                    return 0.00M;
                // Scheme "4" awards a fixed INT_CALC_TIME per checkout, whatever was spent.
                point = (decimal)memberCalc.INT_CALC_TIME.Value;
            }

            // Every scheme that reaches this line goes through the multiplier. Scheme "0" and the
            // early returns do not.
            point = AdvancePointCompute(point, memberCalc, checkout.VipMember);
            //判断会员积分是否是整数
            if (checkout.VipMember.MType.CalcType.IsTrue())
            {
                // Floor for positive values and ceiling for negative ones both truncate toward
                // zero: 4.05 becomes 4 and -2.7 becomes -2.
                if (point > 0)
                {
                    point = Math.Floor(point);
                }
                else
                {
                    point = Math.Ceiling(point);
                }
            }
            return point;
        }

        #region 积分方案

        /// <summary>
        /// 积分方案
        /// </summary>
        /// <param name="score">计算的分数</param>
        /// <returns></returns>
        public decimal AdvancePointCompute(decimal score, VipMemberCalcModel memberCalc, VipMemberModel member)
        {
            // mul only ever rises, so the final factor is the largest matching multiplier and not
            // a product: a birthday rule of 3 and a weekly rule of 2 together give 3. A configured
            // value below 1 never lowers the score.
            int mul = 1;
            bool isEffective = false;
            //生日当天
            if (memberCalc.CalcBth.IsTrue() && memberCalc.CalcBthdayMul.HasValue &&
                member.Birthday.HasValue && member.Birthday.Value.Month == DateTime.Now.Month &&
                member.Birthday.Value.Day == DateTime.Now.Day)
            {
                // Setting this flag turns off the birthday-month rule, so on the birthday itself
                // the day multiplier is used even if the month multiplier is larger.
                isEffective = true;
                if (mul < memberCalc.CalcBthdayMul.Value)
                {
                    mul = memberCalc.CalcBthdayMul.Value;
                }
            }
            //生日当月
            if (memberCalc.CalcBthMoth.IsTrue() && memberCalc.CalcBthmonMul.HasValue && member.Birthday.HasValue
                && member.Birthday.Value.Month == DateTime.Now.Month && !isEffective)
            {
                if (mul < memberCalc.CalcBthmonMul.Value)
                {
                    mul = memberCalc.CalcBthmonMul.Value;
                }
            }
            //每月
            if (memberCalc.CalcDayflag != null && memberCalc.CalcDayflag.Trim().IsTrue() && memberCalc.CalcDayMul.HasValue &&
                DateTime.Now.Day == memberCalc.CalcDay.Value)
            {
                // Reached when today's day of the month equals CalcDay. For example, CalcDay 15
                // matches on the 15th of every month.
                if (mul < memberCalc.CalcDayMul.Value)
                {
                    mul = memberCalc.CalcDayMul.Value;
                }
            }
            //每周
            if (memberCalc.CalcWeekflag.IsTrue() && memberCalc.CalcWeekMul.HasValue &&
                Convert.ToInt32(DateTime.Now.DayOfWeek) == (memberCalc.CalcWeek.Value - 1))
            {
                // DayOfWeek counts Sunday as 0, so CalcWeek is 1-based from Sunday: CalcWeek 1
                // matches Sunday and 2 matches Monday.
                if (mul < memberCalc.CalcWeekMul.Value)
                {
                    mul = memberCalc.CalcWeekMul.Value;
                }
            }
            //日期区间
            if (memberCalc.Dayflag.IsTrue() && memberCalc.DayBegin.HasValue && memberCalc.DayEnd.HasValue &&
                memberCalc.DateSectionMul.HasValue && DateTime.Now.IsBetweenDate(memberCalc.DayBegin.Value, memberCalc.DayEnd.Value))
            {
                // The date-range and time-range rules depend on the IsBetweenDate and
                // IsBetweenTime extensions for their boundary handling.
                if (mul < memberCalc.DateSectionMul.Value)
                {
                    mul = memberCalc.DateSectionMul.Value;
                }
            }
            //时间区间
            if (memberCalc.Timeflag.IsTrue() && memberCalc.TimeBegin.HasValue && memberCalc.TimeEnd.HasValue &&
                memberCalc.TimeSectionMul.HasValue && DateTime.Now.IsBetweenTime(memberCalc.TimeBegin.Value, memberCalc.TimeEnd.Value))
            {
                if (mul < memberCalc.TimeSectionMul.Value)
                {
                    mul = memberCalc.TimeSectionMul.Value;
                }
            }

            // For example, 4.05 with a multiplier of 2 returns 8.1. The caller does any
            // whole-number rounding.
            score *= mul;
            return score;
        }

        #endregion
        /// <summary>
        /// 计算消费赠菜
        /// </summary>
        /// <param name="order"></param>
        /// <param name="memberCalc"></param>
        /// <param name="member"></param>
        public decimal CountConsumeTicks(OrderMasterModel order, VipMemberCalcModel memberCalc, VipMemberModel member)
        {
            decimal count = 0;

            // The settings are fetched before the connection check below.
            IList<VipMemberDishCountModel> settings = _memberCalcService.GetDishesCountSettingByMemberType(member.MType.Typeno.Trim());

            if (!ServiceProxy.IsConnected)
            {
                // When the proxy is not connected, this starts a reconnect and returns zero
                // without changing any dish, so this call counts nothing.
                ServiceProxy.Connect();
                return 0.00M;
            }
            List<OrderDishModel> listDetail = new List<OrderDishModel>();
            order.Tables.ToList().ForEach(x =>
            {
                // Unlike the points schemes, this list keeps gift dishes. Whether a gift counts is
                // decided inside the filter below.
                listDetail.AddRange(x.OrderDishes.ToList());
            });

            foreach (VipMemberDishCountModel setting in settings)
            {
                // Settings with IsCounting cleared are skipped entirely.
                if (!setting.IsCounting)
                    continue;
                // The cheap existence check avoids running the full filter when no dish matches. A
                // null spec on either side is treated as an empty string, so null and "" match
                // each other.
                if (listDetail.Any(d => d.ChDishno.Trim().Equals(setting.DishNo.Trim()) &&
                    (d.VchSpec == null ? "" : d.VchSpec).Equals(setting.Spec == null ? "" : setting.Spec)))
                {
                    List<OrderDishModel> orderDishes = listDetail.Where(d => {
                        // isMatch is returned only at the end. Each rule between here and there
                        // can exclude a dish that matched on number and spec, depending on the
                        // member type's Count flags.
                        bool isMatch = d.ChDishno.Trim().Equals(setting.DishNo.Trim()) &&
                            (d.VchSpec == null ? "" : d.VchSpec).Equals(setting.Spec == null ? "" : setting.Spec);
                        if (d.ChSpecialflag.IsTrue())
                        {
                            if (!member.MType.CountSpecial.IsTrue())
                                return false;
                        }
                        if (d.ChFaviurable.IsTrue())
                        {
                            if (!member.MType.CountFaviurable.IsTrue())
                                return false;
                        }
                        if (d.ChSpecialflag == "H")//特殊做法中存在加价的数据
                        {
                            if (!member.MType.CountDouble.IsTrue())                           
                                return false;                            
                        }
                        if (d.ChAllowanceflag.IsTrue() && !d.ChDishflag.IsTrue())//折让,特殊做法中存在折让金额
                        {
                            if (!member.MType.CountAllowance.IsTrue())
                                return false;
                        }
                        if (d.ChSpecialflag == "P")//特殊做法中存在折扣
                        {
                            if (!member.MType.CountPriceoff.IsTrue())
                                return false;
                        }
                        // Dishes already flagged "C" and dishes with ChSuitflag "Y" are excluded
                        // whatever the member type allows.
                        if (d.ChMcountflag == "C")
                        {
                            return false;
                        }
                        else if (d.ChSuitflag == "Y")
                        {
                            return false;
                        }
                        else if (d.ChDishflag.IsTrue() && d.ChAllowanceflag.IsTrue() && !member.MType.CountPointchange.IsTrue())
                        {
                            return false;
                        }
                        if(d.ChPresentflag.IsTrue())//不允许送菜积分
                        {
                            // A gift dish is excluded only when both ChMcountflag and ChDishflag
                            // are "N" and the member type lacks CountPresent. Other gift dishes
                            // pass this check.
                            if (d.ChMcountflag == "N" && d.ChDishflag == "N")
                            {
                                if (!member.MType.CountPresent.IsTrue())
                                    return false;
                            }
                        }
                        return isMatch;
                    }).ToList();
                    orderDishes.ForEach(x =>
                        {
                            // Writes onto the order's own dish models. For example, 3 ordered, 1
                            // returned and CountNum 2 give 4. The flag "Y" is not among the
                            // excluded flags, so a second run recomputes the same values instead
                            // of skipping these dishes.
                            x.NumMcount = (x.NumNum - x.NumBack) * setting.CountNum;
                            x.ChMcountflag = "Y";
                            count += x.NumMcount;
                        });
                }
            } 
            // The total of the counts written for every matched dish, or zero when none matched.
            return count;
        }
    }
}
