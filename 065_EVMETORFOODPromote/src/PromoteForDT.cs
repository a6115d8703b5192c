/*
 * Reprices every cart row of the current item under each single-item plan whose buy window
 * contains the current moment. It returns false, with nothing changed, when the current row has
 * promote_flag "N".
 */
using System;
using System.Collections.Generic;
using EVMETOR.FOOD.Base;
namespace EVMETOR.FOOD.Promote
{
    public class PromoteForDT
    {
        public bool ExecForDT(List<t_rm_saleflow> listSaleFlow, List<t_rm_plan_master> lstPlan, t_rm_saleflow curSale)
        {
            //查看是否允许單品调价
            //（疏菜|熟食|水果|代销）不参加促销
            if (curSale.promote_flag.Equals("N"))
            {
                return false;
            }

            // Read once, so every plan is tested against the same instant. Both window ends are
            // inclusive, and the item must match exactly, case included.
            DateTime dtNow = DateTime.Now;
            List<t_rm_plan_master> lstPlan_2 = lstPlan.FindAll
            (
                delegate(t_rm_plan_master a)
                {
                    if (a.range_flag == "I" && a.Buy_Item == curSale.item_no &&
                        (dtNow - a.Buy_Start_Time.Value).TotalDays >= 0 &&
                        (a.Buy_End_Time.Value - dtNow).TotalDays >= 0)
                    {
                        return true;
                    }
                    return false;
                }
            );

            decimal price;
            // All matching plans are applied in list order. Each plan writes a price only when
            // source_price times Result_Price is below the row's current sale_price.
            foreach (t_rm_plan_master pan in lstPlan_2)
            {
                foreach (t_rm_saleflow s in listSaleFlow)
                {
                    if (s.sell_way == "C" || s.sell_way == "B")
                    {
                        continue;
                    }
                    if (!s.item_no.Equals(curSale.item_no))
                    { 
                        continue;
                    }
                    price = s.source_price * pan.Result_Price;

                    if (price < s.sale_price)
                    {
                        PromotionHelper.SetResultToSaleflow(s, price, pan.plan_no);
                    }
                }
            }
            return true;
        }
    }
}
