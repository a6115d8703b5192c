/*
 * Applies the full-gift promotion (满赠) to a sale and appends the chosen gift lines to the sale
 * list passed in. It first checks whether the promotion applies at all. It then keeps the branch's
 * gift rules that the customer and basket qualify for and lets the cashier choose among them in
 * FrmSpecPF. Added lines carry spec_flag "pf" and sell_way "C", which stop a second run and keep
 * gifts out of purchased quantities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Client.POS.Promote;
using EVMETOR.Renbenor.Common.Global;

namespace EVMETOR.Renbenor.Client.POS.Bll.Promote
{
    public class PromoteForPF
    {
        PromoteBll promoteBll = new PromoteBll();
        ItemBll itemBll = new ItemBll();        

        //满赠特别促销类型
        /// <summary>
        /// 满赠特别促销类型执行结果
        /// </summary>
        /// <param name="listSpecPrice">列表Listt_rm_spec_price</param>
        /// <param name="listSaleflow">销售明细列表</param>
        /// <returns>执行结果，是否执行，不执行返回false</returns>
        public bool ExecResultPF(List<t_rm_saleflow> listSaleflow, List<t_rm_spec_price> listSpecPrice, t_rm_vip_info vipInfo)
        {
            #region//判断是否需要执行满赠
            // When GParam.IsPosKeyPresent is set and the sale has a member card, no gift is
            // offered.
            if (GParam.IsPosKeyPresent && vipInfo != null && !string.IsNullOrEmpty(vipInfo.card_id))
                return false;
            t_rm_spec_price specPrice1 = listSpecPrice.Find(delegate(t_rm_spec_price t) { return t.special_type == "3"; });
            if (specPrice1 == null)//判断是否需要执行扫码送小票
                return false;
            if (listSaleflow.Exists(delegate(t_rm_saleflow t) { return t.spec_flag.Equals("pf"); }))
                return false;//已经有满赠记录 不再执行
            DataTable dtPF = promoteBll.GetSpecPricePFDetail(GSale.BranchNo);
            if (dtPF == null || dtPF.Rows.Count < 1)
                return false;
            // Clone copies only the schema, so dtP collects just the rules that pass the member
            // and quantity checks below.
            DataTable dtP = dtPF.Clone();
            foreach (DataRow drPF in dtPF.Rows)
            {
                // A blank vip_type applies to everyone. N applies only to sales without a card, Y
                // only to sales with one, and any other value only to members whose card_type
                // equals it.
                if (!drPF["vip_type"].ToString().Trim().Equals(""))
                {
                    if (drPF["vip_type"].ToString().Trim() == "N")
                    {
                        if (vipInfo != null && vipInfo.card_id.Trim().Length > 0)
                            continue;
                    }
                    else if (drPF["vip_type"].ToString().Trim() == "Y")
                    {
                        if (vipInfo == null)
                            continue;
                        if (string.IsNullOrEmpty(vipInfo.card_id.Trim()))
                            continue;
                    }
                    else
                    {
                        if (vipInfo == null || vipInfo.card_type != drPF["vip_type"].ToString().Trim())
                            continue;
                    }
                }
                decimal buyNum = SIString.TryDec(drPF["sale_qty"]);
                string itemNo = SIString.TryStr(drPF["item_no"]);
                // Every non-gift line of the rule's item is summed; gift lines (sell_way C) are
                // left out.
                if (listSaleflow.Where(t => t.item_no.Equals(itemNo) && (!t.sell_way.Equals("C"))).Sum(s => s.sale_qnty) >= buyNum)
                {
                    dtP.ImportRow(drPF);
                }
            }
            if (dtP.Rows.Count < 1)
                return false;
            #endregion

            #region//选择满赠商品界面

            // The dialog is modal, so the selection is read only after the cashier closes it.
            FrmSpecPF promotePF = new FrmSpecPF(dtP, false);
            promotePF.ShowDialog();
            List<t_rm_spec_price> listSpecPrice2 = promotePF.ListPromotePFSelected;
            promotePF.Dispose();
            // An empty selection returns false. A non-empty one returns true even if every item
            // below is skipped.
            if (listSpecPrice2.Count < 1)
                return false;
            foreach (t_rm_spec_price item in listSpecPrice2)
            {
                List<t_rm_saleflow> dt = listSaleflow;
                decimal saleQty = dt.Where(t => !t.sell_way.Equals("C") && t.item_no.Trim().Equals(item.item_no.Trim())).Sum(s => s.sale_qnty);
                if (saleQty < 1)
                    continue;
                // The gift count scales with the bought quantity and is truncated. For example,
                // gift_qty 1, sale_qty 3 and 7 bought gives 1*7/3 = 2.33, so 2 gifts; a result
                // below 1 adds nothing.
                decimal giftQty = Math.Truncate(SIString.TryDec(item.gift_qty) * saleQty / SIString.TryDec(item.sale_qty));
                if (giftQty < 1)
                    continue;
                // The gift line is built from the item data for gift_item. PromotionHelper then
                // prices it at gift_price under the rule's sheet_no.
                t_rm_saleflow r = itemBll.GetItemInfo(GSale.BranchNo, item.gift_item, 0, false);
                r.sale_qnty = giftQty;
                r.spec_flag = "pf";
                r.sell_way = "C";
                decimal priceSellGiven = SIString.TryDec(item.gift_price);
                PromotionHelper.SetResultToSaleflow(r, priceSellGiven, item.sheet_no, "pf");
                listSaleflow.Add(r);
            }
            #endregion
            return true;
        }
    }
}
