/*
 * Applies a special-price promotion, flagged "ps", to every sale line that carries the same item
 * as the given line, using the plans in listSpecPrice. ExecForPS first picks the cheapest plan the
 * customer qualifies for and asks the cashier before using a coupon plan. It then works out how
 * many units may still get the special price and walks the sale lines, repricing them until that
 * allowance runs out. A line larger than the allowance is split: it keeps the allowed units, and a
 * clone carrying the excess is reset and appended to listSaleFlow. The passed list and its lines
 * are changed in place.
 */
using System;
using System.Collections.Generic;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Common;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.Client.POS.Bll.Promote
{
    public class PromoteForPS
    {
        /// <summary>
        /// Returns false with no line changed when the line is not promotable, no plan of
        /// special_type "0" matches the item, no plan fits the customer, the cashier declines the
        /// coupon, or the allowance is already used up; vipInfo may be null when there is no
        /// member.
        /// </summary>
        public Boolean ExecForPS(List<t_rm_saleflow> listSaleFlow, List<t_rm_spec_price> listSpecPrice, t_rm_saleflow curSaleFlow, t_rm_vip_info vipInfo)
        {
            #region
            //当前单品参与促销，再处理。
            if (curSaleFlow.promote_flag.Equals("N")) return false;

            decimal hasQnty = new decimal(0);
            decimal hasSpecQnty = new decimal(0);
            t_rm_saleflow newSaleFlow = null;

            //查找当前商品的特价促销方案
            List<t_rm_spec_price> curSpePriceArr = listSpecPrice.FindAll(delegate(t_rm_spec_price temp) { return temp.item_no == curSaleFlow.item_no && temp.special_type == "0"; });
            // FindAll returns an empty list rather than null, so the Count check is what ends the
            // method for an item without a plan.
            if (curSpePriceArr == null || curSpePriceArr.Count == 0) return false;

            t_rm_spec_price curSpePrice = null;
            foreach (t_rm_spec_price spPriceInfo in curSpePriceArr)
            {
                // An empty vip_type puts no customer restriction on the plan; "N" accepts only
                // customers without a card number, "Y" accepts any customer with a non-blank card
                // number, and any other value must equal the customer's card_type.
                if (!spPriceInfo.vip_type.Equals(string.Empty))//限制会员特价判断
                {
                    if (spPriceInfo.vip_type == "N")//普通顾客
                    {
                        if (vipInfo != null && vipInfo.card_id.Trim().Length > 0) continue;
                    }
                    else if (spPriceInfo.vip_type == "Y")//所有会员
                    {
                        if (vipInfo == null) continue;
                        // The empty block is the accepting case; a blank card number skips the
                        // plan.
                        if (!string.IsNullOrEmpty(vipInfo.card_id.Trim())) { }
                        else continue;

                    }
                    else//会员外类型
                    {
                        if (vipInfo == null || vipInfo.card_type !=spPriceInfo.vip_type) continue;
                    }
                }
                // Keeps the lowest spe_price among qualifying plans; on a tie the plan found first
                // stays, so prices 8, 6, 6 select the first 6.
                if (curSpePrice != null)
                {
                    curSpePrice = curSpePrice.spe_price > spPriceInfo.spe_price ? spPriceInfo : curSpePrice;
                }
                else
                {
                    curSpePrice = spPriceInfo;
                }
            }

            //如果没有满足会员的促销
            if (curSpePrice == null) return false;

            // The coupon prompt appears only for a positive quantity; with a zero or negative
            // quantity the coupon plan is used without asking.
            if (curSpePrice.gift_item.Equals("1") && curSaleFlow.sale_qnty > 0 )
            {
                if( MsgBox.ShowYesNo("是否使用[特价促销]优惠券?") == DialogResult.No)
                    return false;
            }

            ////用于判断商品先前参与促销活动的数量
            List<t_rm_saleflow> SaleFlowArr = listSaleFlow;

            //计算：已经参加促销的商品数量SaleFlowArr里设计的物品的数量
            foreach (t_rm_saleflow ps in SaleFlowArr)
            {
                // Lines with sell_way "C" are left out of this count and out of the repricing loop
                // below.
                if (ps.sell_way == "C") continue;

                if (!ps.item_no.ToUpper().Equals(curSaleFlow.item_no.ToUpper())) continue;

                hasQnty += ps.sale_qnty;
                // hasSpecQnty is the number of units of this item already on the sale at a special
                // price, compared with the allowance below.
                hasSpecQnty += ps.spec_flag.Equals("ps") ? ps.sale_qnty : 0;
            }

            #region 数量计算
            decimal spePriceQnty = 0;
            decimal limitedQnty = 0;
            decimal alreadySoldQnty = new decimal(0);
            // A zero per-sale quantity or overall limit means no cap and becomes 9999; the
            // allowance is the smaller of the per-sale quantity and what remains of the overall
            // limit after sold_qty, e.g. sale_qty 5, limited_qty 20, sold_qty 17 gives min(5, 3) =
            // 3.
            spePriceQnty = curSpePrice.sale_qty == 0 ? 9999 : curSpePrice.sale_qty;
            limitedQnty = curSpePrice.limited_qty == 0 ? 9999 : curSpePrice.limited_qty;
            alreadySoldQnty = curSpePrice.sold_qty;

            if (limitedQnty > 0)
            {
                limitedQnty = limitedQnty - alreadySoldQnty;
                if (limitedQnty < spePriceQnty)
                {
                    spePriceQnty = limitedQnty;
                }
            }
            // strMsg holds the split notice shown after the loop; the two checks below stop when
            // the special units on the sale exactly equal the allowance and the current line is
            // unflagged or flagged "pv".
            string strMsg = string.Empty;
            //促销活动中设置的当前商品参与促销的数量上限已到达
            if (spePriceQnty == hasSpecQnty&&curSaleFlow.spec_flag.Equals(string.Empty))
            {
                return false;//不做促销处理，退出
              
            }

            if (spePriceQnty == hasSpecQnty && curSaleFlow.spec_flag.Equals("pv"))
            {
                return false;//不做促销处理，退出
            }
            #endregion
            #region 修改saleflow表
            //SaleFlowArr设计的单品中开始循环，以便修改价格
            foreach (t_rm_saleflow ps in listSaleFlow)
            {
                if (ps.sell_way == "C") continue;

                // Item numbers match case-insensitively and lines are handled in list order, each
                // consuming allowance; once the allowance reaches zero the remaining lines are
                // skipped.
                if (ps.item_no.Equals(curSaleFlow.item_no, StringComparison.CurrentCultureIgnoreCase) && spePriceQnty > 0)
                {
                    #region
                    //已参与上限计算 - 数量超
                    if (ps.sale_qnty > spePriceQnty)
                    {
                        // The line exceeds the allowance left: a cheaper special price gives the
                        // allowed units the special price, while the clone, taken before
                        // repricing, carries the excess; when the special price is higher, the
                        // line stays as it is.
                        if (curSpePrice.spe_price < ps.sale_price)
                        {

                            // 克隆出一条相同的记录
                            newSaleFlow = ps.Clone() as t_rm_saleflow;
                            newSaleFlow.sale_qnty = ps.sale_qnty - spePriceQnty;

                            if (curSpePrice.discount != 0) ps.dec_rate = curSpePrice.discount;

                            ps.sale_qnty = spePriceQnty;
                            ////设置单品的价格和参与的促销号
                            PromotionHelper.SetResultToSaleflow(ps, curSpePrice.spe_price, curSpePrice.sheet_no, "ps");
                            strMsg = "当前商品[ {0} ]特价超过促销特价限量数量！\r\n说明：商品[ {0} ]促销特价每单限量数量为{1},全场限量{2}!超出限量部分按原价销售！";
                            strMsg = string.Format(strMsg, ps.item_no.Trim(), spePriceQnty, limitedQnty);
                            // Zeroing the allowance ends repricing, so at most one line is split
                            // per call.
                            spePriceQnty = 0;

                        }
                        //特值不如商品价格低
                        else if (curSpePrice.spe_price == ps.sale_price && ps.spec_flag == "ps")
                        {

                            // 克隆出一条相同的记录
                            newSaleFlow = ps.Clone() as t_rm_saleflow;

                            // The excess is the line quantity minus the allowance left for it.
                            // E.g. allowance 5, 3 already used by earlier "ps" lines and this
                            // line at 4: the line keeps the remaining 2 special units.
                            newSaleFlow.sale_qnty = ps.sale_qnty - spePriceQnty;
                            // A line already at this special price is split the same way, but here
                            // the clone is set back to source_price and its flag is cleared.
                            newSaleFlow.sale_price = newSaleFlow.source_price;
                            newSaleFlow.spec_flag = string.Empty;
                            if (curSpePrice.discount != 0) ps.dec_rate = curSpePrice.discount;

                            ////设置单品的价格和参与的促销号
                            ps.sale_qnty = spePriceQnty;
                            PromotionHelper.SetResultToSaleflow(ps, curSpePrice.spe_price, curSpePrice.sheet_no, "ps");
                            strMsg = "当前商品[ {0} ]特价超过促销特价限量数量！\r\n说明：商品[ {0} ]促销特价每单限量数量为{1},全场限量{2}!超出限量部分按原价销售！";
                            strMsg = string.Format(strMsg, ps.item_no.Trim(), spePriceQnty, limitedQnty);
                            spePriceQnty = 0;

                        }

                    }
                    //未参与上限计算 - 数量不足
                    else
                    {
                        ////商品特价 == 商品的价格 && 商品参与促销 - 不处理
                        if (curSpePrice.spe_price == ps.sale_price && ps.spec_flag.Equals("ps"))
                        {
                            // A line already promoted at this price only uses up allowance, a line
                            // priced above the special price is repriced and uses it up, and any
                            // other line is left alone; e.g. allowance 5 with lines of 2 and 4:
                            // the 2 leaves 3, then the 4 is split into 3 and 1.
                            spePriceQnty -= ps.sale_qnty;
                            if (curSpePrice.discount != 0) ps.dec_rate = curSpePrice.discount;
                        }
                        else if (curSpePrice.spe_price < ps.sale_price)
                        {
                            if (curSpePrice.discount != 0) ps.dec_rate = curSpePrice.discount;
                            ////设置单品的价格和参与的促销号
                            PromotionHelper.SetResultToSaleflow(ps, curSpePrice.spe_price, curSpePrice.sheet_no, "ps");
                            spePriceQnty -= ps.sale_qnty;
                        }
                    }
                    #endregion

                }
            }



            // The single clone gets the plan discount, is reset by ResetSaleflow, is appended at
            // the end of the list, and the cashier sees the notice.
            if (newSaleFlow != null)
            {
                if (curSpePrice.discount != 0) newSaleFlow.dec_rate = curSpePrice.discount;
                PromotionHelper.ResetSaleflow(newSaleFlow, false);
                listSaleFlow.Add(newSaleFlow);

                MsgBox.Show(strMsg);
            }
            #endregion

            // True means the checks passed, even when no line changed price.
            return true;

            #endregion
        }
        
    }

  
}
