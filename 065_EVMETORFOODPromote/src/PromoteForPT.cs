/*
 * Reprices every ordinary line of the current item at the price of each single-item plan whose
 * start and end times enclose the present moment. A line is lowered only where the plan price is
 * below its current price. With several such plans, each is applied in list order against the line
 * price left after the previous one.
 */
using System;
using System.Collections.Generic;
using EVMETOR.FOOD.Base;
using System.Windows.Forms;

namespace EVMETOR.FOOD.Promote
{
    /// <summary>
    /// 指定商品的单商品的某一种特价处理
    /// </summary>
    public class PromoteForPT
    {
        public bool ExecForPT(List<t_rm_saleflow> listSaleFlow, List<t_rm_plan_master> lstPlan, t_rm_saleflow curSale)
        {
            if (curSale.promote_flag.Equals("N"))
            {
                return false;
            }

            // One timestamp is taken, so every plan is judged against the same moment.
            DateTime dtNow = DateTime.Now;

            //满足当前商品的单品的不同的时间
            var planSorts = lstPlan.FindAll(a => a.range_flag == "I" && a.Buy_Item == curSale.item_no && (dtNow - a.Buy_Start_Time.Value).TotalDays >= 0
                && (a.Buy_End_Time.Value - dtNow).TotalDays >= 0);
            foreach (var item in planSorts)
            {
                foreach (t_rm_saleflow saleFlow in listSaleFlow)
                {
                    if (saleFlow.sell_way == "C" || saleFlow.sell_way == "B" || !saleFlow.item_no.Equals(curSale.item_no)) continue;

                    if (item.Result_Price < saleFlow.sale_price)
                    {
                        PromotionHelper.SetResultToSaleflow(saleFlow, item.Result_Price, item.plan_no);
                    }
                }
            }

            return true;
        }
    }
}
