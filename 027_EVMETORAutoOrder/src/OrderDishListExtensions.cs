/*
 * Filters an order's dish lines into the subsets that individual pricing steps may act on, using
 * flags on each line and on its linked Dish. Every method returns a lazy LINQ chain over the
 * caller's sequence, so nothing is filtered until it is enumerated, and each enumeration runs the
 * chain again. The methods share one core of exclusions and differ only in which extra conditions
 * they add. They keep no state and need no particular call order, so they can be chained or
 * combined freely.
 */
namespace EVMETOR.AutoOrder {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Core;
    using Middleware.Models.Pos;
    /// <summary>
    /// All conditions within a method are ANDed, so a line must pass every Where to be returned. A
    /// ChConsult value found inside the literal "12" (such as 1 or 2) drops the line. ChSpecialflag
    /// is compared with current-culture, case-insensitive equality, so "n" matches "N". Changing
    /// one shared filter usually means editing every method by hand.
    /// </summary>
    public static class OrderDishListExtensions {
        /// <summary>
        /// 非加价做法菜品
        /// </summary>
        public static IEnumerable<OrderDishModel> FilterPlusPrice(this IEnumerable<OrderDishModel> orderDishes) =>
            orderDishes.Where(orderDish => !orderDish.isPlusPrice);

        /// <summary>
        /// 优惠项目、折扣项目、时价菜、赠送
        /// </summary>
        public static IEnumerable<OrderDishModel> GetNormalOrderDishesForPriceYH(this IEnumerable<OrderDishModel> orderDishes) =>
            orderDishes
                .Where(orderDish => !orderDish.ChPresentflag.IsTrue())
                .Where(orderDish => "12".IndexOf(orderDish.ChConsult) < 0)
                .Where(orderDish => !orderDish.ChFaviurable.IsTrue())
                .Where(orderDish => "N".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase) || "Y".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                .Where(orderDish => !orderDish.ChAllowanceflag.IsTrue())
                .Where(orderDish => !orderDish.ChSuitflag.IsTrue())
                .Where(orderDish => !orderDish.IfMemberPrice);

        /// <summary>
        /// 优惠项目、折扣项目、时价菜、赠送
        /// </summary>
        public static IEnumerable<OrderDishModel> GetNormalOrderDishes(this IEnumerable<OrderDishModel> orderDishes) =>
            orderDishes
                .Where(orderDish => orderDish.Dish.ChDiscount.IsTrue())
                .Where(orderDish => !orderDish.ChPresentflag.IsTrue())
                .Where(orderDish => "12".IndexOf(orderDish.ChConsult) < 0)
                .Where(orderDish => !orderDish.ChFaviurable.IsTrue())
                .Where(orderDish => "N".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase) || "Y".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                .Where(orderDish => !orderDish.ChAllowanceflag.IsTrue())
                .Where(orderDish => !orderDish.IfMemberPrice)
                .Where(orderDish => !orderDish.ChSuitflag.IsTrue());


        // 菜品有折扣的菜品（未计入优惠项目的菜品）
        public static IEnumerable<OrderDishModel> GetNewNormalOrderDishes(this IEnumerable<OrderDishModel> orderDishes) =>
          orderDishes.Where(orderDish => orderDish.Dish.ChDiscount.IsTrue())
                .Where(orderDish => !orderDish.ChPresentflag.IsTrue())
                .Where(orderDish => "12".IndexOf(orderDish.ChConsult) < 0)
                .Where(orderDish => !orderDish.ChFaviurable.IsTrue())
                .Where(orderDish => "N".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase) || "Y".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                .Where(orderDish => !orderDish.ChAllowanceflag.IsTrue())
                .Where(orderDish => !orderDish.ChSuitflag.IsTrue())
                .Where(orderDish => !orderDish.IfMemberPrice)
                .Where(orderDish => orderDish.Dish.DiscountStatus);

        // 折扣项目
        public static IEnumerable<OrderDishModel> GetNormalOrderDishesForDiscountProject(this IEnumerable<OrderDishModel> orderDishes) =>
            orderDishes.Where(orderDish => !orderDish.ChPresentflag.IsTrue())
                .Where(orderDish => "12".IndexOf(orderDish.ChConsult) < 0)
                .Where(orderDish => !orderDish.ChFaviurable.IsTrue())
                .Where(orderDish => "N".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                .Where(orderDish => !orderDish.ChAllowanceflag.IsTrue())
                .Where(orderDish => !orderDish.ChSuitflag.IsTrue())
                .Where(orderDish => orderDish.Dish.DiscountStatus);

        /// <summary>
        /// 时价菜、赠送、优惠项目
        /// 根据折扣的规则，即使菜品的属性不参与优惠，设置了daprice，也得把这些菜品折掉
        /// </summary>
        public static IEnumerable<OrderDishModel> GetNormalOrderDishesForTaKeAway(this IEnumerable<OrderDishModel> orderDishes) =>
            orderDishes
                .Where(orderDish => !orderDish.ChPresentflag.IsTrue())
                .Where(orderDish => "12".IndexOf(orderDish.ChConsult) < 0)
                .Where(orderDish => !orderDish.ChFaviurable.IsTrue())
                .Where(orderDish => "N".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                .Where(orderDish => !orderDish.ChAllowanceflag.IsTrue())
                .Where(orderDish => orderDish.ParentFlowid == null || orderDish.ParentFlowid <= 1)
                .Where(orderDish => !orderDish.ChSuitflag.IsTrue())
                .Where(orderDish => orderDish.Dish == null || !orderDish.Dish.ChCurflag.IsTrue())
                ;

        /// <summary>
        /// Differs from GetNormalOrderDishesForTaKeAway only by having no ChSpecialflag condition,
        /// so lines with any special-flag value pass. Lines with a null Dish are kept, because the
        /// ChCurflag test short-circuits on null. ParentFlowid must be null or at most 1, which
        /// drops lines attached to a parent line numbered above 1.
        /// </summary>
        public static IEnumerable<OrderDishModel> GetNormalOrderDishesForTaKeAwayOrg(this IEnumerable<OrderDishModel> orderDishes) =>
           orderDishes
               .Where(orderDish => !orderDish.ChPresentflag.IsTrue())
               .Where(orderDish => "12".IndexOf(orderDish.ChConsult) < 0)
               .Where(orderDish => !orderDish.ChFaviurable.IsTrue())
               .Where(orderDish => !orderDish.ChAllowanceflag.IsTrue())
               .Where(orderDish => orderDish.ParentFlowid == null || orderDish.ParentFlowid <= 1)
               .Where(orderDish => !orderDish.ChSuitflag.IsTrue())
               .Where(orderDish => orderDish.Dish == null || !orderDish.Dish.ChCurflag.IsTrue());

        /// <summary>
        /// The child test scans the whole source once for each candidate, so cost grows with the
        /// square of the line count, and a lazy source is re-run each time. Example: a parent with
        /// IntId 1 and a non-suit child with ParentFlowid 1 gives a count of 1, so the parent is
        /// dropped, while the child passes. A null ParentFlowid never equals IntId. Passing isExist
        /// as true skips the DiscountStatus requirement.
        /// </summary>
        public static IEnumerable<OrderDishModel> GetDiscountAllOrderDishes(this IEnumerable<OrderDishModel> orderDishes, bool isExist = false) =>
            orderDishes
                .Where(orderDish => !orderDish.ChPresentflag.IsTrue())
                .Where(orderDish => "12".IndexOf(orderDish.ChConsult) < 0)
                .Where(orderDish => !orderDish.ChFaviurable.IsTrue())
                .Where(orderDish => "N".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                .Where(orderDish => !orderDish.ChAllowanceflag.IsTrue())
                .Where(orderDish => orderDish.ParentFlowid == null || orderDish.ParentFlowid <= 1)
                .Where(orderDish => !orderDish.ChSuitflag.IsTrue())
                .Where(orderDish => orderDish.Dish == null || !orderDish.Dish.ChCurflag.IsTrue())
            // 过滤掉有子菜品的菜品，指的是多种做法的主菜品
                .Where(orderDish => orderDishes.Count(d => !d.ChSuitflag.IsTrue() && d.ParentFlowid == orderDish.IntId) == 0)
                .Where(x => isExist || x.Dish == null || x.Dish.DiscountStatus == true)
                ;

        /// <summary>
        /// Shares GetDiscountAllOrderDishes' filters, including the child-count test that drops
        /// parent lines. It has no ChSuitflag condition on the line itself, so suit lines can be
        /// returned. It also has no DiscountStatus condition, so dishes are returned whatever their
        /// discount status.
        /// </summary>
        public static IEnumerable<OrderDishModel> GetDiscountProOrderDishes(this IEnumerable<OrderDishModel> orderDishes) =>
            orderDishes
                .Where(orderDish => !orderDish.ChPresentflag.IsTrue())
                .Where(orderDish => "12".IndexOf(orderDish.ChConsult) < 0)
                .Where(orderDish => !orderDish.ChFaviurable.IsTrue())
                .Where(orderDish => "N".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                .Where(orderDish => !orderDish.ChAllowanceflag.IsTrue())
                .Where(orderDish => orderDish.ParentFlowid == null || orderDish.ParentFlowid <= 1)
                .Where(orderDish => orderDish.Dish == null || !orderDish.Dish.ChCurflag.IsTrue())
                // 过滤掉有子菜品的菜品，指的是多种做法的主菜品
                .Where(orderDish => orderDishes.Count(d => !d.ChSuitflag.IsTrue() && d.ParentFlowid == orderDish.IntId) == 0)
            ;
        /// <summary>
        /// Every element must have a non-null Dish, because the first condition reads
        /// Dish.ChDiscount before any null check runs. The later Dish == null checks only matter
        /// once that first test has passed. The last condition keeps lines whose ordered quantity
        /// exceeds the returned quantity. Example: NumNum 3 with NumBack 1 is kept, while NumNum 3
        /// with NumBack 3 is dropped.
        /// </summary>
        public static IEnumerable<OrderDishModel> GetDiscountDishOrderDishes(this IEnumerable<OrderDishModel> orderDishes, bool isExist = false) =>
            orderDishes.Where(orderDish => orderDish.Dish.ChDiscount.IsTrue())
                .Where(orderDish => !orderDish.ChPresentflag.IsTrue())
                .Where(orderDish => "12".IndexOf(orderDish.ChConsult) < 0)
                .Where(orderDish => !orderDish.ChFaviurable.IsTrue())
                .Where(orderDish => "N".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                .Where(orderDish => !orderDish.ChAllowanceflag.IsTrue())
                .Where(orderDish => orderDish.ParentFlowid == null || orderDish.ParentFlowid <= 1)
                .Where(orderDish => !orderDish.ChSuitflag.IsTrue())
                .Where(orderDish => orderDish.Dish == null || !orderDish.Dish.ChCurflag.IsTrue())
                // 过滤掉有子菜品的菜品，指的是多种做法的主菜品
                .Where(orderDish => orderDishes.Count(d => !d.ChSuitflag.IsTrue() && d.ParentFlowid == orderDish.IntId) == 0)
                .Where(x => isExist || x.Dish == null || x.Dish.DiscountStatus == true)
                .Where(orderDish=> orderDish.NumNum > orderDish.NumBack);

        /// <summary>
        /// Only lines whose IntDiscount is exactly 100 qualify, so a line with any other discount
        /// value is excluded. The consult exclusion uses "12F" instead of "12", which also drops
        /// lines whose ChConsult is F. ChSpecialflag may be N or Y. ParentFlowid is not checked, so
        /// lines linked to a parent are kept, and Dish is never read, so a null Dish is allowed.
        /// </summary>
        public static IEnumerable<OrderDishModel> GetCanUseDishTicketOrderDishes(this IEnumerable<OrderDishModel> orderDishes) =>
            orderDishes
                .Where(orderDish => !orderDish.ChPresentflag.IsTrue())
                .Where(orderDish => orderDish.IntDiscount == 100)
                .Where(orderDish => "12F".IndexOf(orderDish.ChConsult) < 0)
                .Where(orderDish => !orderDish.ChFaviurable.IsTrue())
                .Where(orderDish => "N".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase) || "Y".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                .Where(orderDish => !orderDish.ChAllowanceflag.IsTrue())
                .Where(orderDish => !orderDish.ChSuitflag.IsTrue());
    }
}
