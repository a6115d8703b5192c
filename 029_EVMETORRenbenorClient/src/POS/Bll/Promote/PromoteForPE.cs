/*
 * Applies the PE special price to the sale lines of one item. It finds active special_type "0"
 * rules for curSaleFlow's item, keeps those whose vip_type fits the current member, and picks the
 * lowest spe_price. That price goes through PromotionHelper.SetResultToSaleflow to each same-item
 * line priced above it, skipping lines whose sell_way is "C". It returns false when the line opts
 * out with promote_flag "N" or no rule fits, and true once a rule is chosen, even if no line
 * changed.
 */
using System;
using System.Collections.Generic;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.Client.POS.Bll.Promote
{
    public class PromoteForPE
    {
        public bool ExecForPE(List<t_rm_saleflow> listSaleFlow, List<t_rm_spec_price> listSpecPrice, t_rm_saleflow curSaleFlow,t_rm_vip_info vipInfo)
        {
            if (curSaleFlow.promote_flag.Equals("N"))
            {
                return false;
            }

            // Parsing the short time string gives today's date at the current hour and minute with
            // seconds dropped; a rule is active when start_date <= dtNow <= end_date.
            var dtNow = Convert.ToDateTime(DateTime.Now.ToShortTimeString());

            var listSp = listSpecPrice.FindAll(temp => temp.item_no == curSaleFlow.item_no && temp.special_type == "0" && (dtNow - temp.start_date).TotalDays >= 0 && (temp.end_date - dtNow).TotalDays >= 0);

            if (listSp == null || listSp.Count == 0)
            {
                return false;
            }
            t_rm_spec_price spObj = null;
            foreach (var prom in listSp)
            {
                // An empty vip_type applies to everyone; "N" applies only without a card id, "Y"
                // only with one, and any other value only to a member whose card_type equals it.
                if (!prom.vip_type.Equals(string.Empty))
                {
                    if (prom.vip_type == "N")
                    {
                        if (vipInfo != null && vipInfo.card_id.Trim().Length > 0)
                        {
                            continue;
                        }
                    }
                    else if (prom.vip_type == "Y")
                    {
                       if(vipInfo == null)
                       {
                           continue;
                       }
                       else if(string.IsNullOrEmpty(vipInfo.card_id.Trim()))
                       {
                           continue;
                       }
                    }
                    else if (vipInfo == null || vipInfo.card_type != prom.vip_type) 
                        continue;
                }

                // The strict comparison keeps the earlier rule on a tie, e.g. prices 8 and 6 pick
                // 6.
                if ((object)spObj != null)
                    spObj = spObj.spe_price > prom.spe_price ? prom : spObj;
                else
                    spObj = prom;

            }
       
            if ((object)spObj == null)
            {
                return false;
            }

            foreach (var item in listSaleFlow)
            {
                if(item.sell_way=="C")
                    continue;
                // Item numbers match case-insensitively, and a line already at or below the
                // special price is left untouched, e.g. price 5 against 6.
                if (item.item_no.Equals(curSaleFlow.item_no, StringComparison.CurrentCultureIgnoreCase) && spObj.spe_price < item.sale_price)
                {
                    PromotionHelper.SetResultToSaleflow(item, spObj.spe_price, spObj.sheet_no, "pe");
                }
            }
            return true;

        }
    }
}
