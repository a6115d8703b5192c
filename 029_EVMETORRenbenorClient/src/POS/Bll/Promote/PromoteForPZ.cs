/*
 * Works out which variety-based special-price promotions the current sale qualifies for, lets the
 * cashier pick from them in a dialog, and appends the picked items to the sale as new "pz" lines.
 * The sale lines are first totalled by class number and by brand, stopping at the first line
 * already flagged "pz". Each branch promotion from PromoteBll is then filtered by its member rule
 * and by whether the total for its cls_list beats reach_val. The survivors go to FrmSpecPH, and
 * each selected entry is loaded through ItemBll and priced by PromotionHelper. The method mutates
 * the caller's listSaleflow, and returns true only when lines were added.
 */
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.Client.POS.Bll.Promote
{
    /// <summary>
    /// 判断特价活动-品种方式
    /// </summary>
    public class PromoteForPZ
    {
        /// <summary>
        /// Supplies the branch's variety-promotion list.
        /// </summary>
        PromoteBll promoteBll = new PromoteBll();
        /// <summary>
        /// Loads the item row that becomes each new sale line.
        /// </summary>
        ItemBll itemBll = new ItemBll();

        public bool ExecResultPZ(List<t_rm_saleflow> listSaleflow, List<t_rm_spec_price> listSpecPrice, t_rm_vip_info vipInfo)
        {
            // Only the presence of a type "E" special price matters here; its fields are not read,
            // and without one no promotion is evaluated.
            t_rm_spec_price spePrice = listSpecPrice.Find(t => t.special_type == "E");
            if (spePrice == null)
            {
                return false;
            }
            SortedDictionary<string, decimal> clsAmt = new SortedDictionary<string, decimal>();
            SortedDictionary<string, decimal> brandAmt = new SortedDictionary<string, decimal>();
            #region 判断相同分类类别及相同品牌的金额
            foreach (var item in listSaleflow)
            {
                // Lines added by this method are appended at the end with spec_flag "pz", so a
                // later call stops here and does not count them toward the totals.
                if (item.spec_flag.Equals("pz")) { break; }//经过特价的商品已排好到前面部份,所以特价完成就中断
                if (clsAmt.Keys.Contains(item.item_clsno))
                {
                    clsAmt[item.item_clsno] += +item.sale_money;
                }
                else if (!string.IsNullOrEmpty(item.item_clsno))
                {
                    clsAmt.Add(item.item_clsno, item.sale_money);
                }
                //经过特价促销后生成的新的行在SALEFLOW 中只有分类号没有品牌，如果以后促销品牌设置将无法使用
                if (brandAmt.ContainsKey(item.item_brand))
                {
                    brandAmt[item.item_brand] += item.sale_money;
                }
                else if (!string.IsNullOrEmpty(item.item_brand))
                {
                    brandAmt.Add(item.item_brand, item.sale_money);
                }

            }
            #endregion
            // Both totals are empty when every counted line lacked both a class number and a
            // brand.
            if (clsAmt.Count + brandAmt.Count < 1) { return false; }
            List<t_rm_spec_price_ph> promote = promoteBll.GetSpecPriceOfPZ(Global.GSale.BranchNo);
            if (promote == null || promote.Count < 1)
            {
                return false;
            }
            List<t_rm_spec_price_ph> showpromote = new List<t_rm_spec_price_ph>();
            //商品品种很多，SQLITE内置函数又无法用做LIST中包含查询，只能上遍历了
            foreach (var pro in promote)
            {
                bool isShow = false;
                #region 判断会员验证
                // A member rule that does not match skips only this promotion.
                if (!pro.vip_type.Equals(string.Empty))
                {
                    switch (pro.vip_type)
                    {
                        case "0":
                            if (vipInfo == null || !vipInfo.card_type.Equals("0")) { continue; }
                            break;
                        case "1":
                            if (vipInfo == null || !vipInfo.card_type.Equals("1")) { continue; }
                            break;
                        case "N":
                            if (vipInfo != null && vipInfo.card_id.Trim().Length > 0) { continue; }
                            break;
                        case "Y":
                            if (vipInfo == null || string.IsNullOrEmpty(vipInfo.card_id.Trim())) { continue; }
                            break;
                    }
                }
                #endregion
                #region 判断数量
                // cls_list is looked up first as a class number, then as a brand. The total must
                // strictly exceed reach_val: with reach_val 100, a class total of 120 qualifies
                // and exactly 100 does not.
                if (clsAmt.ContainsKey(pro.cls_list) && clsAmt[pro.cls_list] > pro.reach_val)
                {
                    isShow = true;
                }
                else if (brandAmt.ContainsKey(pro.cls_list) && brandAmt[pro.cls_list] > pro.reach_val)
                {
                    isShow = true;
                }
                #endregion
                if (isShow)
                {
                    showpromote.Add(pro);
                }
            }
            if (showpromote.Count < 1)
            {
                return false;
            }
            var frmPH = new POS.Promote.FrmSpecPH(showpromote, "E", false, 0M);
            frmPH.ShowDialog();
            // The selection is read before Dispose, while the form object is still intact.
            var selPromote = frmPH.ListPromoteSelected;
            frmPH.Dispose();
            if (selPromote.Count < 1)
            {
                return false;
            }
            foreach (var item in selPromote)
            {
                t_rm_saleflow sale = itemBll.GetItemInfo(Global.GSale.BranchNo, item.item_no, 0, false);
                // The quantity comes from the dialog's selection, not from the item record.
                sale.sale_qnty = item.sale_qty;
                sale.spec_flag = "pz";
                PromotionHelper.SetResultToSaleflow(sale, item.spe_price, item.sheet_no, "pz");
                listSaleflow.Add(sale);
            }
            return true;
        }
    }
}
