#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Model;
#endregion

namespace EVMETOR.Renbenor.Client.POS.Bll.Promote
{
    /// <summary>
    /// 偶数特价 (PK sheets, special_type "K"): every second unit of the item sells at the special
    /// price. With lines summed per item the whole receipt is split at the total
    /// (PromotionHelper.ExecForPKTOT); otherwise each scanned line is one unit and every second
    /// line of the item takes the price.
    /// </summary>
    public class PromoteForPK
    {
        public bool ExecForPK(List<t_rm_saleflow> listSaleFlow, List<t_rm_spec_price> listSpecPrice
             , t_rm_saleflow curSaleFlow, bool isSumItem)
        {
            if (isSumItem) { return false; }
            if (curSaleFlow.promote_flag == "N" || curSaleFlow.sell_way == "C") { return false; }

            // As at the total: of several K prices for the item, the one with the highest flow_no.
            t_rm_spec_price promotePrice = listSpecPrice.Where(temp =>
                temp.item_no == curSaleFlow.item_no && temp.special_type == "K")
                .OrderByDescending(t => t.flow_no).FirstOrDefault();
            if (promotePrice == null) { return false; }

            int count = 0;
            bool done = false;
            foreach (t_rm_saleflow saleflow in listSaleFlow)
            {
                if (!saleflow.item_no.Equals(curSaleFlow.item_no, StringComparison.CurrentCultureIgnoreCase)
                    || saleflow.promote_flag == "N" || saleflow.sell_way == "C" || saleflow.sale_qnty <= 0)
                {
                    continue;
                }
                count++;
                if (count % 2 == 0)
                {
                    PromotionHelper.SetResultToSaleflow(saleflow, promotePrice.spe_price, promotePrice.flow_no);
                    done = true;
                }
            }
            return done;
        }
    }
}
