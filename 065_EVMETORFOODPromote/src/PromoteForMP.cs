/*
 * Turns some in-range sale lines into free gifts. Non-gift lines in the plan's brand, class or
 * mixed range are sorted from the highest price to the lowest and walked until Buy_Qty_Money units
 * are reached. From that point back toward the dearest line, Result_Price units are picked as
 * gifts. Picked quantities are taken off the original lines, and lines that are used up are
 * removed. A clone per item is then added back as a zero-priced "C" line tied to the plan. It
 * returns false without changes when no line matches or the purchase or gift count is not met.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Promote
{
    /// <summary>
    /// 指定商品或者商品子集里的商品组合特价所有商品里购买的商品里价格高的商品算
    /// 买X个Y赠Z个价格大于Y的商品
    /// </summary>
    public class PromoteForMP
    {
        /// <summary>
        /// 按价格从高到低排列范围商品，满足购买数量后，将指定数量的商品转为赠品
        /// </summary>
        /// <param name="listSaleFlow"></param>
        /// <param name="master"></param>
        /// <returns></returns>
        public bool ExecResultFR(List<t_rm_saleflow> listSaleFlow, t_rm_plan_master master)
        {
            //得到活动对应的非赠送范围商品
            var relatedFlows = listSaleFlow.FindAll(a => a.sell_way != "C" && !a.is_sale_gift &&
                (master.range_flag == "B" ? PromotionHelper.IsExists(a.item_brand, master.Buy_Item) :
                    (master.range_flag == "C" ? PromotionHelper.IsExists(a.item_clsno, master.Buy_Item) :
                        (master.range_flag == "M" && (master.cross_flag == "1" ? PromotionHelper.IsExistsForCrossCB(master.DtMixRange, a.item_clsno, a.item_brand) : PromotionHelper.IsExists(master.DtMixRange, a.item_clsno, a.item_brand))))));

            // Result_Price serves here as the number of units to give away, so a value under 1
            // means nothing to give. SaleQty must reach Buy_Qty_Money.
            if (relatedFlows == null || relatedFlows.Count < 1 || master.Buy_Qty_Money > master.SaleQty || master.Result_Price < 1)
            {
                return false;
            }

            // Sorting a copy keeps relatedFlows in its original order for the deduction pass
            // below.
            t_rm_saleflow[] arrCommdities = relatedFlows.ToArray();

            //排序
            for (int i = 0; i < arrCommdities.Length; i++)
            {
                // Swap sort into descending sale_price order, so index 0 holds the dearest line.
                for (int j = i + 1; j < arrCommdities.Length; j++)
                {
                    if (arrCommdities[j].sale_price > arrCommdities[i].sale_price)
                    {
                        t_rm_saleflow tmp = arrCommdities[j];
                        arrCommdities[j] = arrCommdities[i];
                        arrCommdities[i] = tmp;
                    }
                }
            }

            //返回 商品编码 退货数量
            Dictionary<string, decimal> items = new Dictionary<string, decimal>();
            //返回 商品编码 需要添加的商品
            Dictionary<string, t_rm_saleflow> commodities = new Dictionary<string, t_rm_saleflow>();

            //统计买商品的范围
            decimal sum = 0;
            int curIndex = 0;
            // Finds the first index where the running quantity reaches Buy_Qty_Money. For example,
            // quantities 1, 2, 3 with Buy_Qty_Money 3 stop at index 1. If the sum never reaches
            // it, curIndex stays 0.
            for (int i = 0; i < arrCommdities.Length; i++)
            {
                sum += arrCommdities[i].sale_qnty;
                if (sum >= master.Buy_Qty_Money)
                {
                    curIndex = i;
                    break;
                }
            }

            decimal itemQty = master.Result_Price;
            decimal curQty = 0;
            //从前往前寻找需要赠送的商品
            for (int i = curIndex; i >= 0; i--)
            {
                // Each line gives its whole quantity, or only what is left of the gift count. For
                // example, a gift count of 2 over lines of 1 and 3 takes 1, then 1.
                if (itemQty <= 0) break;

                curQty = 0;
                if (items.TryGetValue(arrCommdities[i].item_no, out curQty))
                {
                    items[arrCommdities[i].item_no] = curQty + (itemQty - arrCommdities[i].sale_qnty >= 0 ? arrCommdities[i].sale_qnty : itemQty);
                }
                else
                {
                    items.Add(arrCommdities[i].item_no, itemQty - arrCommdities[i].sale_qnty >= 0 ? arrCommdities[i].sale_qnty : itemQty);
                    // Only the first line met per item is cloned, so the gift line copies that
                    // line's fields.
                    commodities.Add(arrCommdities[i].item_no, arrCommdities[i].Clone() as t_rm_saleflow);
                }

                itemQty -= arrCommdities[i].sale_qnty;
            }

            //赠品范围后无商品了，买者自掏腰包
            if (itemQty > 0)
            {
                // When the lines up to curIndex hold too few units, the rest come from cheaper
                // lines after curIndex. The step subtracts each line's quantity after it has been
                // counted.
                for (int i = curIndex + 1; i < arrCommdities.Length && itemQty > 0; itemQty -= arrCommdities[i].sale_qnty, i++)
                {
                    curQty = 0;
                    if (items.TryGetValue(arrCommdities[i].item_no, out curQty))
                    {
                        items[arrCommdities[i].item_no] = curQty + (itemQty - arrCommdities[i].sale_qnty >= 0 ? arrCommdities[i].sale_qnty : itemQty);
                    }
                    else
                    {
                        items.Add(arrCommdities[i].item_no, itemQty - arrCommdities[i].sale_qnty >= 0 ? arrCommdities[i].sale_qnty : itemQty);
                        commodities.Add(arrCommdities[i].item_no, arrCommdities[i].Clone() as t_rm_saleflow);
                    }
                }
            }

            List<t_rm_saleflow> removes = new List<t_rm_saleflow>();
            foreach (var item in items)
            {
                removes.Clear();
                // Deducts the gift quantity from matching original lines in list order. A line
                // larger than what remains is reduced, and smaller or equal lines are queued for
                // removal from both lists.
                itemQty = item.Value;
                //退货
                for (int i = 0; i < relatedFlows.Count && itemQty > 0; i++)
                {
                    if (relatedFlows[i].item_no == item.Key)
                    {
                        if (relatedFlows[i].sale_qnty > itemQty)
                        {
                            relatedFlows[i].sale_qnty -= itemQty;
                            itemQty = 0;
                        }
                        else
                        {
                            itemQty -= relatedFlows[i].sale_qnty;
                            removes.Add(relatedFlows[i]);
                        }
                    }
                }

                // Removal waits until after the loop, so relatedFlows is not changed while it is
                // being indexed.
                foreach (var remove in removes)
                {
                    relatedFlows.Remove(remove);
                    listSaleFlow.Remove(remove);
                }

                t_rm_saleflow saleRow = null;
                if (commodities.TryGetValue(item.Key, out saleRow))
                {
                    if (saleRow != null)
                    {                           
                        saleRow.sell_way = "C";
                        saleRow.sale_qnty = item.Value;

                        //设置销售列表信息
                        decimal res = 0;

                        // The clone is passed a price of 0 and the plan number before it is
                        // appended as the gift line.
                        PromotionHelper.SetResultToSaleflow(saleRow, res, master.plan_no);
                        listSaleFlow.Add(saleRow);
                    }
                }
            }
            return true;
        }
    }
}
