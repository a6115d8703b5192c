/*
 * Applies a single-item special price to every second unit. It counts the current item's units
 * across ordinary lines, skipping "C" and "B" lines, and takes half of that count rounded down.
 * That many units are repriced at the plan's Result_Price when it is lower than the line price. A
 * line larger than the remaining count is split: the repriced part stays in place and the rest is
 * appended as a reset clone.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Promote
{
    /// <summary>
    /// 任何两个商品，其中a商品每两个做特价处理
    /// </summary>
    public class PromoteForPE
    {
        public bool ExecForPE(List<t_rm_saleflow> listSaleFlow, List<t_rm_plan_master> lstPlan, t_rm_saleflow curSale)
        {
            //当前商品参加过促销不再参加
            if (curSale.promote_flag.Equals("N"))
            {
                // A promote_flag of "N" keeps the current line out of this promotion entirely.
                return false;
            }
            decimal allQty = 0; 
            t_rm_saleflow oldSale = null;

            //统计商品数量
            foreach (t_rm_saleflow saleflow in listSaleFlow)
            {
                if (saleflow.sell_way == "C" || saleflow.sell_way == "B" || !saleflow.item_no.Equals(curSale.item_no)) continue;
                allQty += saleflow.sale_qnty;
            }

            if (allQty == 1 || allQty == 0) return false;

            //计算打几折
            Decimal prQty = (Decimal)(int)(allQty / 2);
            if (prQty <= 0) return false;

            #region 单品促销

            // Only a single-item plan ("I") whose Buy_Item equals this item number applies.
            // Without one, nothing changes.
            t_rm_plan_master curMaster = lstPlan.Find(a => a.range_flag == "I" && a.Buy_Item == curSale.item_no);
            if (curMaster == null) return false;
            foreach (t_rm_saleflow saleflow in listSaleFlow)
            {
                if (saleflow.sell_way == "C" || saleflow.sell_way == "B" || !saleflow.item_no.Equals(curSale.item_no) || prQty <= 0) continue;

                //拷贝销售列表商品
                if (saleflow.sale_qnty > prQty)
                {
                    // If the plan price is not lower, the line is left unsplit and unchanged, but
                    // the count still ends here.
                    if (curMaster.Result_Price < saleflow.sale_price)
                    {
                        oldSale = saleflow.Clone() as t_rm_saleflow;
                        oldSale.sale_qnty = saleflow.sale_qnty - prQty;
                        saleflow.sale_qnty = prQty;

                        PromotionHelper.SetResultToSaleflow(saleflow, curMaster.Result_Price, curMaster.plan_no);
                    }

                    prQty = 0;
                    break;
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
