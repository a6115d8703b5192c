/*
 * Applies the accompanying-goods (陪货) promotion to a sale. It first checks that the special-price
 * list contains a type "9" entry. It then totals the sale money of the lines ahead of the first
 * "ph" line, overall, per class number and per brand, and loads the PH/PZ rules for the branch.
 * Rules that pass the VIP condition and reach their threshold are shown in FrmSpecPH for the
 * cashier to choose from. Each chosen item is appended to listSaleflow as a new "ph" line, so the
 * caller's list is changed in place.
 */
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using System.Collections.Generic;
using System.Linq;

using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Client.POS.Promote;
using EVMETOR.Renbenor.Device;
using EVMETOR.Renbenor.Client.Common;

namespace EVMETOR.Renbenor.Client.POS.Bll.Promote
{
    public class PromoteForPH
    {
        PromoteBll promoteBll = new PromoteBll();
        ItemBll itemBll = new ItemBll();


        /// <summary>
        /// 执行陪货促销
        /// </summary>
        /// <param name="listSaleflow"></param>
        /// <param name="listSpecPrice"></param>
        /// <param name="vipInfo"></param>
        /// <returns></returns>
        public bool ExecResultPH(List<t_rm_saleflow> listSaleflow,
                                List<t_rm_spec_price> listSpecPrice,
                                t_rm_vip_info vipInfo)
        {
            // Without any special_type "9" entry the promotion is skipped entirely.
            if (listSpecPrice.Find(t => t.special_type == "9") == null)
            {
                return false;
            }
            decimal totalMoney = 0;
            SortedDictionary<string, decimal> dictCls = new SortedDictionary<string, decimal>();
            SortedDictionary<string, decimal> dictBrand = new SortedDictionary<string, decimal>();
            foreach (t_rm_saleflow item in listSaleflow)
            {
                // Totals stop at the first "ph" line, so gift lines and anything after them are
                // not counted. Example: A 10, B 20, a ph line, D 5 gives totalMoney 30.
                if (item.spec_flag.Equals("ph"))
                {
                    break;
                }
                totalMoney += item.sale_money;
                // Lines with a null or empty class or brand still add to totalMoney but get no
                // dictionary entry.
                if (item.item_clsno != null && dictCls.Keys.Contains(item.item_clsno))
                {
                    dictCls[item.item_clsno] = dictCls[item.item_clsno] + item.sale_money;
                }
                else
                {
                    if (!string.IsNullOrEmpty(item.item_clsno))
                    {
                        dictCls.Add(item.item_clsno, item.sale_money);
                    }
                }

                if (item.item_brand != null && dictBrand.ContainsKey(item.item_brand))
                {
                    dictBrand[item.item_brand] = dictBrand[item.item_brand] + item.sale_money;
                }
                else
                {
                    if (!string.IsNullOrEmpty(item.item_brand))
                    {
                        dictBrand.Add(item.item_brand, item.sale_money);
                    }
                }
            }
            // Stops only when both dictionaries are empty and the total is not positive; lines
            // with no class or brand but a total of 50 still go on.
            if (dictCls.Count + dictBrand.Count < 1 && totalMoney <= 0)
            {
                return false;
            }

            List<t_rm_spec_price_ph> listPHAndPZ = promoteBll.GetSpecPriceOfPHAndPZ(Global.GSale.BranchNo);
            if (listPHAndPZ == null || listPHAndPZ.Count < 1)
            {
                return false;
            }

            //计算符合的陪货
            List<t_rm_spec_price_ph> hitList = new List<t_rm_spec_price_ph>();
            foreach (t_rm_spec_price_ph item in listPHAndPZ)
            {
                // An empty vip_type means no VIP condition. "N" drops the rule when a card is
                // present, "Y" needs a card with a non-blank id, and any other value must equal
                // the card's card_type.
                if (!item.vip_type.Equals(string.Empty))
                {
                    if (item.vip_type == "N")
                    {
                        if (vipInfo != null && vipInfo.card_id.Trim().Length > 0)
                        {
                            continue;
                        }
                    }
                    else if (item.vip_type == "Y")
                    {
                        if (vipInfo == null)
                        {
                            continue;
                        }
                        else if (string.IsNullOrEmpty(vipInfo.card_id.Trim()))
                        {
                            continue;
                        }
                    }
                    else if (vipInfo == null || vipInfo.card_type != item.vip_type)
                    {
                        continue;
                    }
                }
                // An empty cls_flag or a cls_list of "ALL" compares the whole counted total with
                // reach_val.
                if (item.cls_flag.Equals(string.Empty) || item.cls_list.Equals("ALL"))
                {
                    if (totalMoney >= item.reach_val)
                    {
                        hitList.Add(item);
                    }
                }
                else
                {
                    // Only flags "1" (class) and "2" (brand) are handled; any other flag never
                    // adds the rule.
                    switch (item.cls_flag)
                    {
                        case "1":                            
                            decimal classMoney = 0;
                            if (item.cls_list == "ALL")
                            {
                                classMoney = dictCls.Sum(t => t.Value);
                            }
                            else
                            {
                                // Classes match by prefix. Example: cls_list "01" with "0101" 30,
                                // "0102" 20 and "02" 40 sums to 50, so a reach_val of 50 hits.
                                var clsIEnumerable = dictCls
                                                                                        .Where(p => p.Key.StartsWith(item.cls_list))
                                                                                        .Select(p => new { Key = p.Key, Value = p.Value });
                                if (clsIEnumerable != null && clsIEnumerable.Count() > 0)
                                {
                                    classMoney = clsIEnumerable.Sum(t => t.Value);
                                }
                            }
                            if (classMoney >= item.reach_val)
                            {
                                hitList.Add(item);
                            }
                            break;
                        case "2":
                            decimal brandMoney = 0;
                            if (item.cls_list == "ALL")
                            {
                                brandMoney = dictBrand.Sum(t => t.Value);
                            }
                            else
                            {
                                // Brands use the same prefix match, so cls_list "A" includes every
                                // brand code starting with "A".
                                var brandIEnumerable = dictBrand
                                                                                        .Where(p => p.Key.StartsWith(item.cls_list))
                                                                                        .Select(p => new { Key = p.Key, Value = p.Value });
                                if (brandIEnumerable != null && brandIEnumerable.Count() > 0)
                                {
                                    brandMoney = brandIEnumerable.Sum(t => t.Value);
                                }
                            }
                            if (brandMoney >= item.reach_val)
                            {
                                hitList.Add(item);
                            }
                            break;
                    }
                }
            }

            if (hitList.Count < 1)
            {
                return false;
            }

            // The chosen rules are read from ListPromoteSelected after the modal dialog closes and
            // before it is disposed.
            FrmSpecPH fSpecPH = new FrmSpecPH(hitList, "9", false, totalMoney);
            fSpecPH.ShowDialog();
            List<t_rm_spec_price> listSelected = fSpecPH.ListPromoteSelected;
            fSpecPH.Dispose();

            if (listSelected.Count < 1)
            {
                return false;
            }


            foreach (t_rm_spec_price item in listSelected)
            {
                // A selected item that the lookup cannot find is reported and skipped, and the
                // rest are still added.
                t_rm_saleflow saleFlow = itemBll.GetItemInfo(Global.GSale.BranchNo, item.item_no, 0, false);
                if (saleFlow == null)
                {
                    MsgBox.Show(string.Format("商品{0}已停售或淘汰！", item.item_no));
                    continue;
                }
                // The quantity comes from the promotion, and the "ph" flag makes a later run stop
                // its totals at this line.
                saleFlow.sale_qnty = item.sale_qty;
                saleFlow.spec_flag = "ph";
                PromotionHelper.SetResultToSaleflow(saleFlow, item.spe_price, item.sheet_no, "ph");
                listSaleflow.Add(saleFlow);
            }
            // Returns true whenever something was selected, even if every selected item was then
            // skipped.
            return true;
        }
    }
}
