/*
 * Picks out the order dishes that various discount and special-price calculations may apply to,
 * and decides whether today is a member day for a plus-member type. Most filter methods chain LINQ
 * Where predicates over the same dish flags (TikTok, present, consult, favourable, special,
 * allowance, suit, member price), each keeping a slightly different combination. All but
 * GetDiscountProOrderDishes return lazy sequences whose predicates run again on every enumeration.
 * GetNewNormalOrderDishes and GetDiscountProOrderDishes also rescan the whole input to find child
 * dishes linked through ParentFlowid.
 */
using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.WCT3.ClientService.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Core;
using Newtonsoft.Json;

namespace EVMETOR.WCTServiceExtensions.Service
{
    public partial class OrderClientServiceForWCT : BaseService, IOrderClientService
    {
        /// <summary>
        /// Keeps dishes whose Dish allows discount and that carry no present, favourable,
        /// allowance, suit or member-price marking, and whose special flag is "N" or "Y" in any
        /// case.
        /// </summary>
        public IEnumerable<OrderDishModel> GetNormalOrderDishes(IEnumerable<OrderDishModel> orderDishes)
        {
            // The consult test drops any value that occurs inside "12", such as "1", "2" or "12";
            // a value like "3" passes.
            return   orderDishes.Where(orderDish => { return !orderDish.IsTikTokDish; })
                .Where(orderDish => { return orderDish.Dish.ChDiscount.IsTrue(); })
                .Where(orderDish => { return !orderDish.ChPresentflag.IsTrue(); })
                .Where(orderDish => { return "12".IndexOf(orderDish.ChConsult) < 0; })
                .Where(orderDish => { return !orderDish.ChFaviurable.IsTrue(); })
                .Where(orderDish => { return "N".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase) || "Y".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase); })
                .Where(orderDish => { return !orderDish.ChAllowanceflag.IsTrue(); })
                .Where(orderDish => { return !orderDish.IfMemberPrice; })
                .Where(orderDish => { return !orderDish.ChSuitflag.IsTrue();});
                
        }

        /// <summary>
        /// 排除含加价菜
        /// </summary>
        /// <param name="orderDishes"></param>
        /// <returns></returns>
        public IEnumerable<OrderDishModel> FilterPlusPrice(IEnumerable<OrderDishModel> orderDishes)
        {
            // Only TikTok dishes and plus-price dishes are removed; no discount or flag checks are
            // made here.
            return orderDishes.Where(orderDish => { return !orderDish.IsTikTokDish;})
                .Where(orderDish => { return !orderDish.isPlusPrice; });
        }

        /// <summary>
        /// Same as GetNormalOrderDishes except that neither Dish.ChDiscount nor the allowance flag
        /// is checked.
        /// </summary>
        public IEnumerable<OrderDishModel> GetNormalOrderDishesForPriceYH(IEnumerable<OrderDishModel> orderDishes)
        {
            return orderDishes.Where(orderDish => { return !orderDish.IsTikTokDish; })
                .Where(orderDish => { return !orderDish.ChPresentflag.IsTrue(); })
                .Where(orderDish => { return "12".IndexOf(orderDish.ChConsult) < 0; })
                .Where(orderDish => { return !orderDish.ChFaviurable.IsTrue(); })
                .Where(orderDish => { return "N".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase) || "Y".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase); })
                .Where(orderDish => { return !orderDish.ChSuitflag.IsTrue(); })
                .Where(orderDish => { return !orderDish.IfMemberPrice; });
        }

        public IEnumerable<OrderDishModel> GetNewNormalOrderDishes(IEnumerable<OrderDishModel> orderDishes)
        {
            // Stricter than GetNormalOrderDishes: the special flag must be "N", a suit dish is
            // kept only when its Dish has DiscountStatus set, and a dish is dropped if any
            // non-suit dish in the input names its IntId as ParentFlowid. That last check counts
            // over the full input for every dish, so cost grows with the square of the order size.
            return orderDishes.Where(orderDish => { return !orderDish.IsTikTokDish; })
                .Where(orderDish => { return orderDish.Dish.ChDiscount.IsTrue(); })
                .Where(orderDish => { return !orderDish.ChPresentflag.IsTrue(); })
                .Where(orderDish => { return "12".IndexOf(orderDish.ChConsult) < 0; })
                .Where(orderDish => { return !orderDish.ChFaviurable.IsTrue(); })
                .Where(orderDish => { return "N".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase); })
                .Where(orderDish => { return !orderDish.ChAllowanceflag.IsTrue(); })
                .Where(orderDish => { return !orderDish.ChSuitflag.IsTrue() || orderDish.Dish.DiscountStatus; })
                .Where(orderDish => { return orderDishes.Count(d => { return !d.ChSuitflag.IsTrue() && d.ParentFlowid == orderDish.IntId; }) == 0; })
                .Where(orderDish => { return !orderDish.IfMemberPrice; });

        }

        /// <summary>
        /// 获取折扣方案特价
        /// </summary>
        /// <param name="orderDishes"></param>
        /// <returns></returns>
        public IEnumerable<OrderDishModel> GetDiscountProOrderDishes(IEnumerable<OrderDishModel> orderDishes)
        {
            // Built eagerly, unlike the other filters, so the result and its log lines are fixed
            // at call time.
            List<OrderDishModel> orderDishmodel = new List<OrderDishModel>();

            foreach (OrderDishModel item in orderDishes)
            {
                // Dish numbers DIS0000, DIS0001 and DIS0002 are skipped outright, before any flag
                // is looked at.
                if (!item.ChDishno.Equals("DIS0000") && !item.ChDishno.Equals("DIS0001") && !item.ChDishno.Equals("DIS0002") && !item.IsTikTokDish)
                {
                    // Wrapping the single item lets it reuse the Where chain; FirstOrDefault then
                    // yields the item or null.
                    List<OrderDishModel> resultmodel = new List<OrderDishModel> { item };
                    // A dish passes only with ParentFlowid absent or at most 1, with no Dish or a
                    // Dish whose ChCurflag is not true, and with no non-suit dish in the whole
                    // input pointing at its IntId.
                    OrderDishModel model = resultmodel.Where(orderDish => { return !orderDish.ChPresentflag.IsTrue(); })
                    .Where(orderDish => { return "12".IndexOf(orderDish.ChConsult) < 0; })
                    .Where(orderDish => { return !orderDish.ChFaviurable.IsTrue(); })
                    .Where(orderDish => { return "N".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase); })
                    .Where(orderDish => { return !orderDish.ChAllowanceflag.IsTrue(); })
                    .Where(orderDish => { return !orderDish.ParentFlowid.HasValue || orderDish.ParentFlowid <= 1; })
                    .Where(orderDish => { return orderDish.Dish == null || !orderDish.Dish.ChCurflag.IsTrue(); })
                    .Where(orderDish => { return orderDishes.Count(d => { return !d.ChSuitflag.IsTrue() && d.ParentFlowid == orderDish.IntId; }) == 0; }).FirstOrDefault();

                    if (model != null)
                    {
                        orderDishmodel.Add(model);
                        // Each accepted dish is serialised in full to the WCT3 log.
                        Logger.WriteWCT3Log("折扣方案算特价:" + JsonConvert.SerializeObject(model));
                    }
                }

            }

            return orderDishmodel;


        }
        /// <summary>
        /// 判断是否会员日
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public bool verifyMemberDay(PlusMemberTypeModel m)
        {
            // A member day needs OpenMD exactly "Y"; any other MemberDayType also gives false.
            if (m.OpenMD != "Y") return false;
            if (m.MemberDayType == "W")
            {
                // WeekMD is read as one character per weekday, Monday first, where "1" marks a
                // member day; it must hold at least seven characters or Substring throws on
                // Sunday.
                string str = m.WeekMD;
                //强转换把今天的星期几换成数字
                int day = Convert.ToInt32(DateTime.Now.DayOfWeek.ToString("d"));
                // DayOfWeek numbers Sunday 0 through Saturday 6, so Sunday maps to index 6 and the
                // rest shift down by one: Wednesday 3 becomes index 2.
                if (day == 0)
                {
                    //周日
                    day = 6;
                }
                else
                {
                    day = day - 1;
                }
                //后去今天的几当成下标获取对应Char判断是不是等于1  如果等于1则代表会员日  否则非会员日
                if (str.Substring(day, 1) == "1")
                {
                    return true;
                }
                else return false;
            }
            else if (m.MemberDayType == "M")
            {
                // Uses local DateTime.Now, so the result follows the machine's clock and time
                // zone.
                string str = m.MonthMD;
                //获取当前日期几号
                int today = Convert.ToInt16(DateTime.Now.ToString("dd"));
                // Today's day number, for example 5 on the 5th, must equal one whole number in
                // MonthMD, split on its non-digit characters.
                if (str.Split(str.Where(c => !char.IsDigit(c)).Distinct().ToArray()).Any(s => s.Length > 0 && s.TrimStart('0') == today.ToString()))
                {
                    // For example MonthMD "05,15" splits into "05" and "15", which trim to "5" and
                    // "15", so this is reached on the 5th and the 15th.
                    return true;
                }
                else return false;
            }
            else return false;
        }
    }

    
}
