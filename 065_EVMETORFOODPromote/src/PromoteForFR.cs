/*
 * Spreads one reduction amount over the qualifying sale lines of a plan in two passes. The
 * reduction is Result_Price, multiplied by the number of whole Buy_Qty_Money steps that fit in
 * AllSaleAmt; rules FS and MS always multiply, while FR and MR multiply only when Multiple_Flag is
 * "1". The first pass prices each qualifying line at sale_price times (1 - reduction / SaleAmt)
 * and sums the money each line actually gave up. If that sum falls short of the reduction, a
 * second pass using the same filters takes the remainder from one qualifying line.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.FOOD.Promote
{
    public class PromoteForFR
    {
        public bool ExecResultFR(List<EVMETOR.FOOD.Base.t_rm_saleflow> listSaleFlow, EVMETOR.FOOD.Base.t_rm_plan_master master)
        {
            decimal resultPrice = master.Result_Price;
            decimal specPrice = 0;
            decimal sumBackValue = 0;

            decimal allSaleAmt = master.AllSaleAmt;
            decimal saleAmt = master.SaleAmt;

            if (master.rule_no == "FS" || master.rule_no == "MS")
            {
                // The ratio is truncated to a whole count, e.g. AllSaleAmt 250 with Buy_Qty_Money
                // 100 gives 2, so a reduction of 30 becomes 60; Buy_Qty_Money must be non-zero,
                // because decimal division by zero throws.
                int sendCount = (int)(allSaleAmt / master.Buy_Qty_Money);
                // When less than one full step fits, sendCount is 0 and the single reduction is
                // kept rather than dropping to zero.
                if (sendCount > 0)
                    resultPrice = resultPrice * sendCount;
            }
            else if (master.rule_no == "FR" || master.rule_no == "MR")
            {
                if (master.Multiple_Flag == "1")
                {
                    int sendCount = (int)(allSaleAmt / master.Buy_Qty_Money);
                    if (sendCount > 0)
                        resultPrice = resultPrice * sendCount;
                }
            }

            // A non-positive SaleAmt is rejected before it is used as a divisor; no line has been
            // touched at this point.
            if (saleAmt <= 0)
                return false;

            // randVal is the fraction of each price that is kept, e.g. SaleAmt 200 with a
            // reduction of 60 gives 1 - 0.3 = 0.7, so every qualifying line drops to 70% of its
            // sale_price.
            decimal randVal = 1 - resultPrice / saleAmt;

            // Rejects a reduction larger than SaleAmt (randVal below 0) and a zero or negative
            // reduction (randVal 1 or more); either way the lines are left unchanged.
            if (randVal < 0 || randVal >= 1)
                return false;

            decimal sum_Totalback_fr = 0; //特价后处理金额
            // Records the lines changed in this pass, so the second pass can still admit them
            // after their sale_price has fallen below source_price.
            List<EVMETOR.FOOD.Base.t_rm_saleflow> discountedFR = new List<EVMETOR.FOOD.Base.t_rm_saleflow>();

            foreach (EVMETOR.FOOD.Base.t_rm_saleflow saleFlow in listSaleFlow)
            {
                //禁用和特价直接不参与
                if (saleFlow.sell_way == "C" || saleFlow.is_sale_gift)
                    continue;

                //如果为TRUE，则是所有商品都能享受特价优惠；如果为FALSE，则特价商品原价购买且不记入满额
                if (EVMETOR.FOOD.Promote.GPromote.IsSpePriceJoinFull == false && saleFlow.sale_price < saleFlow.source_price)
                    continue;

                if (saleFlow.promote_flag.Equals("N"))
                    continue;

                if (master.range_flag != "A")
                {

                    // For rules MR and MS, brand and class matching switches from a
                    // case-insensitive prefix test against Buy_Item to PromotionHelper.IsExists.
                    bool flagNT = false;
                    if (master.rule_no.Equals("MR") || master.rule_no.Equals("MS"))
                    {
                        flagNT = true;
                    }

                    if (master.range_flag == "B")
                    {
                        if (flagNT)
                        {
                            if (!PromotionHelper.IsExists(saleFlow.item_brand, master.Buy_Item))
                            {
                                continue;
                            }
                        }
                        else
                        {
                            if (!saleFlow.item_brand.ToUpper().StartsWith(master.Buy_Item.ToUpper()))
                            {
                                continue;
                            }
                        }
                    }
                    else if (master.range_flag == "C")
                    {
                        if (flagNT)
                        {
                            if (!PromotionHelper.IsExists(saleFlow.item_clsno, master.Buy_Item))
                            {
                                continue;
                            }
                        }
                        else
                        {
                            if (!saleFlow.item_clsno.ToUpper().StartsWith(master.Buy_Item.ToUpper()))
                            {
                                continue;
                            }
                        }
                    }
                    else if (master.range_flag == "I")
                    {
                        // Item range needs an exact case-insensitive match here, unlike the prefix
                        // test used in PromoteForDA.
                        if (!saleFlow.item_no.ToUpper().Equals(master.Buy_Item.ToUpper()))
                        {
                            continue;
                        }
                    }
                    else if (master.range_flag == "M")
                    {
                        // Mixed range checks the line's class and brand against DtMixRange, using
                        // the cross-purchase variant when cross_flag is "1".
                        if (master.cross_flag == "1")//交叉购买时的条件判断
                        {
                            if (!PromotionHelper.IsExistsForCrossCB(master.DtMixRange, saleFlow.item_clsno, saleFlow.item_brand))
                                continue;
                        }
                        else
                        {                            
                            if (!PromotionHelper.IsExists(master.DtMixRange, saleFlow.item_clsno, saleFlow.item_brand))
                                continue;
                        }
                    }                    
                   
                }

                // sale_money is read before and after SetResultToSaleflow, so the amount taken off
                // is measured on the line itself rather than computed from randVal.
                decimal beforePromotionMoney = saleFlow.sale_money;//促销前的金额

                specPrice = saleFlow.sale_price * randVal;

               
                PromotionHelper.SetResultToSaleflow(saleFlow, specPrice, master.plan_no);
                saleFlow.IsSpecFlagFR = true;
                discountedFR.Add(saleFlow);

                decimal afterPromotionMoney = saleFlow.sale_money;//促销后的金额

                // E.g. a line whose sale_money goes from 100 to 70 adds 30 to the running total.
                sum_Totalback_fr += (beforePromotionMoney - afterPromotionMoney);
            }


            // Only a shortfall is corrected: if the lines together gave up less than the
            // reduction, the gap is taken from a single line, and an overshoot is left as it is.
            if (resultPrice - sum_Totalback_fr > 0)
            {
                decimal lastAmt = resultPrice - sum_Totalback_fr;
                foreach (EVMETOR.FOOD.Base.t_rm_saleflow saleFlow in listSaleFlow)
                {
                    //禁用和特价直接不参与
                    if (saleFlow.sell_way == "C" || saleFlow.is_sale_gift)
                        continue;

                    //如果为TRUE，则是所有商品都能享受特价优惠；如果为FALSE，则特价商品原价购买且不记入满额
                    if (EVMETOR.FOOD.Promote.GPromote.IsSpePriceJoinFull == false && saleFlow.sale_price < saleFlow.source_price && !discountedFR.Contains(saleFlow))
                        continue;

                    if (saleFlow.promote_flag.Equals("N"))
                        continue;

                    if (master.range_flag != "A")
                    {
                        bool flagNT = false;
                        if (master.rule_no.Equals("MR") || master.rule_no.Equals("MS"))
                        {
                            flagNT = true;
                        }

                        if (master.range_flag == "B")
                        {
                            if (flagNT)
                            {
                                if (!PromotionHelper.IsExists(saleFlow.item_brand, master.Buy_Item))
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                if (!saleFlow.item_brand.ToUpper().StartsWith(master.Buy_Item.ToUpper()))
                                {
                                    continue;
                                }
                            }
                        }
                        else if (master.range_flag == "C")
                        {
                            if (flagNT)
                            {
                                if (!PromotionHelper.IsExists(saleFlow.item_clsno, master.Buy_Item))
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                if (!saleFlow.item_clsno.ToUpper().StartsWith(master.Buy_Item.ToUpper()))
                                {
                                    continue;
                                }
                            }
                        }
                        else if (master.range_flag == "I")
                        {
                            if (!saleFlow.item_no.ToUpper().Equals(master.Buy_Item.ToUpper()))
                            {
                                continue;
                            }
                        }
                        else if (master.range_flag == "M")
                        {
                            if (master.cross_flag == "1")//交叉购买时的条件判断
                            {
                                if (!PromotionHelper.IsExistsForCrossCB(master.DtMixRange, saleFlow.item_clsno, saleFlow.item_brand))
                                    continue;
                            }
                            else
                            {
                                if (!PromotionHelper.IsExists(master.DtMixRange, saleFlow.item_clsno, saleFlow.item_brand))
                                    continue;
                            }
                        }                     
                    }

                    // Only a line whose sale_money strictly exceeds the remainder takes it, so no
                    // line reaches zero or below; if no line is large enough, the remainder stays
                    // unapplied.
                    if (saleFlow.sale_money > lastAmt)
                    {
                        saleFlow.sale_money -= lastAmt;                       
                        // sale_price is rederived from the new total so price times quantity still
                        // equals sale_money, e.g. 70 - 0.5 = 69.5 over 2 units gives 34.75;
                        // sale_qnty must be non-zero.
                        saleFlow.sale_price = saleFlow.sale_money / saleFlow.sale_qnty;
                        // pref_amt becomes the line's whole discount against source_price,
                        // covering both the first-pass reduction and this remainder.
                        saleFlow.pref_amt = (saleFlow.source_price - saleFlow.sale_price) * saleFlow.sale_qnty;
                        // Stops after one line, so the remainder is taken exactly once.
                        break;
                    }
                }
            }

            // Returns true once pricing has run, even if no line qualified or no line could absorb
            // the remainder.
            return true;
        }

    }

}
