/*
 * Applies a single-item special price within a quantity limit. It counts the current item's units
 * on ordinary lines, matching multi-unit lines by item_unitcode and other lines by item_no, and
 * finds the matching "I" plan. Up to the limit, units are repriced at Result_Price when that is
 * lower. The limit is Buy_Qty_Money, or unlimited when that is 0, further capped by what remains
 * of Add_Qty_Money after the quantity already sold to cardId. A line larger than the limit is
 * split, with the surplus appended as a reset clone.
 */
using System;
using System.Collections.Generic;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Promote
{
    public class PromoteForPS
    {
        public bool ExecForPS(List<t_rm_saleflow> listSaleFlow, List<t_rm_plan_master> lstPlan, t_rm_saleflow curSale, string cardId)
        {
            if (curSale.promote_flag.Equals("N"))
            {
                return false;
            }

            decimal allQty = 0;
            t_rm_saleflow oldSale = null;

            //统计商品数量
            foreach (t_rm_saleflow saleflow in listSaleFlow)
            {
                if (saleflow.sell_way == "C" || saleflow.sell_way == "B") continue;
                // Only lines with the same multi-unit setting as curSale are compared, so a line
                // is never matched by unit code against one matched by item number.
                if (curSale.is_muchunit == saleflow.is_muchunit)
                {
                    if ((curSale.is_muchunit && saleflow.item_unitcode.Equals(curSale.item_unitcode)) || (!curSale.is_muchunit && saleflow.item_no.Equals(curSale.item_no)))
                    {
                        allQty += saleflow.sale_qnty;
                    }
                }
            }

            if (allQty <= 0) return false;

            #region 单品促销

            t_rm_plan_master curMaster = null;
            if (curSale.is_muchunit)
            {
                // Buy_Item is upper-cased before comparing, so the plan side ignores case while
                // the sale side is compared as stored.
                curMaster = lstPlan.Find(a => a.range_flag == "I" && a.Buy_Item.ToUpper() == curSale.item_unitcode);
            }
            else
            {
                curMaster = lstPlan.Find(a => a.range_flag == "I" && a.Buy_Item.ToUpper() == curSale.item_no);
            }
            if (curMaster == null) return false;

            // A value of 0 means no per-sale limit, and decimal.MaxValue lets every matching unit
            // be repriced.
            decimal prQty = curMaster.Buy_Qty_Money == 0 ? decimal.MaxValue : curMaster.Buy_Qty_Money;

            //如果不与积分买赠同享,并且积分买赠数量大于0
            if (!AppInfo.EnableWCF && curMaster.Add_Qty_Money > 0)
            {
                // The cap applies only when AppInfo.EnableWCF is false and Add_Qty_Money is
                // positive. For example, Add_Qty_Money 10 with 7 already sold to this card leaves
                // 3, which replaces a larger limit.
                PromoteBll promote = new PromoteBll();
                Decimal tmpSoldQty = promote.GetSoldQty(curMaster.plan_no, curSale.item_no, cardId);
                Decimal remind = curMaster.Add_Qty_Money - tmpSoldQty;

                if (remind < prQty)
                {
                    prQty = remind;
                }
            }

            // A card that has used up the cap, or gone past it, gets no special price.
            if (prQty <= 0) return false;

            foreach (t_rm_saleflow saleflow in listSaleFlow)
            {
                if (saleflow.sell_way == "C" || saleflow.sell_way == "B") continue;
                if (curSale.is_muchunit == saleflow.is_muchunit)
                {
                    if ((curSale.is_muchunit && saleflow.item_unitcode.Equals(curSale.item_unitcode)) ||
                            (!curSale.is_muchunit && saleflow.item_no.Equals(curSale.item_no)))
                    {
                        if (prQty <= 0) continue;

                        //拷贝销售列表商品
                        if (saleflow.sale_qnty > prQty)
                        {
                            if (curMaster.Result_Price < saleflow.sale_price)
                            {
                                oldSale = saleflow.Clone() as t_rm_saleflow;
                                oldSale.sale_qnty = saleflow.sale_qnty - prQty;
                                // unit_qty is kept equal to sale_qnty on both parts of the split.
                                oldSale.unit_qty = oldSale.sale_qnty;
                                saleflow.sale_qnty = prQty;
                                saleflow.unit_qty = saleflow.sale_qnty;
                                PromotionHelper.SetResultToSaleflow(saleflow, curMaster.Result_Price, curMaster.plan_no);
                            }

                            // There is no break here. The remaining matching lines are passed over
                            // by the prQty check above.
                            prQty = 0;
                        }
                        else
                        {
                            if (curMaster.Result_Price < saleflow.sale_price)
                            {
                                PromotionHelper.SetResultToSaleflow(saleflow, curMaster.Result_Price, curMaster.plan_no);
                            }
                            prQty -= saleflow.sale_qnty;
                        }
                    }
                }
            }

            if (oldSale != null)
            {
                PromotionHelper.ResetSaleflow(oldSale, false);
                listSaleFlow.Add(oldSale);
            }
            return true;

            #endregion
        }
    }
}
