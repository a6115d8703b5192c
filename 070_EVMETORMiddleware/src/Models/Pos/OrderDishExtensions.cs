/*
 * Computes money totals over a bill's OrderDishModel rows in several variants, and selects the
 * rows that may take a discount. Every total method returns zero for a null sequence and sums one
 * value per row. It also wraps the whole sum in a try/catch that passes any exception to
 * Logger.Error and returns zero, so one failing row zeroes the total instead of giving a partial
 * sum. Suit rows (ChSuitflag.IsTrue()) are priced with the quantity of a parent row found by a
 * backward scan of the same input. The two Get methods return deferred LINQ filters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Core;
using EVMETOR.Middleware.Models.BaseData;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// OrderDish的公共操作
    /// </summary>
    public static class OrderDishExtensions
    {
        /// <summary>
        /// 总金额
        /// </summary>
        public static decimal CalcuateCostAmount(this IEnumerable<OrderDishModel> orderDishes)
        {
            try
            {
                if (orderDishes == null) return decimal.Zero;
                // Every row counts here, present or not. Each is priced as remaining quantity
                // (NumNum - NumBack) times NumPrice, plus NumPriceAdd and NumAllowance, with no
                // IntDiscount applied.
                return orderDishes.Sum(o =>
                {
                    // A suit row takes its quantity from its parent and ignores its own NumNum.
                    // Example: parent NumNum 3 and NumBack 1, with child NumPrice 4, NumPriceAdd 2
                    // and NumAllowance 0, gives (3 - 1) * 4 + 2 + 0 = 10.
                    if (o.ChSuitflag.IsTrue())
                    {
                        OrderDishModel po = null;
                        // The parent is the row whose trimmed ChDishno equals the trimmed ChSuitno
                        // and whose ChSuitflag is exactly "P". Scanning from the end means that
                        // when several rows qualify, the last one in the input wins. The scan
                        // covers the whole input, including the row being priced.
                        for (int i = orderDishes.Count() - 1; i >= 0; i--)
                        {
                            if (orderDishes.ToList()[i].ChDishno.Trim().Equals((o.ChSuitno ?? "").Trim()) &&
                                orderDishes.ToList()[i].ChSuitflag.Equals("P"))
                            {
                                po = orderDishes.ToList()[i];
                                break;
                            }
                        }
                        // A suit row with no parent in the input contributes nothing rather than
                        // being priced on its own quantity.
                        if (po == null) return 0.00M;
                        return (po.NumNum - po.NumBack) * o.NumPrice + o.NumPriceAdd + o.NumAllowance;
                    }
                    else
                    {
                        return (o.NumNum - o.NumBack) * o.NumPrice + o.NumPriceAdd + o.NumAllowance;
                    }
                });
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                return decimal.Zero;
            }
        }

        /// <summary>
        /// 计算点阵钱总金额
        /// </summary>
        public static decimal CalcuateCostAmountDzq(this IEnumerable<OrderDishModel> orderDishes)
        {
            try
            {
                if (orderDishes == null) return decimal.Zero;
                // Only rows whose Dish.TypeModel.DzqFlag is non-null and not "N" count; a null
                // Dish, TypeModel or DzqFlag adds zero. There is no parent lookup, so suit rows
                // use their own quantity, and present rows are not filtered out.
                return orderDishes.Sum(o =>
                {
                    var dish = o.Dish;
                    if (dish != null && dish.TypeModel != null && dish.TypeModel.DzqFlag != null && dish.TypeModel.DzqFlag != "N")
                    {
                        return (o.NumNum - o.NumBack) * o.NumPrice + o.NumPriceAdd + o.NumAllowance;
                    }
                    return decimal.Zero;
                });
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                return decimal.Zero;
            }
        }

        /// <summary>
        /// 计算做法价格（不包含做法折扣）
        /// </summary>
        /// <param name="orderDishes">点菜项目集合</param>
        /// <returns>做法价格</returns>
        public static decimal CalcuateCostAmountMP(this IEnumerable<OrderDishModel> orderDishes)
        {
            try
            {
                if (orderDishes == null) return decimal.Zero;
                // Present rows, and rows whose WirlessNo is non-empty after TryStr, are dropped
                // before summing. The parent lookup below still scans the unfiltered input, so the
                // parent may be a row excluded here.
                return orderDishes.Where(d => !d.ChPresentflag.IsTrue()).Where(orderDish => (orderDish.WirlessNo ?? "").TryStr() == "").Sum(o =>
                {
                    var dish = o.Dish;
                    // MPFlag must be non-null and not "N"; any other row adds zero, and
                    // NumAllowance is never included in this total.
                    if (dish != null && dish.TypeModel != null && dish.TypeModel.MPFlag != null && dish.TypeModel.MPFlag != "N")
                    {
                        decimal amount = decimal.Zero;
                        if (o.ChSuitflag.IsTrue())
                        {
                            OrderDishModel po = null;
                            for (int i = orderDishes.Count() - 1; i >= 0; i--)
                            {
                                // As in CalcuateCostAmount, a null ChSuitno is matched as empty.
                                if (orderDishes.ToList()[i].ChDishno.Trim().Equals((o.ChSuitno ?? "").Trim()) &&
                                    orderDishes.ToList()[i].ChSuitflag.Equals("P"))
                                {
                                    po = orderDishes.ToList()[i];
                                    break;
                                }
                            }
                            if (po != null)
                            {
                                // The base is rounded to two places before the IntDiscount
                                // percentage is applied. Example: net quantity 2, NumPrice 4.5 and
                                // NumPriceAdd 0.333 give 9.333, which rounds to 9.33; IntDiscount
                                // 80 then gives 9.33 * 80 * 0.01 = 7.464. Math.Round uses the
                                // to-even rule by default, so 10.005 becomes 10.00.
                                amount = Math.Round((po.NumNum - po.NumBack) * o.NumPrice + o.NumPriceAdd, 2) * o.IntDiscount * 0.01M;
                            }
                        }
                        else
                        {
                            amount = Math.Round((o.NumNum - o.NumBack) * o.NumPrice + o.NumPriceAdd, 2) * o.IntDiscount * 0.01M;
                        }
                        return amount;
                    }
                    return decimal.Zero;
                });
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                return decimal.Zero;
            }
        }

        /// <summary>
        /// 计算做法价格（新 包含做法折扣）
        /// </summary>
        /// <param name="orderDishes">点菜项目集合</param>
        /// <returns>做法价格</returns>
        public static decimal CalcuateCostAmountMP_New(this IEnumerable<OrderDishModel> orderDishes)
        {
            try
            {
                if (orderDishes == null) return decimal.Zero;
                // Selects rows exactly as CalcuateCostAmountMP does; only the amount formula
                // differs.
                return orderDishes.Where(d => !d.ChPresentflag.IsTrue()).Where(orderDish => (orderDish.WirlessNo ?? "").TryStr() == "").Sum(o =>
                {
                    var dish = o.Dish;
                    if (dish != null && dish.TypeModel != null && dish.TypeModel.MPFlag != null && dish.TypeModel.MPFlag != "N")
                    {
                        decimal amount = decimal.Zero;
                        if (o.ChSuitflag.IsTrue())
                        {
                            OrderDishModel po = null;
                            for (int i = orderDishes.Count() - 1; i >= 0; i--)
                            {
                                // ChSuitno is trimmed without a null fallback, so a suit row must
                                // carry a non-null ChSuitno here. If it does not, the exception
                                // reaches the catch and the whole method returns zero.
                                if (orderDishes.ToList()[i].ChDishno.Trim().Equals(o.ChSuitno.Trim()) &&
                                    orderDishes.ToList()[i].ChSuitflag.Equals("P"))
                                {
                                    po = orderDishes.ToList()[i];
                                    break;
                                }
                            }
                            if (po != null)
                            {
                                // Without the rounding step, the earlier example gives 9.333 * 80
                                // * 0.01 = 7.4664 instead of 7.464, so the two MP totals can
                                // differ by fractions of a cent per row.
                                amount = ((po.NumNum - po.NumBack) * o.NumPrice + o.NumPriceAdd) * o.IntDiscount * 0.01M;
                            }
                        }
                        else
                        {
                            amount = ((o.NumNum - o.NumBack) * o.NumPrice + o.NumPriceAdd) * o.IntDiscount * 0.01M;
                        }
                        return amount;
                    }
                    return decimal.Zero;
                });
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                return decimal.Zero;
            }
        }

        /// <summary>
        /// 总金额--不打折
        /// </summary>
        public static decimal CalcuateCostAmountWithoutDiscount(this IEnumerable<OrderDishModel> orderDishes)
        {
            try
            {
                if (orderDishes == null) return decimal.Zero;
                // Every row counts, present ones included. IntDiscount is applied as a percentage
                // to quantity times price plus NumPriceAdd, and NumAllowance is added after the
                // discount. Example: net quantity 1, NumPrice 10, NumPriceAdd 2, IntDiscount 90
                // and NumAllowance -1 give 12 * 90 * 0.01 - 1 = 9.8.
                return orderDishes.Sum(o =>
                {
                    if (o.ChSuitflag.IsTrue())
                    {
                        OrderDishModel po = null;
                        for (int i = orderDishes.Count() - 1; i >= 0; i--)
                        {
                            if (orderDishes.ToList()[i].ChDishno.Trim().Equals(o.ChSuitno.Trim()) &&
                                orderDishes.ToList()[i].ChSuitflag.Equals("P"))
                            {
                                po = orderDishes.ToList()[i];
                                break;
                            }
                        }
                        if (po == null) return 0.00M;
                        return ((po.NumNum - po.NumBack) * o.NumPrice + o.NumPriceAdd) * o.IntDiscount * 0.01M + o.NumAllowance;
                    }
                    else
                    {
                        return ((o.NumNum - o.NumBack) * o.NumPrice + o.NumPriceAdd) * o.IntDiscount * 0.01M + o.NumAllowance;
                    }
                });
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                return decimal.Zero;
            }
        }

        /// <summary>
        /// 赠菜总金额
        /// </summary>
        public static decimal CalcuatePresentAmount(this IEnumerable<OrderDishModel> orderDishes)
        {
            try
            {
                if (orderDishes == null) return decimal.Zero;
                // Only rows whose ChPresentflag.IsTrue() holds are summed, but the parent search
                // still scans the full input. The percentage applies to quantity times price only;
                // NumPriceAdd is added undiscounted and NumAllowance is left out. Example: net
                // quantity 2, NumPrice 8, IntDiscount 50 and NumPriceAdd 1 give 2 * 8 * 50 * 0.01
                // + 1 = 9.
                return orderDishes.Where(d => d.ChPresentflag.IsTrue()).Sum(o =>
                {
                    if (o.ChSuitflag.IsTrue())
                    {
                        OrderDishModel po = null;
                        for (int i = orderDishes.Count() - 1; i >= 0; i--)
                        {
                            if (orderDishes.ToList()[i].ChDishno.Trim().Equals(o.ChSuitno.Trim()) &&
                                orderDishes.ToList()[i].ChSuitflag.Equals("P"))
                            {
                                po = orderDishes.ToList()[i];
                                break;
                            }
                        }
                        // A row whose parent is not found adds nothing.
                        if (po == null) return 0.00M;
                        return (po.NumNum - po.NumBack) * o.NumPrice * o.IntDiscount * 0.01M + o.NumPriceAdd;
                    }
                    else
                    {
                        return (o.NumNum - o.NumBack) * o.NumPrice * o.IntDiscount * 0.01M + o.NumPriceAdd;
                    }
                });
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                return decimal.Zero;
            }
        }

        /// <summary>
        /// 计算赠菜点阵钱金额
        /// </summary>
        /// <param name="orderDishes"></param>
        /// <returns></returns>
        public static decimal CalcuatePresentAmountDzq(this IEnumerable<OrderDishModel> orderDishes)
        {
            try
            {
                if (orderDishes == null) return decimal.Zero;
                return orderDishes.Where(d => d.ChPresentflag.IsTrue()).Sum(o =>
                {
                    // A present row with no Dish or TypeModel adds nothing. A null DzqFlag counts as
                    // included because it is not "N".
                    if (o.Dish != null && o.Dish.TypeModel != null && o.Dish.TypeModel.DzqFlag != "N")
                    {
                        // From here the pricing matches CalcuatePresentAmount, parent lookup
                        // included; only the DzqFlag gate differs.
                        if (o.ChSuitflag.IsTrue())
                        {
                            OrderDishModel po = null;
                            for (int i = orderDishes.Count() - 1; i >= 0; i--)
                            {
                                if (orderDishes.ToList()[i].ChDishno.Trim().Equals(o.ChSuitno.Trim()) &&
                                    orderDishes.ToList()[i].ChSuitflag.Equals("P"))
                                {
                                    po = orderDishes.ToList()[i];
                                    break;
                                }
                            }
                            if (po == null) return 0.00M;
                            return (po.NumNum - po.NumBack) * o.NumPrice * o.IntDiscount * 0.01M + o.NumPriceAdd;
                        }
                        else
                        {
                            return (o.NumNum - o.NumBack) * o.NumPrice * o.IntDiscount * 0.01M + o.NumPriceAdd;
                        }
                    }
                    return 0;
                });
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                return Decimal.Zero;
            }
        }

        /// <summary>
        /// Present rows whose Dish and TypeModel exist and whose MPFlag is not "N" (null included)
        /// are priced as in CalcuatePresentAmount. Unlike CalcuateCostAmountMP, this method neither
        /// requires a non-null MPFlag nor filters on WirlessNo.
        /// </summary>
        public static decimal CalcuatePresentAmountMP(this IEnumerable<OrderDishModel> orderDishes)
        {
            try
            {
                if (orderDishes == null) return decimal.Zero;
                return orderDishes.Where(d => d.ChPresentflag.IsTrue()).Sum(o =>
                {
                    if (o.Dish != null && o.Dish.TypeModel != null && o.Dish.TypeModel.MPFlag != "N")
                    {
                        if (o.ChSuitflag.IsTrue())
                        {
                            OrderDishModel po = null;
                            for (int i = orderDishes.Count() - 1; i >= 0; i--)
                            {
                                if (orderDishes.ToList()[i].ChDishno.Trim().Equals(o.ChSuitno.Trim()) &&
                                    orderDishes.ToList()[i].ChSuitflag.Equals("P"))
                                {
                                    po = orderDishes.ToList()[i];
                                    break;
                                }
                            }
                            if (po == null) return 0.00M;
                            return (po.NumNum - po.NumBack) * o.NumPrice * o.IntDiscount * 0.01M + o.NumPriceAdd;
                        }
                        else
                        {
                            return (o.NumNum - o.NumBack) * o.NumPrice * o.IntDiscount * 0.01M + o.NumPriceAdd;
                        }
                    }
                    return 0;
                });
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                return Decimal.Zero;
            }
        }

        /// <summary>
        /// Sums the per-row CalcuateDiscount() result over every row, present and suit rows
        /// included. It uses the same null check and catch-to-zero handling as the totals above.
        /// </summary>
        public static decimal CalcuateDiscountAmount(this IEnumerable<OrderDishModel> orderDishes)
        {
            try
            {
                if (orderDishes == null) return decimal.Zero;
                return orderDishes.Sum(o => o.CalcuateDiscount());
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                return Decimal.Zero;
            }
        }

        /// <summary>
        /// Same pattern, summing CalcuateDiscountDzq() for each row.
        /// </summary>
        public static decimal CalcuateDiscountAmountDzq(this IEnumerable<OrderDishModel> orderDishes)
        {
            try
            {
                if (orderDishes == null) return decimal.Zero;
                return orderDishes.Sum(o => o.CalcuateDiscountDzq());
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                return Decimal.Zero;
            }
        }

        /// <summary>
        /// Same pattern, summing CalcuateDiscountMP() for each row.
        /// </summary>
        public static decimal CalcuateDiscountAmountMP(this IEnumerable<OrderDishModel> orderDishes)
        {
            try
            {
                if (orderDishes == null) return decimal.Zero;
                return orderDishes.Sum(o => o.CalcuateDiscountMP());
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                return Decimal.Zero;
            }
        }

        /// <summary>
        /// Returns a deferred filter: no predicate runs and no exception is caught until the caller
        /// enumerates it, and each enumeration re-runs all of them. A row survives only if all of
        /// these hold: it is not present, and its WirlessNo is empty after TryStr; it is not
        /// ChFaviurable or ChAllowanceflag, and its ChSpecialflag is "N" in any case; its
        /// ParentFlowid is null or at most 1, it is not a suit row, and it has no Dish with
        /// ChCurflag.
        /// </summary>
        public static IEnumerable<OrderDishModel> GetDiscountAllOrderDishes(this IEnumerable<OrderDishModel> orderDishes, bool isExist = false)
        {
            return orderDishes.
                Where(orderDish => !orderDish.ChPresentflag.IsTrue()).
                Where(orderDish => (orderDish.WirlessNo ?? "").TryStr() == "").
                Where(orderDish => "12".IndexOf(orderDish.ChConsult) < 0).
                Where(orderDish => !orderDish.ChFaviurable.IsTrue()). //无折扣类型:优惠菜
                Where(orderDish => "N".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase)).
                Where(orderDish => !orderDish.ChAllowanceflag.IsTrue()).
                Where(orderDish => !(orderDish.ParentFlowid != null && orderDish.ParentFlowid > 1)).
                Where(orderDish => !(orderDish.ChSuitflag.IsTrue())).//不能折扣套菜和套菜菜品
                Where(orderDish => !(orderDish.Dish != null && orderDish.Dish.ChCurflag.IsTrue())).
                Where(orderDish => (orderDishes.Count(d => !d.ChSuitflag.IsTrue() && d.ParentFlowid == orderDish.IntId)) == 0).
                Where(x => isExist || (x.Dish == null || x.Dish.DiscountStatus));
        }

        /// <summary>
        /// Applies the same deferred filter as GetDiscountAllOrderDishes without the suit-row,
        /// ChCurflag and DiscountStatus conditions. Suit rows, and rows whose Dish has ChCurflag
        /// set or DiscountStatus false, can therefore be returned.
        /// </summary>
        public static IEnumerable<OrderDishModel> GetDiscountProOrderDishes(this IEnumerable<OrderDishModel> orderDishes)
        {
            return orderDishes.
                Where(orderDish => !orderDish.ChPresentflag.IsTrue()).
                Where(orderDish => (orderDish.WirlessNo ?? "").TryStr() == ""). //微信下单菜品 不能打折
                Where(orderDish => "12".IndexOf(orderDish.ChConsult) < 0).
                Where(orderDish => !orderDish.ChFaviurable.IsTrue()). //无折扣类型:优惠菜
                Where(orderDish => "N".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase)).
                Where(orderDish => !orderDish.ChAllowanceflag.IsTrue()).
                Where(orderDish => !(orderDish.ParentFlowid != null && orderDish.ParentFlowid > 1)).
                Where(orderDish => (orderDishes.Count(d => !d.ChSuitflag.IsTrue() && d.ParentFlowid == orderDish.IntId)) == 0);
        }
    }
}
