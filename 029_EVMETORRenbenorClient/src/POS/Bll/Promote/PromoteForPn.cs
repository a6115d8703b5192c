/*
 * Applies a quantity-threshold special price to one item in the current sale. It picks the
 * cheapest special-type "4" entry for the item that the customer qualifies for. It then checks
 * whether the item's non-"pg", positively priced lines reach that entry's sale_qty in total. If
 * they do, every matching line priced above the special price is rewritten through
 * PromotionHelper.SetResultToSaleflow and tagged "pn".
 */
#region Using directives

using System;
using System.Collections.Generic;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Client.Common;
using System.Windows.Forms;
using Newtonsoft.Json;
using EVMETOR.Renbenor.Model;
#endregion

namespace EVMETOR.Renbenor.Client.POS.Bll.Promote
{
    public class PromoteForPN
    {
        public bool ExecForPN(List<t_rm_saleflow> listSaleFlow, List<t_rm_spec_price> listSpecPrice
             , t_rm_saleflow curSaleFlow, t_rm_vip_info vipInfo)
        {
            if (curSaleFlow.promote_flag.Equals("N")) { return false; }

            decimal saleQty = 0;
            List<t_rm_spec_price> listTmpPn = listSpecPrice.FindAll(temp =>
                temp.item_no == curSaleFlow.item_no && temp.special_type == "4");
            if (listTmpPn == null || listTmpPn.Count == 0) { return false; }
            t_rm_spec_price specPricePn = null;
            foreach (var item in listTmpPn)
            {
                // An empty vip_type applies to everyone; "N" only to customers without a card
                // number, "Y" only to customers with one, and any other value only to a member
                // whose card_type equals it.
                if (!item.vip_type.Equals(string.Empty))
                {
                    if (item.vip_type == "N") { if (vipInfo != null && vipInfo.card_id.Trim().Length > 0) continue; }
                    else if (item.vip_type == "Y") { if (vipInfo == null) continue; if (string.IsNullOrEmpty(vipInfo.card_id.Trim())) continue; }
                    else { if (vipInfo == null || vipInfo.card_type != item.vip_type) continue; }
                }
                // Keeps the lowest spe_price; on a tie the earlier entry stays.
                if (specPricePn != null) { specPricePn = specPricePn.spe_price > item.spe_price ? item : specPricePn; }
                else { specPricePn = item; }
            }
            if (specPricePn == null) { return false; }
            foreach (t_rm_saleflow tmpItem in listSaleFlow)
            {
                if (!tmpItem.spec_flag.Equals("pg") && tmpItem.item_no == curSaleFlow.item_no && tmpItem.sale_price > 0)
                {
                    saleQty += tmpItem.sale_qnty;
                }
            }
            decimal useNum = specPricePn.sale_qty;
            // For example, with sale_qty 3 and lines of 2 and 1 the total is 3 and the price
            // applies; with only the line of 2 it does not.
            if (saleQty < useNum) return false;
            foreach (t_rm_saleflow tmpItem in listSaleFlow)
            {
                if (tmpItem.spec_flag != "pg" && tmpItem.item_no.Equals(curSaleFlow.item_no, StringComparison.CurrentCultureIgnoreCase)
                    && specPricePn.spe_price < tmpItem.sale_price)
                { PromotionHelper.SetResultToSaleflow(tmpItem, specPricePn.spe_price, specPricePn.sheet_no, "pn"); }
            }

            // Returns true once the threshold is met, even if no line was priced above the special
            // price.
            return true;
        }
    }
}
