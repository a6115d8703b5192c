/*
 * Extension methods over sequences of OrderDishModel lines that compute bill totals and select the
 * lines eligible for offers. The totals cover pre-discount cost, discounted cost, gift-dish
 * amounts, member-price and Dzq variants, and summed line discounts. Each calculator returns 0 for
 * a null sequence, and any exception during the sum is logged through Logger.Error and turns the
 * whole result into 0 instead of propagating. Lines whose ChSuitflag passes IsTrue are set-menu
 * children: they take their quantity from the parent line marked "P" whose ChDishno equals their
 * ChSuitno, searched in the same sequence. The two selectors return lazy LINQ queries that run
 * only when enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData;
using EVMETOR.Food.Branch.Core;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos
{
    /// <summary>
    /// Each of the seven amount calculators builds a line's base from (NumNum - NumBack) * NumPrice
    /// and NumPriceAdd. They differ in which lines count, where IntDiscount is applied and whether
    /// NumAllowance is added.
    /// </summary>
    public static class OrderDishExtensions
    {
        /// <summary>
        /// 统计折前消费金额（含浮动价）
        /// </summary>
        /// <param name="orderDishes">订单菜品（主套餐），或者订单菜品（单菜指定成分） </param>
        /// <returns></returns>
        public static decimal CalcuateCostAmount(this IEnumerable<OrderDishModel> orderDishes)
        {
            try
            {
                if (orderDishes == null)
                    return 0;
                // A normal line adds its own net quantity times price, plus NumPriceAdd and
                // NumAllowance, all undiscounted. A child line uses its parent's quantity instead
                // of its own. Example: the parent has NumNum 2 and NumBack 0, and the child has
                // NumPrice 5, NumPriceAdd 1 and NumAllowance 0, so the child adds 2 * 5 + 1 = 11.
                return orderDishes.Sum(o =>
                {
                    if (o.ChSuitflag.IsTrue())
                    {
                        //套菜菜品
                        OrderDishModel pre = null;
                        // The scan runs from the end, so when several "P" lines share the dish
                        // number, the last one in the sequence is used as the parent.
                        for (var i = orderDishes.Count() - 1; i >= 0; i--)
                        {
                            // A null or blank ChSuitno is compared as the empty string. The
                            // candidate's ChDishno is trimmed before comparing, and only a
                            // ChSuitflag of exactly "P" marks a parent.
                            if (orderDishes.ToList()[i].ChDishno.Trim() == (string.IsNullOrWhiteSpace(o.ChSuitno) ? "" : o.ChSuitno.Trim()) && orderDishes.ToList()[i].ChSuitflag.Equals("P"))
                            {
                                pre = orderDishes.ToList()[i];
                                break;
                            }
                        }
                        // A child with no matching parent adds nothing to the total.
                        if (pre == null)
                            return 0.00M;
                        return (pre.NumNum - pre.NumBack) * o.NumPrice + o.NumPriceAdd + o.NumAllowance;
                    }
                    else
                    {
                        return (o.NumNum - o.NumBack) * o.NumPrice + o.NumPriceAdd + o.NumAllowance;
                    }
                }
                 );
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                return 0;
            }

        }
        /// <summary>
        ///统计打折折前消费金额（含浮动价）
        /// </summary>
        /// <param name="orderDishes"></param>
        /// <returns></returns>
        public static decimal CalcuateCostAmountDzq(this IEnumerable<OrderDishModel> orderDishes)
        {
            try
            {
                if (orderDishes == null)
                    return 0;
                return orderDishes.Sum(o =>
                {
                    // Only lines whose dish type has a non-null DzqFlag other than "N" count.
                    // There is no set-menu lookup here, so a child line is valued with its own
                    // NumNum and NumBack.
                    if (o.Dish != null && o.Dish.TypeModel != null && o.Dish.TypeModel.DzqFlag != null && o.Dish.TypeModel.DzqFlag != "N")
                    {
                        return (o.NumNum - o.NumBack) * o.NumPrice + o.NumPriceAdd + o.NumAllowance;
                    }
                    return 0;
                });
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                return 0;
            }
        }
        /// <summary>
        /// 统计折前会员消费金额（含浮动价)
        /// </summary>
        /// <param name="orderDishes"></param>
        /// <returns></returns>
        public static decimal CalcuateCostAmountMP(this IEnumerable<OrderDishModel> orderDishes)
        {
            try
            {
                if (orderDishes == null)
                    return 0;

                // Gift lines are dropped before summing, but the parent search below still scans
                // the full orderDishes, so a child can take its quantity from a gift parent.
                return orderDishes.Where(d => !d.ChPresentflag.IsTrue()).Sum(o =>
                {
                    // A line counts only when its dish type has a non-null MPFlag other than "N";
                    // every other line adds 0.
                    if (o.Dish != null && o.Dish.TypeModel != null && (o.Dish.TypeModel.MPFlag != null && o.Dish.TypeModel.MPFlag != "N"))
                    {
                        decimal ret = 0.00M;
                        // Math.Round on decimal defaults to round-half-to-even. Example: a net
                        // amount of 10.004 rounds to 10.00, and times IntDiscount 85 and 0.01
                        // gives 8.50. NumAllowance is not included in this variant.
                        if (o.ChSuitflag.IsTrue())
                        {
                            //套菜菜品
                            OrderDishModel pre = null;
                            for (var i = orderDishes.Count() - 1; i >= 0; i--)
                            {
                                // As in CalcuateCostAmount, a null or blank ChSuitno is matched
                                // against the empty string, and a child without a parent counts as 0.
                                if (orderDishes.ToList()[i].ChDishno.Trim() == (string.IsNullOrWhiteSpace(o.ChSuitno) ? "" : o.ChSuitno.Trim()) && orderDishes.ToList()[i].ChSuitflag.Equals("P"))
                                {
                                    pre = orderDishes.ToList()[i];
                                    break;
                                }
                            }
                            if (pre == null)
                                return 0.00M;

                            //与收银机计算方式一致，先计算折前四舍五入再打折*结帐折扣再四舍五入
                            ret = Math.Round(Math.Round((pre.NumNum - pre.NumBack) * o.NumPrice + o.NumPriceAdd, 2) * o.IntDiscount * 0.01M, 2);
                        }
                        else
                        {
                            //与收银机计算方式一致，先计算折前四舍五入再打折*结帐折扣再四舍五入
                            ret = Math.Round(Math.Round((o.NumNum - o.NumBack) * o.NumPrice + o.NumPriceAdd, 2) * o.IntDiscount * 0.01M, 2);
                        }
                        return ret;
                    }
                    return 0.00M;
                });
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                return 0;
            }
        }
        /// <summary>
        /// 计算折后消费金额
        /// </summary>
        /// <param name="orderDishes">订单菜品（主套餐）</param>
        /// <returns></returns>
        public static decimal CalcuateCostAmountWithoutDiscount(this IEnumerable<OrderDishModel> orderDishes)
        {
            try
            {
                if (orderDishes == null)
                    return 0;
                // IntDiscount, a percentage, applies to the price and NumPriceAdd, and
                // NumAllowance is added afterwards undiscounted. Example: net quantity 2, price
                // 10, NumPriceAdd 2, IntDiscount 90 and NumAllowance 1 give (2 * 10 + 2) * 0.9 + 1
                // = 20.8. No rounding is applied.
                return orderDishes.Sum(o =>
                {
                    if (o.ChSuitflag.IsTrue())
                    {
                        //套菜菜品
                        OrderDishModel pre = null;
                        for (var i = orderDishes.Count() - 1; i >= 0; i--)
                        {
                            // ChSuitno is trimmed directly, so a child line must carry a non-null
                            // ChSuitno; otherwise the exception handler returns 0 for the whole
                            // sequence. The gift calculators below use the same lookup.
                            if (orderDishes.ToList()[i].ChDishno.Trim().Equals(o.ChSuitno.Trim()) && orderDishes.ToList()[i].ChSuitflag.Equals("P"))
                            {
                                pre = orderDishes.ToList()[i];
                                break;
                            }
                        }
                        if (pre == null)
                            return 0.00M;
                        return ((pre.NumNum - pre.NumBack) * o.NumPrice + o.NumPriceAdd) * o.IntDiscount * 0.01M + o.NumAllowance;
                    }
                    else
                    {
                        return ((o.NumNum - o.NumBack) * o.NumPrice + o.NumPriceAdd) * o.IntDiscount * 0.01M + o.NumAllowance;
                    }
                }
                 );
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                return 0;
            }

        }
        /// <summary>
        /// 统计赠送菜折前金额
        /// </summary>
        /// <param name="orderDishes"></param>
        /// <returns></returns>
        public static decimal CalcuatePresentAmount(this IEnumerable<OrderDishModel> orderDishes)
        {
            try
            {
                if (orderDishes == null)
                    return 0;

                // Only gift lines are summed. The discount multiplies only quantity times price,
                // NumPriceAdd is added undiscounted and NumAllowance is left out. Example: net
                // quantity 1, price 20, IntDiscount 50 and NumPriceAdd 3 give 20 * 0.5 + 3 = 13.
                return orderDishes.Where(d => d.ChPresentflag.IsTrue()).Sum(o =>
                {
                    if (o.ChSuitflag.IsTrue())
                    {
                        //套菜菜品
                        OrderDishModel pre = null;
                        for (var i = orderDishes.Count() - 1; i >= 0; i--)
                        {
                            if (orderDishes.ToList()[i].ChDishno.Trim().Equals(o.ChSuitno.Trim()) && orderDishes.ToList()[i].ChSuitflag.Equals("P"))
                            {
                                pre = orderDishes.ToList()[i];
                                break;
                            }
                        }
                        // A child with no matching parent line contributes nothing.
                        if (pre == null)
                            return 0.00M;
                        return (pre.NumNum - pre.NumBack) * o.NumPrice * o.IntDiscount * 0.01M + o.NumPriceAdd;
                    }
                    else
                    {
                        return (o.NumNum - o.NumBack) * o.NumPrice * o.IntDiscount * 0.01M + o.NumPriceAdd;
                    }
                }
                 );
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                return 0;
            }
        }
        /// <summary>
        /// 统计赠送菜打折后金额
        /// </summary>
        /// <param name="orderDishes"></param>
        /// <returns></returns>
        public static decimal CalcuatePresentAmountDzq(this IEnumerable<OrderDishModel> orderDishes)
        {
            try
            {
                if (orderDishes == null)
                    return 0;

                return orderDishes.Where(d => d.ChPresentflag.IsTrue()).Sum(o =>
                {
                    var m = o.Dish;//主菜菜品
                    // A line with no Dish or TypeModel counts as 0. A null DzqFlag
                    // also passes this test, unlike CalcuateCostAmountDzq.
                    if (m != null && m.TypeModel != null && m.TypeModel.DzqFlag != "N")// 打折
                    {
                        // Set-menu children use the same backward parent lookup and the same
                        // formula as CalcuatePresentAmount.
                        if (o.ChSuitflag.IsTrue())
                        {
                            //套菜菜品
                            OrderDishModel pre = null;
                            for (var i = orderDishes.Count() - 1; i >= 0; i--)
                            {
                                if (orderDishes.ToList()[i].ChDishno.Trim().Equals(o.ChSuitno.Trim()) && orderDishes.ToList()[i].ChSuitflag.Equals("P"))
                                {
                                    pre = orderDishes.ToList()[i];
                                    break;
                                }
                            }
                            return (pre.NumNum - pre.NumBack) * o.NumPrice * o.IntDiscount * 0.01M + o.NumPriceAdd;
                        }
                        else
                        {
                            return (o.NumNum - o.NumBack) * o.NumPrice * o.IntDiscount * 0.01M + o.NumPriceAdd;
                        }
                    }
                    else
                    {
                        return 0;
                    }
                }
                 );
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                return 0;
            }
        }
        /// <summary>
        /// 统计赠送菜折打折金额
        /// </summary>
        /// <returns></returns>
        public static decimal CalcuatePresentAmountMP(this IEnumerable<OrderDishModel> orderDishes)
        {
            try
            {
                if (orderDishes == null)
                    return 0;

                // Same selection and formulas as CalcuatePresentAmountDzq, with the test made on
                // MPFlag instead of DzqFlag.
                return orderDishes.Where(d => d.ChPresentflag.IsTrue()).Sum(o =>
                {
                    var m = o.Dish;//主菜菜品

                    // As in the Dzq variant, a line with no Dish or TypeModel counts as 0; a null
                    // MPFlag counts as member-priced.
                    if (m != null && m.TypeModel != null && m.TypeModel.MPFlag != "N")// 打折
                    {
                        if (o.ChSuitflag.IsTrue())
                        {
                            //套菜菜品
                            OrderDishModel pre = null;
                            for (var i = orderDishes.Count() - 1; i >= 0; i--)
                            {
                                if (orderDishes.ToList()[i].ChDishno.Trim().Equals(o.ChSuitno.Trim()) && orderDishes.ToList()[i].ChSuitflag.Equals("P"))
                                {
                                    pre = orderDishes.ToList()[i];
                                    break;
                                }
                            }
                            return (pre.NumNum - pre.NumBack) * o.NumPrice * o.IntDiscount * 0.01M + o.NumPriceAdd;
                        }
                        else
                        {
                            return (o.NumNum - o.NumBack) * o.NumPrice * o.IntDiscount * 0.01M + o.NumPriceAdd;
                        }
                    }
                    else
                    {
                        return 0;
                    }
                }
                 );
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                return 0;
            }
        }
        /// <summary>
        /// 统计折扣款
        /// </summary>
        /// <param name="orderDishes"></param>
        /// <returns></returns>
        public static decimal CalcuateDiscountAmount(this IEnumerable<OrderDishModel> orderDishes)
        {
            //循环调用订单菜品信息的CalculateDiscount
            try
            {
                if (orderDishes == null)
                    return 0;
                // Each line computes its own discount through CalcuateDiscount on OrderDishModel.
                // An exception from any one line discards the whole total and yields 0.
                return orderDishes.Sum(o => o.CalcuateDiscount());
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                return 0;
            }
        }
        /// <summary>
        /// 统计折扣款（打折）
        /// </summary>
        /// <param name="orderDishes"></param>
        /// <returns></returns>
        public static decimal CalcuateDiscountAmountDzq(this IEnumerable<OrderDishModel> orderDishes)
        {
            try
            {
                if (orderDishes == null)
                    return 0;
                // Same pattern as CalcuateDiscountAmount, using each line's Dzq variant;
                // CalcuateDiscountAmountMP below does the same with the MP variant.
                return orderDishes.Sum(o => o.CalcuateDiscountDzq());
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                return 0;
            }
        }
        /// <summary>
        /// 统计折扣款(折打)
        /// </summary>
        /// <returns></returns>
        public static decimal CalcuateDiscountAmountMP(this IEnumerable<OrderDishModel> orderDishes)
        {
            try
            {
                if (orderDishes == null)
                    return 0;
                return orderDishes.Sum(o => o.CalcuateDiscountMP());
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                return 0;
            }
        }
        /// <summary>
        /// 获取所有可优惠的菜
        /// 主菜可优惠，子菜根据此主菜的可优惠性而定，赠品（允许做法加价的做法也是赠品）
        /// 特殊做法(变价)的菜不可优惠
        /// </summary>
        /// <param name="orderDishes"></param>
        /// <returns></returns>
        public static IEnumerable<OrderDishModel> GetDiscountAllOrderDishes(this IEnumerable<OrderDishModel> orderDishes, bool isExist = false)
        {

            // The source must not be null, since LINQ's Where throws ArgumentNullException on a
            // null source. A line is kept only if ChPresentflag, ChFaviurable, ChAllowanceflag and
            // ChSuitflag all fail IsTrue. Its ChConsult must not occur in "12", so "0" passes
            // while "1" and "2" are excluded. ChSpecialflag must equal "N" ignoring case,
            // ParentFlowid must be null or at most 1, and the dish must not be temporary. No
            // non-set line may have a ParentFlowid equal to its IntId. DiscountStatus is checked
            // only when isExist is false.
            IEnumerable<OrderDishModel> ret = orderDishes
                .Where(orderDish => !orderDish.ChPresentflag.IsTrue())
                .Where(orderDish => "12".IndexOf(orderDish.ChConsult) < 0)
                .Where(orderDish => !orderDish.ChFaviurable.IsTrue())
                .Where(orderDish => "N".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                .Where(orderDish => !orderDish.ChAllowanceflag.IsTrue())
                .Where(orderDish => orderDish.ParentFlowid == null || orderDish.ParentFlowid <= 1)
                .Where(orderDish => !orderDish.ChSuitflag.IsTrue())
                .Where(orderDish => orderDish.Dish == null || !orderDish.Dish.ChCurflag.IsTrue())//临时菜
                .Where(orderDish => orderDishes.Count(d => !d.ChSuitflag.IsTrue() && d.ParentFlowid == orderDish.IntId) == 0)
                .Where(x => isExist || x.Dish == null || x.Dish.DiscountStatus);
            // The query is lazy: every filter, including the per-line Count over the whole source,
            // runs again on each enumeration and sees the source as it is at that time.
            return ret;
        }
        /// <summary>
        /// 获取所有可优惠的菜（IntDiscount折扣为100的菜不可优惠）
        /// 主菜可优惠，子菜根据此主菜的可优惠性而定，赠品（允许做法加价的做法也是赠品）
        /// 特殊做法(变价)的菜不可优惠
        /// </summary>
        /// <param name="orderDishes"></param>
        /// <returns></returns>
        public static IEnumerable<OrderDishModel> GetDiscountProOrderDishes(this IEnumerable<OrderDishModel> orderDishes)
        {
            // Same conditions as GetDiscountAllOrderDishes except the set-menu child,
            // temporary-dish and DiscountStatus checks, so set-menu children and temporary dishes
            // can be returned.
            IEnumerable<OrderDishModel> ret = orderDishes
                .Where(orderDish => !orderDish.ChPresentflag.IsTrue())
                .Where(orderDish => "12".IndexOf(orderDish.ChConsult) < 0)
                .Where(orderDish => !orderDish.ChFaviurable.IsTrue())
                .Where(orderDish => "N".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                .Where(orderDish => !orderDish.ChAllowanceflag.IsTrue())
                .Where(orderDish => orderDish.ParentFlowid == null || orderDish.ParentFlowid <= 1)
                .Where(orderDish => orderDishes.Count(d => !d.ChSuitflag.IsTrue() && d.ParentFlowid == orderDish.IntId) == 0);
            return ret;
        }
    }
}
