/*
 * Records a full-amount gift entitlement. It counts how many whole multiples of Buy_Qty_Money the
 * plan's sale total covers. If there is at least one, it appends the plan to the first sale line's
 * Gift_Msg and stores the count on the plan.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Promote
{
    /// <summary>
    /// 针对商品金额促销功能的实现
    /// 满一定的金额赠送礼品
    /// </summary>
    public class PromoteForFL
    {
        public bool ExecResultFL(List<t_rm_saleflow> listSaleFlow, t_rm_plan_master master)
        {
            int iResult = 0;
            decimal allSum = master.AllSaleAmt / master.Buy_Qty_Money;
            // The cast truncates, so 250 over 100 gives 2.
            iResult = (int)allSum;
            if (iResult > 0)
            {
                //将当促销方案存入FirstRow的单元的GiftMsg
                t_rm_saleflow item = listSaleFlow[0];
                item.Gift_Msg += string.Format("{0},{1},{2},{3}|", master.plan_no, master.row_id, master.range_flag, iResult);
                master.Result_Item_Qty = iResult;
            }
            return true;
        }
    }
}
