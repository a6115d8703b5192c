/*
 * Applies item-range price plans to the current sale item. It sums the quantity of that item on
 * non-gift lines, keeps plans with range "I" for the item whose threshold that sum reaches, and
 * sets each plan's result price on those lines when it is below their price.
 */
using System;
using EVMETOR.FOOD.Base;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.FOOD.Common;

namespace EVMETOR.FOOD.Promote
{
    public class PromoteForPQ
    {
        public bool ExecForPQ(List<t_rm_saleflow> listSaleFlow, List<t_rm_plan_master> lstPlan, t_rm_saleflow curSale)
        {
            if (curSale.promote_flag.Equals("N")) return false;
            decimal saleQty = 0;
            foreach (t_rm_saleflow item in listSaleFlow)
            {
                // Lines with sell_way "C" (gift lines, as added by PromoteForFG) or "B" are left
                // out of both the count and the price change.
                if (item.sell_way == "C" || item.sell_way == "B") continue;
                if (item.item_no.Equals(curSale.item_no)) saleQty += item.sale_qnty;
            }
            if (saleQty <= 0) return false;
            List<t_rm_plan_master> filterList = lstPlan.FindAll(
                delegate(t_rm_plan_master a)
                {
                    // With 3 units sold, a plan with Buy_Qty_Money 2 qualifies and one with 5 does
                    // not.
                    return a.range_flag == "I" && a.Buy_Item == curSale.item_no && a.Buy_Qty_Money <= saleQty;
                }
            );
            foreach (t_rm_plan_master item in filterList)
            {
                foreach (t_rm_saleflow item1 in listSaleFlow)
                {
                    if (item1.sell_way == "C" || item1.sell_way == "B") continue;
                    if (item1.item_no.Equals(curSale.item_no))
                        if (item.Result_Price < item1.sale_price)
                            PromotionHelper.SetResultToSaleflow(item1, item.Result_Price, item.plan_no);
                }
            }
            // Returns true even when no plan qualified.
            return true;
        }
    }
}
