/*
 * Applies price-adjustment plans to a cart of sale rows in a fixed order: whole order (range_flag
 * "A"), brand prefix ("B"), class prefix ("C"), then single item ("I"). ExecForDQ gates each plan
 * on a quantity threshold, Buy_Qty_Money. When isNsNz is set, it first splits multi-unit rows into
 * one-unit rows through SplitSaleflowByQnty, so the units below the threshold can keep their
 * price. ExecForDD applies plans without thresholds and, for brand and class, uses only the most
 * specific matching prefix. In both methods a row's candidate price is source_price times
 * Result_Price, and it is passed to PromotionHelper.SetResultToSaleflow only when it is below the
 * row's current sale_price. Rows with sell_way "C" or "B" are skipped by every loop in both
 * methods.
 */
using System;
using System.Collections.Generic;
using EVMETOR.FOOD.Base;
namespace EVMETOR.FOOD.Promote
{
    /// <summary>
    /// Holds no fields, so each call works only on the lists and row passed in.
    /// </summary>
    public class PromoteForDD
    {
        /// <summary>
        /// 按订货数量（金额）减1 拆分销售行、单品促销代销不拆分
        /// </summary>
        /// <param name="listSaleFlow"></param>
        private void SplitSaleflowByQnty(List<t_rm_saleflow> listSaleFlow, string brand, string cls, string item) {
            // Count is read on every pass, so rows inserted below stay inside the loop bounds. An
            // empty brand, cls or item turns that filter off. Brand and class match as prefixes
            // ignoring case, and item matches exactly ignoring case. promote_flag is not checked
            // here, so "N" rows are split too, but the pricing loops then skip them.
            for (int i = 0; i < listSaleFlow.Count; i++) {
                t_rm_saleflow saleflow = listSaleFlow[i];
                if (saleflow.sale_qnty <= 1 || saleflow.sell_way == "C" || saleflow.sell_way == "B") {
                    continue;
                }
                if (!string.IsNullOrEmpty(brand) && !saleflow.item_brand.ToUpper().StartsWith(brand.ToUpper())) {
                    continue;
                }
                if (!string.IsNullOrEmpty(cls) && !saleflow.item_clsno.ToUpper().StartsWith(cls.ToUpper())) {
                    continue;
                }
                if (!string.IsNullOrEmpty(item) && !saleflow.item_no.ToUpper().Equals(item.ToUpper())) {
                    continue;
                }

                // A line of 4 units gets 3 cloned rows of 1 unit inserted after it, and the
                // original is cut to 1, giving 4 rows of 1 unit. A fractional quantity such as 2.5
                // gives 2 clones, and the original keeps the 0.5.
                decimal qnty = saleflow.sale_qnty - 1;
                for (int j = 0; j < qnty; j++) {
                    t_rm_saleflow newSaleflow =(saleflow.Clone() as t_rm_saleflow);
                    newSaleflow.sale_qnty = 1;
                    // The pre-increment places each clone directly after the previous one and
                    // moves i onto it, so the outer loop resumes past the clones instead of
                    // visiting them again.
                    listSaleFlow.Insert(++i, newSaleflow);
                }
                // The inner loop runs Math.Ceiling(qnty) times, so subtracting the same amount
                // keeps the total number of units unchanged.
                saleflow.sale_qnty -= Math.Ceiling(qnty);
            }
        }
        /// <summary>
        /// 调价方案，执行临期调价
        /// </summary>
        /// <param name="listSaleFlow">购物车记录</param>
        /// <param name="lstPlan">当前门店有效的调价方案</param>
        /// <param name="curSale">当前录入行的销售记录</param>
        /// <returns>false-当前录入行不参加促销</returns>
        public bool ExecForDQ(List<t_rm_saleflow> listSaleFlow, List<t_rm_plan_master> lstPlan, t_rm_saleflow curSale, bool isNsNz) {
            #region 调价方案的执行，根据条件（整单、商品类、商品）判断是否需要调价

            // Holds the candidate price for the row being examined; each section overwrites it.
            decimal price = 0;
            // Total units on promotable rows, compared against Buy_Qty_Money for the "A" plans.
            decimal saleQty = 0;
            foreach (t_rm_saleflow s in listSaleFlow) {
                if (s.sell_way == "C" || s.sell_way == "B" || s.promote_flag.Equals("N")) {
                    continue;
                }
                saleQty += s.sale_qnty;
            }
            //按整单金额促销：符合条件的促销情况下才拆分销售行
            if (saleQty > 0) {
                // Every "A" plan whose threshold is at most the cart's unit total qualifies, and
                // all of them are tried in list order.
                List<t_rm_plan_master> lstPlan_1 = lstPlan.FindAll
                (
                    delegate(t_rm_plan_master a)
                    {
                        return a.range_flag == "A" && a.Buy_Qty_Money <= saleQty;
                    }
                );

                if (lstPlan_1.Count > 0) {
                    // The split runs once, before any pricing, so the count below counts units
                    // rather than rows.
                    if (isNsNz) {
                        //按数量拆分
                        SplitSaleflowByQnty(listSaleFlow, string.Empty, string.Empty, string.Empty);
                    }
                }

                //满足这个条件的一定代表至少有一个调价方案执行了
                foreach (t_rm_plan_master plan in lstPlan_1) {
                    // count advances only for rows that pass the exclusion check. With
                    // Buy_Qty_Money 3, the first two eligible rows are skipped and pricing starts
                    // at the third eligible row.
                    int count = 1;
                    foreach (t_rm_saleflow s in listSaleFlow) {
                        if (s.sell_way == "C" || s.sell_way == "B" || s.promote_flag.Equals("N")) {
                            continue;
                        }
                        // Without isNsNz no row is skipped, and every eligible row is priced.
                        if (isNsNz) {
                            if (count++ < plan.Buy_Qty_Money) {
                                continue;
                            }
                        }
                        // Result_Price is a multiplier: source_price 10 and Result_Price 0.8 give
                        // 8. The row is changed only if 8 is below its sale_price, so a plan can
                        // only lower a price.
                        price = s.source_price * plan.Result_Price;
                        if (price < s.sale_price) {
                            PromotionHelper.SetResultToSaleflow(s, price, plan.plan_no);
                        }
                    }
                }
            }
            #endregion

            #region 按品牌
            // Brand plans are chosen by the current row's brand. Each chosen plan then reprices
            // every eligible row in the cart whose brand starts with Buy_Item, not just the
            // current row.
            List<t_rm_plan_master> lstPlan_2 = lstPlan.FindAll
            (
                delegate(t_rm_plan_master a)
                {
                    return a.range_flag == "B" && curSale.item_brand.ToUpper().StartsWith(a.Buy_Item.ToUpper());
                }
            );

            foreach (t_rm_plan_master p1 in lstPlan_2) {
                //满足条件的金额
                saleQty = 0;
                foreach (t_rm_saleflow s in listSaleFlow) {
                    if (s.sell_way == "C" || s.sell_way == "B" || s.promote_flag.Equals("N")) {
                        continue;
                    }
                    if (!s.item_brand.ToUpper().StartsWith(p1.Buy_Item.ToUpper())) {
                        continue;
                    }
                    saleQty += s.sale_qnty;
                }
                // Example: Buy_Qty_Money 2 and a single 3-unit row of the brand. The total of 3
                // passes. With isNsNz the row is split into three 1-unit rows. The first is
                // skipped (count 1 < 2), and the second and third are priced.
                if (saleQty > 0 && saleQty >= p1.Buy_Qty_Money) {
                    // Starts afresh for each plan, so the skipped units are counted separately per
                    // plan.
                    int count = 1;
                    if (isNsNz) {
                        //按数量拆分
                        SplitSaleflowByQnty(listSaleFlow, p1.Buy_Item, string.Empty, string.Empty);
                    }
                    foreach (t_rm_saleflow s in listSaleFlow) {
                        if (s.sell_way == "C" || s.sell_way == "B" || s.promote_flag.Equals("N")) {
                            continue;
                        }
                        if (!s.item_brand.ToUpper().StartsWith(p1.Buy_Item.ToUpper())) {
                            continue;
                        }
                        if (isNsNz) {
                            if (count++ < p1.Buy_Qty_Money) {
                                continue;
                            }
                        }

                        price = s.source_price * p1.Result_Price;
                        if (price < s.sale_price) {
                            PromotionHelper.SetResultToSaleflow(s, price, p1.plan_no);
                        }
                    }
                }
            }
            #endregion

            #region 按类
            // Follows the brand section step for step, but matches item_clsno prefixes.
            List<t_rm_plan_master> lstPlan_3 = lstPlan.FindAll
            (
                delegate(t_rm_plan_master a)
                {
                    return a.range_flag == "C" && curSale.item_clsno.ToUpper().StartsWith(a.Buy_Item.ToUpper());
                }
            );

            foreach (t_rm_plan_master p2 in lstPlan_3) {
                //满足条件的金额
                saleQty = 0;
                foreach (t_rm_saleflow s in listSaleFlow) {
                    if (s.sell_way == "C" || s.sell_way == "B" || s.promote_flag.Equals("N")) {
                        continue;
                    }
                    if (!s.item_clsno.ToUpper().StartsWith(p2.Buy_Item.ToUpper())) {
                        continue;
                    }
                    saleQty += s.sale_qnty;
                }
                // The threshold check uses only the class's own units, not the whole cart.
                if (saleQty > 0 && saleQty >= p2.Buy_Qty_Money) {
                    int count = 1;
                    if (isNsNz) {
                        //按数量拆分
                        SplitSaleflowByQnty(listSaleFlow, string.Empty, p2.Buy_Item, string.Empty);
                    }
                    foreach (t_rm_saleflow s in listSaleFlow) {
                        if (s.sell_way == "C" || s.sell_way == "B" || s.promote_flag.Equals("N")) {
                            continue;
                        }
                        if (!s.item_clsno.ToUpper().StartsWith(p2.Buy_Item.ToUpper())) {
                            continue;
                        }
                        if (isNsNz) {
                            if (count++ < p2.Buy_Qty_Money) {
                                continue;
                            }
                        }

                        price = s.source_price * p2.Result_Price;
                        if (price < s.sale_price) {
                            PromotionHelper.SetResultToSaleflow(s, price, p2.plan_no);
                        }
                    }
                }
            }
            #endregion

            #region 单品
            //查看是否允许单品调价
            //（疏菜|熟食|水果|代销）不参加促销
            if (curSale.promote_flag.Equals("N")) {
                return false;
            }
            saleQty = 0;
            // This total counts rows whose item_no equals the current row's exactly, case
            // included. It counts "N" rows too and leaves out only sell_way "C" and "B".
            foreach (t_rm_saleflow s in listSaleFlow) {
                if (s.sell_way == "C" || s.sell_way == "B") {
                    continue;
                }
                if (!s.item_no.Equals(curSale.item_no)) {
                    continue;
                }
                saleQty += s.sale_qnty;
            }
            List<t_rm_plan_master> lstPlan_4 = lstPlan.FindAll
            (
                delegate(t_rm_plan_master a)
                {
                    // Here the item is matched ignoring case, and a plan qualifies when its
                    // threshold is at most the unit total above.
                    return a.range_flag == "I" && a.Buy_Item.ToUpper() == curSale.item_no.ToUpper() && a.Buy_Qty_Money <= saleQty;
                }
            );

            //至少找到一条调价记录
            if (lstPlan_4.Count > 0 && isNsNz) {
                // Only rows of this item are split.
                SplitSaleflowByQnty(listSaleFlow, string.Empty, string.Empty, curSale.item_no);
            }

            foreach (t_rm_plan_master plan in lstPlan_4) {
                int count = 1;
                foreach (t_rm_saleflow s in listSaleFlow) {
                    if (s.sell_way == "C" || s.sell_way == "B") {
                        continue;
                    }
                    // The pricing loop matches the plan's Buy_Item ignoring case and, unlike the
                    // group sections, also reprices "N" rows of that item.
                    if (!s.item_no.ToUpper().Equals(plan.Buy_Item.ToUpper())) {
                        continue;
                    }
                    if (isNsNz) {
                        if (count++ < plan.Buy_Qty_Money) {
                            continue;
                        }
                    }

                    price = s.source_price * plan.Result_Price;
                    if (price < s.sale_price) {
                        PromotionHelper.SetResultToSaleflow(s, price, plan.plan_no);
                    }
                }
            }
            #endregion
            // true only means the current row may take single-item pricing; it does not mean a
            // price changed.
            return true;
        }
        /// <summary>
        /// 按到店时限优惠
        /// </summary>
        /// <param name="listSaleFlow"></param>
        /// <param name="lstPlan"></param>
        /// <param name="curSale"></param>
        /// <returns></returns>
        public bool ExecForDD(List<t_rm_saleflow> listSaleFlow, List<t_rm_plan_master> lstPlan, t_rm_saleflow curSale)
        {
            #region 调价方案的执行，根据条件（整单、商品类、商品）判断是否需要调价

            decimal price = 0;
            // Find returns the first "A" plan in list order, or null. No quantity is checked, so
            // that plan applies to every eligible row.
            t_rm_plan_master plan = lstPlan.Find
            (
                delegate(t_rm_plan_master a)
                {
                    return a.range_flag == "A";
                }
            );
            //按整单金额促销：符合条件的促销情况下才拆分销售行
            if (plan != null)
            {
                foreach (t_rm_saleflow s in listSaleFlow)
                {
                    if (s.sell_way == "C" || s.sell_way == "B" || s.promote_flag.Equals("N"))
                    {
                        continue;
                    }
                    price = s.source_price * plan.Result_Price;
                    if (price < s.sale_price)
                    {
                        PromotionHelper.SetResultToSaleflow(s, price, plan.plan_no);
                    }
                }
            }
            #endregion

            #region 按品牌
            string buyItem = string.Empty;
            string plan_no = string.Empty;
            decimal Result_Amt = 0;
            List<t_rm_plan_master> lstPlan_2 = lstPlan.FindAll
            (
                delegate(t_rm_plan_master a)
                {
                    return a.range_flag == "B";
                }
            );

            // Picks a single brand plan for the current row; the next lines keep the most specific
            // matching prefix.
            foreach (t_rm_plan_master p1 in lstPlan_2)
            {
                if (!curSale.item_brand.ToUpper().StartsWith(p1.Buy_Item.ToUpper()))
                {
                    continue;
                }
                // Every matching Buy_Item is a prefix of the current brand, so the matches nest. A
                // plan is skipped when its Buy_Item is a prefix of the one already chosen. For
                // brand "ABC9", plan "AB" followed by "ABC" ends on "ABC", and "ABC" followed by
                // "AB" also keeps "ABC". For equal prefixes the first one wins.
                if (buyItem.ToUpper().StartsWith(p1.Buy_Item.ToUpper()))
                {
                    continue;
                }
                buyItem = p1.Buy_Item;
                plan_no = p1.plan_no;
                Result_Amt = p1.Result_Price;
            }
            if (!buyItem.Equals(string.Empty))
            {
                // The chosen brand plan reprices all eligible rows with that brand prefix, not
                // only the current row.
                foreach (t_rm_saleflow s in listSaleFlow)
                {
                    if (s.sell_way == "C" || s.sell_way == "B" || s.promote_flag.Equals("N"))
                    {
                        continue;
                    }
                    if (!s.item_brand.ToUpper().StartsWith(buyItem.ToUpper()))
                    {
                        continue;
                    }
                    price = s.source_price * Result_Amt;
                    if (price < s.sale_price)
                    {
                        PromotionHelper.SetResultToSaleflow(s, price, plan_no);
                    }
                }
            }
            #endregion

            #region 按类
            // These are reset so the class selection does not inherit the brand choice.
            buyItem = string.Empty;
            plan_no = string.Empty;
            Result_Amt = 0;
            price = 0;
            List<t_rm_plan_master> lstPlan_3 = lstPlan.FindAll
            (
                delegate(t_rm_plan_master a)
                {
                    return a.range_flag == "C";
                }
            );

            // Uses the same longest-prefix selection as the brand loop, but on item_clsno.
            foreach (t_rm_plan_master p2 in lstPlan_3)
            {
                if (!curSale.item_clsno.ToUpper().StartsWith(p2.Buy_Item.ToUpper()))
                {
                    continue;
                }
                if (buyItem.ToUpper().StartsWith(p2.Buy_Item.ToUpper()))
                {
                    continue;
                }
                buyItem = p2.Buy_Item;
                plan_no = p2.plan_no;
                Result_Amt = p2.Result_Price;
            }
            if (!buyItem.Equals(string.Empty))
            {
                foreach (t_rm_saleflow s in listSaleFlow)
                {
                    if (s.sell_way == "C" || s.sell_way == "B" || s.promote_flag.Equals("N"))
                    {
                        continue;
                    }
                    if (!s.item_clsno.ToUpper().StartsWith(buyItem.ToUpper()))
                    {
                        continue;
                    }
                    price = s.source_price * Result_Amt;
                    if (price < s.sale_price)
                    {
                        PromotionHelper.SetResultToSaleflow(s, price, plan_no);
                    }
                }
            }
            #endregion

            #region 单品
            //查看是否允许单品调价
            //（疏菜|熟食|水果|代销）不参加促销
            if (curSale.promote_flag.Equals("N"))
            {
                // The whole-order, brand and class changes made above remain in place when this
                // returns.
                return false;
            }

            #endregion
            price = 0;
            // Only the first matching "I" plan is used, and it has no quantity threshold.
            t_rm_plan_master plan2 = lstPlan.Find
            (
                delegate(t_rm_plan_master a)
                {
                    if (a.range_flag == "I" && a.Buy_Item.ToUpper() == curSale.item_no.ToUpper())
                    {
                        return true;
                    }
                    return false;
                }
            );

            if (plan2 != null)
            {
                foreach (t_rm_saleflow s in listSaleFlow)
                {
                    if (s.sell_way == "C" || s.sell_way == "B")
                    {
                        continue;
                    }
                    // This uses exact equality, case included, while the plan lookup above ignores
                    // case.
                    if (!s.item_no.Equals(curSale.item_no))
                    {
                        continue;
                    }
                    price = s.source_price * plan2.Result_Price;
                    if (price < s.sale_price)
                    {
                        PromotionHelper.SetResultToSaleflow(s, price, plan2.plan_no);
                    }
                }
            }
            return true;
        }

    }
}
