/*
 * Applies group special prices. For each promotion group, every item plan in it must be covered by
 * unselected, non-"C" sale lines. The number of times the group applies is the smallest whole
 * multiple of Buy_Qty_Money across its items. That many multiples of each item are marked with the
 * group number, flagged Is_Select, and repriced when Result_Price is lower. The last line is split
 * so its surplus is appended as a reset clone. Is_Select hides lines used by one group from later
 * groups in the same call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;

namespace EVMETOR.FOOD.Promote
{
    /// <summary>
    /// 买商品指定的数量X，从中选择Z个商品，做特价处理,其中机器零头按件比例享受促销价
    /// </summary>
    public class PromoteForPG
    {
        public bool ExecResultPG(List<t_rm_saleflow> listSaleflow,
                            List<t_rm_promotion_gp> lstPromotGP)
        {
            //如果符合买X个Y，将销售列表总特价商品的数量替换，查询剩下的商品列表
            //根据当前活动的优惠类型来判断购买
            Boolean IsProgContrinue = true;
            Int32 dPromotQty = 0;
            Int32 dPromotQty1 = 0;
            Decimal dSum = 0;
            Decimal tmdSum = 0;

            foreach (t_rm_promotion_gp promotGp in lstPromotGP)
            {
                // Counters are reset per group, so one group's result never carries into the next.
                IsProgContrinue = true;
                dPromotQty = 0;
                dPromotQty1 = 0;
                foreach (t_rm_plan_master master in promotGp.LstPromoteItem)
                {
                    dSum = 0;
                    foreach (t_rm_saleflow commodity in listSaleflow)
                    {
                        // 过滤掉申请价格的行
                        if ((commodity.sell_way == "C") || commodity.Is_Select == true)
                        {
                            continue;
                        }
                        if (commodity.item_no.Equals(master.Buy_Item))
                        {
                            //需要判断是否参加过促销
                            if (commodity.promote_flag.Equals("N"))
                            {
                                IsProgContrinue = false;
                                break;
                            }
                            dSum += commodity.sale_qnty;
                        }
                    }
                    if (IsProgContrinue == false)
                    {
                        dPromotQty = 0;
                        break;
                    }
                  
                    // Truncating division gives whole multiples only, so 7 units with
                    // Buy_Qty_Money 3 give 2. Any item giving 0 ends the group.
                    dPromotQty1 =  (int)(dSum / master.Buy_Qty_Money);
                    //最少满足出来当前活动里所有活动商品中一种商品
                    if (dPromotQty1 <= 0)
                    {
                        dPromotQty = 0;
                        break;
                    }
                    else
                    {
                        // Keeps the minimum across items, so items giving 2 and 3 make the group
                        // apply twice.
                        if (dPromotQty == 0)
                        {
                            dPromotQty = dPromotQty1;
                        }
                        else if (dPromotQty > dPromotQty1)
                        {
                            dPromotQty = dPromotQty1;
                        }
                    }
                }
                if (dPromotQty > 0)
                {
                    foreach (t_rm_plan_master master in promotGp.LstPromoteItem)
                    {
                        // Units of this item the group consumes. Buy_Qty_Money 3 applied twice
                        // gives 6.
                        tmdSum = master.Buy_Qty_Money * dPromotQty;
                        t_rm_saleflow commodity1 = null;
                        foreach (t_rm_saleflow commodity in listSaleflow)
                        {
                            if (tmdSum <= 0)
                            {
                                break;
                            }

                            // 过滤掉申请价格的行
                            if ((commodity.sell_way == "C") || commodity.promote_flag.Equals("N"))
                            {
                                continue;
                            }

                            //如果计算出的数量大于0 && 当前活动商品编码不为空
                            if (commodity.item_no.Equals(master.Buy_Item) && commodity.Is_Select == false)
                            {
                                // A line holding more than remains is cut to the remaining
                                // quantity, and its surplus goes to a clone. The clone is taken
                                // before pro_id and Is_Select are set on the line.
                                if (commodity.sale_qnty > tmdSum)
                                {
                                    //如果当前销售附属房里的销售数量大于课参加活动的数量，则将销售中的数量进行拷贝，
                                    //当前活动满足的数量不足清零，退出处理。
                                    commodity1 = commodity.Clone() as t_rm_saleflow;
                                    commodity1.sale_qnty = commodity.sale_qnty - tmdSum;
                                    commodity.sale_qnty = tmdSum;
                                    commodity.pro_id = master.Group_NO;
                                    commodity.Is_Select = true;
                                    if (master.Result_Price < commodity.sale_price)
                                    {
                                        PromotionHelper.SetResultToSaleflow(commodity, master.Result_Price, master.plan_no);
                                    }

                                    // At most one split happens per item, because tmdSum is 0
                                    // right after it and the next pass breaks out.
                                    tmdSum = 0;
                                }
                                else
                                {
                                    //处理当前单元
                                    commodity.pro_id = master.Group_NO;
                                    commodity.Is_Select = true;
                                    if (master.Result_Price < commodity.sale_price)
                                    {
                                        PromotionHelper.SetResultToSaleflow(commodity, master.Result_Price, master.plan_no);
                                    }

                                    tmdSum -= commodity.sale_qnty;
                                }
                            }
                        }
                        //如果促销剩余商品有需要加进销售附属行
                        if (commodity1 != null)
                        {
                            PromotionHelper.ResetSaleflow(commodity1, false);
                            listSaleflow.Add(commodity1);
                        }
                    }
                }
            }
            return true;
        }
    }
}
