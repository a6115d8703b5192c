/*
 * Applies a manual promotion rule, chosen in the FrmHandPromotion dialog, to POS sale lines,
 * either across the whole order or to the current line only. ExecResultPromoteRule can first
 * refuse lines that already carry a promotion, then shows the dialog and dispatches on the chosen
 * rule's special_type to one of seven A1–A7 handlers. In whole-order mode each handler finds the
 * lines the rule's scope covers (every line, a category-code prefix, or a brand) and skips
 * sell_way "C" lines. It checks the rule's threshold against GetSaleAllAmount in that mode, or
 * against the line itself in current-line mode. It then rewrites price, money, preference amount,
 * plan number and spec_flag directly on the passed t_rm_saleflow objects. Handler rejections show
 * a MsgBox before returning false.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;

namespace EVMETOR.Renbenor.Client.POS.Bll.Promote
{
    /// <summary>
    /// 促销类
    /// </summary>
    public class PromoteForRule
    {
        /// <summary>
        /// 判断是否手工促销
        /// </summary>
        /// <param name="listSaleFlow"></param>
        /// <param name="curSaleFlow"></param>
        /// <param name="listPromotRule"></param>
        /// <returns></returns>
        public bool ExecResultPromoteRule(List<t_rm_saleflow> listSaleFlow, t_rm_saleflow curSaleFlow, List<t_rm_protion_rule> listPromotRule, bool isCalTotFlag)
        {
            // With no rules to offer, nothing can be chosen, so it returns false before any check
            // or dialog, and shows no message.
            if (listPromotRule == null || listPromotRule.Count < 1)
            {
                return false;
            }

            // When GParam.IsPosKeyPromotion is on, a manual promotion may not stack on an existing
            // one. A non-empty spec_flag marks a line as already promoted, because the pricing
            // paths write the rule's special_type into it.
            if (GParam.IsPosKeyPromotion)
            {
                if (isCalTotFlag)
                {
                    // Whole-order mode refuses if any line at all already carries a spec_flag,
                    // including lines outside the rule's scope and sell_way "C" lines.
                    if (listSaleFlow.Exists(temp => !string.IsNullOrEmpty(temp.spec_flag)))
                    {
                        MsgBox.Show("销售商品已有促销,不允许重复促销！");
                        return false;
                    }
                }
                else
                {
                    // Current-line mode checks only the chosen line, so promoted lines elsewhere
                    // in the order do not block it.
                    if (!string.IsNullOrEmpty(curSaleFlow.spec_flag))
                    {
                        MsgBox.Show("当前选择商品已有促销,不允许重复促销！");
                        return false;
                    }
                    // sell_way "C" marks the gift lines that every pricing loop below also skips.
                    if (curSaleFlow.sell_way == "C")
                    {
                        MsgBox.Show("当前选择商品为赠品,不允许重复促销！");
                        return false;
                    }
                }
            }

            // The dialog is modal and receives the full candidate list. The promotion proceeds
            // only from what it leaves in ResultProtionRuleList.
            EVMETOR.Renbenor.Client.POS.Promote.FrmHandPromotion fhm = new EVMETOR.Renbenor.Client.POS.Promote.FrmHandPromotion(listPromotRule, true);
            fhm.ShowDialog();

            List<t_rm_protion_rule> protionRuleList = new List<t_rm_protion_rule>();
            // The result is read before Dispose is called on the form. The empty List created on
            // the line above is replaced at once.
            protionRuleList = fhm.ResultProtionRuleList;
            fhm.Dispose();
            // An empty selection returns false with no message and leaves every line unchanged.
            if (protionRuleList.Count < 1)
            {
                return false;
            }

            // Only the first selected rule is applied, even if the dialog returns several.
            t_rm_protion_rule protionRule = protionRuleList[0];

            // special_type picks the calculation: A1, A3 and A4 scale prices by a rate, and A2 and
            // A5 take off a fixed amount. A6 takes an amount off once past a threshold, and A7
            // takes it off once per multiple of the threshold. A6 and A7 can instead just report a
            // voucher. Each handler receives isCalTotFlag to choose between whole-order mode and
            // current-line mode.
            switch (protionRule.special_type)
            {
                case "A1":
                    return ExecResultPromoteForA1(listSaleFlow, curSaleFlow, protionRule, isCalTotFlag);

                case "A2":
                    return ExecResultPromoteForA2(listSaleFlow, curSaleFlow, protionRule, isCalTotFlag);

                case "A3":
                    return ExecResultPromoteForA3(listSaleFlow, curSaleFlow, protionRule, isCalTotFlag);

                case "A4":
                    return ExecResultPromoteForA4(listSaleFlow, curSaleFlow, protionRule, isCalTotFlag);

                case "A5":
                    return ExecResultPromoteForA5(listSaleFlow, curSaleFlow, protionRule, isCalTotFlag);

                case "A6":
                    return ExecResultPromoteForA6(listSaleFlow, curSaleFlow, protionRule, isCalTotFlag);

                case "A7":
                    return ExecResultPromoteForA7(listSaleFlow, curSaleFlow, protionRule, isCalTotFlag);

                // An unknown special_type returns false silently, and no line is changed.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Writes a new unit price into a line and recomputes its totals from it; the rate-based
        /// handlers A1, A3 and A4 call it. The preference amount is measured from source_price, not
        /// from the line's previous price. Example: source_price 12, old sale_price 10, rate 0.8
        /// and qty 3 give sale_price 8, sale_money 24, source_money 36 and pref_amt (12 − 8) × 3 =
        /// 12.
        /// </summary>
        private void SetHandPromoteToSaleflow(t_rm_saleflow saleflow, decimal specPrice, string planNo, string specFlag)
        {
            saleflow.sale_price = specPrice;
            saleflow.sale_money = saleflow.sale_price * saleflow.sale_qnty;
            saleflow.source_money = saleflow.source_price * saleflow.sale_qnty;
            saleflow.pref_amt = (saleflow.source_price - saleflow.sale_price) * saleflow.sale_qnty;
            saleflow.plan_no = planNo;
            // Setting spec_flag is what the duplicate-promotion check in ExecResultPromoteRule
            // looks for on a later call.
            saleflow.spec_flag = specFlag;
        }

        /// <summary>
        /// 执行具体促销
        /// </summary>
        /// <returns></returns>
        private bool ExecResultPromoteForA1(List<t_rm_saleflow> listSaleFlow, t_rm_saleflow curSaleFlow, t_rm_protion_rule protionRule, bool isTotFlag)
        {
            //全微折扣
            if (isTotFlag)
            {
                // Scope code: 0 means every line, 1 means a category-prefix match (clspp_flag
                // "0"), and 2 means a brand match for any other non-empty clspp_flag. The same
                // mapping is rebuilt in each handler and in GetSaleAllAmount.
                int protionType = string.IsNullOrEmpty(protionRule.clspp_flag) ? 0 : protionRule.clspp_flag.Equals("0") ? 1 : 2;
                foreach (t_rm_saleflow temp in listSaleFlow)
                {
                    // Category matching is a prefix test: rule item_clsno "01" accepts line "0105"
                    // and rejects "0205" or "0". The length comparison comes first so that,
                    // through the short-circuit ||, Substring is not called on a code shorter than
                    // the rule's trimmed code.
                    if (protionType == 1 && (temp.item_clsno.Trim().Length < protionRule.item_clsno.Trim().Length || !temp.item_clsno.Substring(0, protionRule.item_clsno.Length).Equals(protionRule.item_clsno.Trim())))
                    {
                        continue;
                    }

                    // For brand scope, the rule's item_clsno field holds the brand that is
                    // compared with the line's item_brand.
                    if (protionType == 2 && temp.item_brand != protionRule.item_clsno)
                    {
                        continue;
                    }

                    // Gift lines keep their price and are not marked with spec_flag.
                    if (temp.sell_way == "C")
                    {
                        continue;
                    }


                    // A1 has no threshold: each covered line's current sale_price is multiplied by
                    // the rule's discount rate, so a rate of 0.9 turns 50.00 into 45.00.
                    SetHandPromoteToSaleflow(temp, temp.sale_price * protionRule.discount, protionRule.sheet_no, protionRule.special_type);
                }
            }
            else
            {
                // Current-line mode tests the same scope on the one line, but it rejects with a
                // message where the whole-order loop would skip.
                if (!string.IsNullOrEmpty(protionRule.clspp_flag))
                {
                    if (protionRule.clspp_flag.Equals("0"))
                    {
                        if (curSaleFlow.item_clsno.Trim().Length < protionRule.item_clsno.Trim().Length)
                        {
                            MsgBox.Show("当前商品选择折扣类别不匹配，不能进行折扣手工促销！");
                            return false;
                        }

                        if (!curSaleFlow.item_clsno.Substring(0, protionRule.item_clsno.Length).Equals(protionRule.item_clsno.Trim()))
                        {
                            MsgBox.Show("当前商品选择折扣类别不匹配，不能进行折扣手工促销！");
                            return false;
                        }
                    }

                    if (protionRule.clspp_flag.Equals("1") && protionRule.item_clsno != curSaleFlow.item_brand)
                    {
                        MsgBox.Show("当前商品选择品牌类别不匹配，不能进行折扣手工促销！");
                        return false;
                    }
                }

                // A1 has no threshold in this mode either; the line's current price is scaled by
                // the discount rate.
                SetHandPromoteToSaleflow(curSaleFlow, curSaleFlow.sale_price * protionRule.discount, protionRule.sheet_no, protionRule.special_type);
            }

            return true;
        }

        /// <summary>
        /// 执行具体促销
        /// </summary>
        /// <returns></returns>
        private bool ExecResultPromoteForA2(List<t_rm_saleflow> listSaleFlow, t_rm_saleflow curSaleFlow, t_rm_protion_rule protionRule, bool isTotFlag)
        {
            //按直减金额 将直减金额分摊到各个商品上
            if (isTotFlag)
            {
                // The base is the total money of the lines the rule's filter covers. Gift lines
                // are left out of it.
                decimal limitAmt = GetSaleAllAmount(listSaleFlow, curSaleFlow, protionRule, true);

                // Here discount is a money amount, not a rate. The reduction must be strictly
                // below the covered total, so the ratio computed next stays above zero.
                if (limitAmt <= protionRule.discount)
                {
                    MsgBox.Show("直减金额大于或等于消费金额，不能进行直减手工促销！");
                    return false;
                }

                int protionType = string.IsNullOrEmpty(protionRule.clspp_flag) ? 0 : protionRule.clspp_flag.Equals("0") ? 1 : 2;

                decimal radio = 1;
                // The fixed reduction is spread over covered lines in proportion to their money,
                // by scaling every price by one ratio. Example: a covered total of 200 and a
                // reduction of 50 give a ratio of 1 − 50/200 = 0.75.
                radio = 1 - protionRule.discount / limitAmt;

                foreach (t_rm_saleflow temp in listSaleFlow)
                {
                    if (protionType == 1 && (temp.item_clsno.Trim().Length < protionRule.item_clsno.Trim().Length || !temp.item_clsno.Substring(0, protionRule.item_clsno.Length).Equals(protionRule.item_clsno.Trim())))
                    {
                        continue;
                    }

                    if (protionType == 2 && temp.item_brand != protionRule.item_clsno)
                    {
                        continue;
                    }

                    if (temp.sell_way == "C")
                    {
                        continue;
                    }

                    // Continuing the example, a line with price 40 and qty 2 becomes price 30. The
                    // price is not rounded in this mode, so when each line's sale_money equals
                    // price × qty, the per-line reductions add up to the reduction amount within
                    // decimal precision.
                    temp.sale_price = temp.sale_price * radio; 
                    // pref_amt must be computed before sale_money is overwritten on the next line,
                    // because it is the old money minus the new money; in the example, 80 − 60 =
                    // 20. Unlike SetHandPromoteToSaleflow, it is measured from the line's previous
                    // money, not from source_price.
                    temp.pref_amt = temp.sale_money - temp.sale_price * temp.sale_qnty;
                    temp.sale_money = temp.sale_price * temp.sale_qnty;
                    temp.source_money = temp.source_price* temp.sale_qnty;
                    temp.plan_no = protionRule.sheet_no;
                    temp.spec_flag = protionRule.special_type;
                    
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(protionRule.clspp_flag))
                {
                    if (protionRule.clspp_flag.Equals("0"))
                    {
                        if (curSaleFlow.item_clsno.Trim().Length < protionRule.item_clsno.Trim().Length)
                        {
                            MsgBox.Show("当前商品选择折扣类别不匹配，不能进行折扣手工促销！");
                            return false;
                        }

                        if (!curSaleFlow.item_clsno.Substring(0, protionRule.item_clsno.Length).Equals(protionRule.item_clsno.Trim()))
                        {
                            MsgBox.Show("当前商品选择折扣类别不匹配，不能进行折扣手工促销！");
                            return false;
                        }
                    }

                    if (protionRule.clspp_flag.Equals("1") && protionRule.item_clsno != curSaleFlow.item_brand)
                    {
                        MsgBox.Show("当前商品选择品牌类别不匹配，不能进行直减手工促销！");
                        return false;
                    }
                }

                // Here a reduction equal to the line's money is allowed and leaves the line at
                // zero, whereas whole-order mode needs the total to exceed the reduction.
                if (curSaleFlow.sale_money < protionRule.discount)
                {
                    MsgBox.Show("直减金额大于消费金额，不能进行直减手工促销！");
                    return false;
                }

                // The unit price is rounded to 4 places, but sale_money on the next line is
                // computed exactly, so price × qty can differ slightly from money. Example: money
                // 100, qty 3 and reduction 20 give price 26.6667 and money 80, while 26.6667 × 3 =
                // 80.0001.
                curSaleFlow.sale_price = Math.Round((curSaleFlow.sale_money - protionRule.discount) / curSaleFlow.sale_qnty,4);
                curSaleFlow.sale_money = curSaleFlow.sale_money - protionRule.discount;
                curSaleFlow.source_money = curSaleFlow.source_price * curSaleFlow.sale_qnty;
                // In this mode pref_amt is simply the reduction amount, measured from the line's
                // previous money.
                curSaleFlow.pref_amt = protionRule.discount;
                curSaleFlow.plan_no = protionRule.sheet_no;
                curSaleFlow.spec_flag = protionRule.special_type;
            }

            return true;
        }

        /// <summary>
        /// 执行具体促销
        /// </summary>
        /// <returns></returns>
        private bool ExecResultPromoteForA3(List<t_rm_saleflow> listSaleFlow, t_rm_saleflow curSaleFlow, t_rm_protion_rule protionRule, bool isTotFlag)
        {
            //执行买满折
            if (isTotFlag)
            {
                // A3 first requires the covered money total, without gift lines, to reach
                // limit_amt; reaching it exactly is enough.
                decimal limitAmt = GetSaleAllAmount(listSaleFlow, curSaleFlow, protionRule, true);

                if (limitAmt < protionRule.limit_amt)
                {
                    MsgBox.Show("消费金额小于促销买满金额，不能进行买满折手工促销！");
                    return false;
                }

                int protionType = string.IsNullOrEmpty(protionRule.clspp_flag) ? 0 : protionRule.clspp_flag.Equals("0") ? 1 : 2;
                foreach (t_rm_saleflow temp in listSaleFlow)
                {
                    if (protionType == 1 && (temp.item_clsno.Trim().Length < protionRule.item_clsno.Trim().Length || !temp.item_clsno.Substring(0, protionRule.item_clsno.Length).Equals(protionRule.item_clsno.Trim())))
                    {
                        continue;
                    }

                    if (protionType == 2 && temp.item_brand != protionRule.item_clsno)
                    {
                        continue;
                    }

                    if (temp.sell_way == "C")
                    {
                        continue;
                    }

                    // Once the threshold is met, discount is used as a rate on each covered line,
                    // as in A1. Example: with limit_amt 100 and rate 0.8, a covered total of 120
                    // qualifies and every covered price drops by 20%.
                    SetHandPromoteToSaleflow(temp, temp.sale_price * protionRule.discount, protionRule.sheet_no, protionRule.special_type);
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(protionRule.clspp_flag))
                {
                    if (protionRule.clspp_flag.Equals("0"))
                    {
                        if (curSaleFlow.item_clsno.Trim().Length < protionRule.item_clsno.Trim().Length)
                        {
                            MsgBox.Show("当前商品选择折扣类别不匹配，不能进行折扣手工促销！");
                            return false;
                        }

                        if (!curSaleFlow.item_clsno.Substring(0, protionRule.item_clsno.Length).Equals(protionRule.item_clsno.Trim()))
                        {
                            MsgBox.Show("当前商品选择折扣类别不匹配，不能进行折扣手工促销！");
                            return false;
                        }
                    }

                    if (protionRule.clspp_flag.Equals("1") && protionRule.item_clsno != curSaleFlow.item_brand)
                    {
                        MsgBox.Show("当前商品选择品牌类别不匹配，不能进行买满折手工促销！");
                        return false;
                    }
                }

                // In current-line mode the threshold is checked against this line's own sale_money
                // only.
                if (curSaleFlow.sale_money < protionRule.limit_amt)
                {
                    MsgBox.Show("消费金额小于促销买满金额，不能进行买满折手工促销！");
                    return false;
                }

                SetHandPromoteToSaleflow(curSaleFlow, curSaleFlow.sale_price * protionRule.discount, protionRule.sheet_no, protionRule.special_type);
            }

            return true;
        }

        /// <summary>
        /// 执行具体促销
        /// </summary>
        /// <returns></returns>
        private bool ExecResultPromoteForA4(List<t_rm_saleflow> listSaleFlow, t_rm_saleflow curSaleFlow, t_rm_protion_rule protionRule, bool isTotFlag)
        {
            //执行件数折
            if (isTotFlag)
            {
                // With isAmt false, GetSaleAllAmount returns the summed sale_qnty of covered
                // non-gift lines, so limit_qty is compared with a piece count, not with money.
                decimal limitQty = GetSaleAllAmount(listSaleFlow, curSaleFlow, protionRule, false);

                if (limitQty < protionRule.limit_qty)
                {
                    MsgBox.Show("消费件数小于促销件数，不能进行件数折手工促销！");
                    return false;
                }

                int protionType = string.IsNullOrEmpty(protionRule.clspp_flag) ? 0 : protionRule.clspp_flag.Equals("0") ? 1 : 2;
                foreach (t_rm_saleflow temp in listSaleFlow)
                {
                    if (protionType == 1 && (temp.item_clsno.Trim().Length < protionRule.item_clsno.Trim().Length || !temp.item_clsno.Substring(0, protionRule.item_clsno.Length).Equals(protionRule.item_clsno.Trim())))
                    {
                        continue;
                    }

                    if (protionType == 2 && temp.item_brand != protionRule.item_clsno)
                    {
                        continue;
                    }

                    if (temp.sell_way == "C")
                    {
                        continue;
                    }

                    SetHandPromoteToSaleflow(temp, temp.sale_price * protionRule.discount, protionRule.sheet_no, protionRule.special_type);

                }
            }
            else
            {
                if (!string.IsNullOrEmpty(protionRule.clspp_flag))
                {
                    if (protionRule.clspp_flag.Equals("0"))
                    {
                        if (curSaleFlow.item_clsno.Trim().Length < protionRule.item_clsno.Trim().Length)
                        {
                            MsgBox.Show("当前商品选择折扣类别不匹配，不能进行折扣手工促销！");
                            return false;
                        }

                        if (!curSaleFlow.item_clsno.Substring(0, protionRule.item_clsno.Length).Equals(protionRule.item_clsno.Trim()))
                        {
                            MsgBox.Show("当前商品选择折扣类别不匹配，不能进行折扣手工促销！");
                            return false;
                        }
                    }

                    if (protionRule.clspp_flag.Equals("1") && protionRule.item_clsno != curSaleFlow.item_brand)
                    {
                        MsgBox.Show("当前商品选择品牌类别不匹配，不能进行件数折手工促销！");
                        return false;
                    }
                }

                // Current-line mode compares the line's own quantity; for example, limit_qty 3
                // accepts qty 3 and rejects qty 2.
                if (curSaleFlow.sale_qnty < protionRule.limit_qty)
                {
                    MsgBox.Show("消费件数小于促销件数，不能进行件数折手工促销！");
                    return false;
                }

                // As in A1, the quantity threshold only gates the rate; the price is scaled by
                // discount.
                SetHandPromoteToSaleflow(curSaleFlow, curSaleFlow.sale_price * protionRule.discount, protionRule.sheet_no, protionRule.special_type);

            }

            return true;
        }

        /// <summary>
        /// 执行具体促销
        /// </summary>
        /// <returns></returns>
        private bool ExecResultPromoteForA5(List<t_rm_saleflow> listSaleFlow, t_rm_saleflow curSaleFlow, t_rm_protion_rule protionRule, bool isTotFlag)
        {
            //执行买满减
            if (isTotFlag)
            {
                decimal limitAmt = GetSaleAllAmount(listSaleFlow, curSaleFlow, protionRule, true);

                // A5 needs the covered total both to reach limit_amt and to be at least the
                // reduction; both checks are inclusive.
                if (limitAmt < protionRule.limit_amt)
                {
                    MsgBox.Show("消费金额小于买满金额，不能进行买满减手工促销！");
                    return false;
                }

                // When the total equals the reduction, the ratio below becomes 0 and every covered
                // line drops to price 0.
                if (limitAmt < protionRule.discount)
                {
                    MsgBox.Show("买满减金额大于消费金额，不能进行买满减手工促销！");
                    return false;
                }

                int protionType = string.IsNullOrEmpty(protionRule.clspp_flag) ? 0 : protionRule.clspp_flag.Equals("0") ? 1 : 2;

                decimal radio = 1;
                // The reduction is spread as in A2: a total of 300 and a reduction of 30 give a
                // ratio of 0.9, so each covered price falls by 10%.
                radio = 1 - protionRule.discount / limitAmt;

                foreach (t_rm_saleflow temp in listSaleFlow)
                {
                    if (protionType == 1 && (temp.item_clsno.Trim().Length < protionRule.item_clsno.Trim().Length || !temp.item_clsno.Substring(0, protionRule.item_clsno.Length).Equals(protionRule.item_clsno.Trim())))
                    {
                        continue;
                    }

                    if (protionType == 2 && temp.item_brand != protionRule.item_clsno)
                    {
                        continue;
                    }

                    if (temp.sell_way == "C")
                    {
                        continue;
                    }

                    // The update order is the same as in A2: pref_amt reads the old sale_money
                    // before it is replaced.
                    temp.sale_price = temp.sale_price * radio;
                    temp.pref_amt = temp.sale_money - temp.sale_price * temp.sale_qnty;
                    temp.sale_money = temp.sale_price * temp.sale_qnty;
                    temp.source_money = temp.source_price* temp.sale_qnty;
                    temp.plan_no = protionRule.sheet_no;
                    temp.spec_flag = protionRule.special_type;

                }
            }
            else
            {
                if (!string.IsNullOrEmpty(protionRule.clspp_flag))
                {
                    if (protionRule.clspp_flag.Equals("0"))
                    {
                        if (curSaleFlow.item_clsno.Trim().Length < protionRule.item_clsno.Trim().Length)
                        {
                            MsgBox.Show("当前商品选择折扣类别不匹配，不能进行折扣手工促销！");
                            return false;
                        }

                        if (!curSaleFlow.item_clsno.Substring(0, protionRule.item_clsno.Length).Equals(protionRule.item_clsno.Trim()))
                        {
                            MsgBox.Show("当前商品选择折扣类别不匹配，不能进行折扣手工促销！");
                            return false;
                        }
                    }

                    if (protionRule.clspp_flag.Equals("1") && protionRule.item_clsno != curSaleFlow.item_brand)
                    {
                        MsgBox.Show("当前商品选择品牌类别不匹配，不能进行买满减手工促销！");
                        return false;
                    }
                }

                // Both the threshold here and the reduction check below use this line's money
                // only. The line is then priced as in A2's current-line mode.
                if (curSaleFlow.sale_money < protionRule.limit_amt)
                {
                    MsgBox.Show("消费金额小于买满金额，不能进行买满减手工促销！");
                    return false;
                }

                if (curSaleFlow.sale_money < protionRule.discount)
                {
                    MsgBox.Show("买满减金额大于消费金额，不能进行买满减手工促销！");
                    return false;
                }

                // Same rounding as A2: the price is rounded to 4 places while sale_money is
                // reduced by the exact amount.
                curSaleFlow.sale_price = Math.Round((curSaleFlow.sale_money - protionRule.discount) / curSaleFlow.sale_qnty, 4);
                curSaleFlow.sale_money = curSaleFlow.sale_money - protionRule.discount;
                curSaleFlow.source_money = curSaleFlow.source_price * curSaleFlow.sale_qnty;
                curSaleFlow.pref_amt = protionRule.discount;
                curSaleFlow.plan_no = protionRule.sheet_no;
                curSaleFlow.spec_flag = protionRule.special_type;
            }

            return true;
        }

        /// <summary>
        /// 执行具体促销
        /// </summary>
        /// <returns></returns>
        private bool ExecResultPromoteForA6(List<t_rm_saleflow> listSaleFlow, t_rm_saleflow curSaleFlow, t_rm_protion_rule protionRule, bool isTotFlag)
        {
            //阶梯送
            if (isTotFlag)
            {
                // A6 takes the reduction once when the covered total reaches limit_amt, however
                // far above the threshold the total is.
                decimal limitAmt = GetSaleAllAmount(listSaleFlow, curSaleFlow, protionRule, true);


                if (limitAmt < protionRule.limit_amt)
                {
                    MsgBox.Show("消费金额小于买满金额，不能进行阶梯送手工促销！");
                    return false;
                }

                // With give_type "1" the reward is a voucher. The amount is only shown in a
                // message, and true is returned with no line changed and no spec_flag set. A later
                // duplicate-promotion check therefore does not see this promotion.
                if (protionRule.give_type.Equals("1"))
                {
                    MsgBox.Show(string.Format("可赠送{0}元礼券!", protionRule.discount.ToString("0.00")));
                    return true;
                }

                int protionType = string.IsNullOrEmpty(protionRule.clspp_flag) ? 0 : protionRule.clspp_flag.Equals("0") ? 1 : 2;

                decimal radio = 1;
                // Example: a total of 150, limit_amt 100 and a reduction of 20 give a ratio of 1 −
                // 20/150, so each covered price is scaled by about 0.8667.
                radio = 1 - protionRule.discount / limitAmt;

                foreach (t_rm_saleflow temp in listSaleFlow)
                {
                    if (protionType == 1 && (temp.item_clsno.Trim().Length < protionRule.item_clsno.Trim().Length || !temp.item_clsno.Substring(0, protionRule.item_clsno.Length).Equals(protionRule.item_clsno.Trim())))
                    {
                        continue;
                    }

                    if (protionType == 2 && temp.item_brand != protionRule.item_clsno)
                    {
                        continue;
                    }

                    if (temp.sell_way == "C")
                    {
                        continue;
                    }

                    // Same update order as A2: pref_amt is taken from the old sale_money before
                    // sale_money is recomputed.
                    temp.sale_price = temp.sale_price * radio;
                    temp.pref_amt = temp.sale_money - temp.sale_price * temp.sale_qnty;
                    temp.sale_money = temp.sale_price * temp.sale_qnty;
                    temp.source_money = temp.source_price* temp.sale_qnty;
                    temp.plan_no = protionRule.sheet_no;
                    temp.spec_flag = protionRule.special_type;

                }
            }
            else
            {
                if (!string.IsNullOrEmpty(protionRule.clspp_flag))
                {
                    if (protionRule.clspp_flag.Equals("0"))
                    {
                        if (curSaleFlow.item_clsno.Trim().Length < protionRule.item_clsno.Trim().Length)
                        {
                            MsgBox.Show("当前商品选择折扣类别不匹配，不能进行折扣手工促销！");
                            return false;
                        }

                        if (!curSaleFlow.item_clsno.Substring(0, protionRule.item_clsno.Length).Equals(protionRule.item_clsno.Trim()))
                        {
                            MsgBox.Show("当前商品选择折扣类别不匹配，不能进行折扣手工促销！");
                            return false;
                        }
                    }

                    if (protionRule.clspp_flag.Equals("1") && protionRule.item_clsno != curSaleFlow.item_brand)
                    {
                        MsgBox.Show("当前商品选择品牌类别不匹配，不能进行阶梯送手工促销！");
                        return false;
                    }
                }

                // Current-line mode uses the line's own money for the threshold. For give_type "1"
                // it again only reports the voucher.
                if (curSaleFlow.sale_money < protionRule.limit_amt)
                {
                    MsgBox.Show("消费金额小于买满金额，不能进行阶梯送手工促销！");
                    return false;
                }

                if (protionRule.give_type.Equals("1"))
                {
                    MsgBox.Show(string.Format("可赠送{0}元礼券!", protionRule.discount.ToString("0.00")));
                    return true;
                }

                // The one-time reduction is taken from this line, with the price rounded to 4
                // places as in A2.
                curSaleFlow.sale_price = Math.Round((curSaleFlow.sale_money - protionRule.discount) / curSaleFlow.sale_qnty, 4);
                curSaleFlow.sale_money = curSaleFlow.sale_money - protionRule.discount;
                curSaleFlow.source_money = curSaleFlow.source_price * curSaleFlow.sale_qnty;
                curSaleFlow.pref_amt = protionRule.discount;
                curSaleFlow.plan_no = protionRule.sheet_no;
                curSaleFlow.spec_flag = protionRule.special_type;
            }

            return true;
        }

        /// <summary>
        /// 执行具体促销
        /// </summary>
        /// <returns></returns>
        private bool ExecResultPromoteForA7(List<t_rm_saleflow> listSaleFlow, t_rm_saleflow curSaleFlow, t_rm_protion_rule protionRule, bool isTotFlag)
        {
            //阶梯送
            if (isTotFlag)
            {
                // A7 gives the A6 reward again for each full multiple of limit_amt in the covered
                // total.
                decimal limitAmt = GetSaleAllAmount(listSaleFlow, curSaleFlow, protionRule, true);

                if (limitAmt < protionRule.limit_amt)
                {
                    MsgBox.Show("消费金额小于买满金额，不能进行阶梯送手工促销！");
                    return false;
                }

                // The cast truncates, so only whole multiples count. Example: a total of 350 with
                // limit_amt 100 gives 3, and a reduction of 20 then gives 60 off.
                int limitTimes = (int)(limitAmt / protionRule.limit_amt);

                // For give_type "1" the voucher shown is discount × limitTimes, 3 × 20 = 60.00 in
                // the example, and no line is changed.
                if (protionRule.give_type.Equals("1"))
                {
                    MsgBox.Show(string.Format("可赠送{0}元礼券!", (protionRule.discount * limitTimes).ToString("0.00")));
                    return true;
                }

                int protionType = string.IsNullOrEmpty(protionRule.clspp_flag) ? 0 : protionRule.clspp_flag.Equals("0") ? 1 : 2;

                decimal radio = 1;
                // Continuing the example, a ratio of 1 − 60/350 ≈ 0.8286 spreads the 60 over the
                // covered lines in proportion to their money.
                radio = 1 - protionRule.discount * limitTimes / limitAmt;

                foreach (t_rm_saleflow temp in listSaleFlow)
                {
                    if (protionType == 1 && (temp.item_clsno.Trim().Length < protionRule.item_clsno.Trim().Length || !temp.item_clsno.Substring(0, protionRule.item_clsno.Length).Equals(protionRule.item_clsno.Trim())))
                    {
                        continue;
                    }

                    if (protionType == 2 && temp.item_brand != protionRule.item_clsno)
                    {
                        continue;
                    }

                    if (temp.sell_way == "C")
                    {
                        continue;
                    }

                    temp.sale_price = temp.sale_price * radio;
                    temp.pref_amt = temp.sale_money - temp.sale_price * temp.sale_qnty;
                    temp.sale_money = temp.sale_price * temp.sale_qnty;
                    temp.source_money = temp.source_price* temp.sale_qnty;
                    temp.plan_no = protionRule.sheet_no;
                    temp.spec_flag = protionRule.special_type;

                }
            }
            else
            {
                if (!string.IsNullOrEmpty(protionRule.clspp_flag))
                {
                    if (protionRule.clspp_flag.Equals("0"))
                    {
                        if (curSaleFlow.item_clsno.Trim().Length < protionRule.item_clsno.Trim().Length)
                        {
                            MsgBox.Show("当前商品选择折扣类别不匹配，不能进行折扣手工促销！");
                            return false;
                        }

                        if (!curSaleFlow.item_clsno.Substring(0, protionRule.item_clsno.Length).Equals(protionRule.item_clsno.Trim()))
                        {
                            MsgBox.Show("当前商品选择折扣类别不匹配，不能进行折扣手工促销！");
                            return false;
                        }
                    }

                    if (protionRule.clspp_flag.Equals("1") && protionRule.item_clsno != curSaleFlow.item_brand)
                    {
                        MsgBox.Show("当前商品选择品牌类别不匹配，不能进行阶梯送手工促销！");
                        return false;
                    }
                }

                if (curSaleFlow.sale_money < protionRule.limit_amt)
                {
                    MsgBox.Show("消费金额小于买满金额，不能进行阶梯送手工促销！");
                    return false;
                }

                // Here the multiples are counted from this line's money alone; for example, money
                // 250 with limit_amt 100 gives 2.
                int limitTimes = (int)(curSaleFlow.sale_money / protionRule.limit_amt);

                // The voucher amount is again discount × limitTimes, and the line keeps its price.
                if (protionRule.give_type.Equals("1"))
                {
                    MsgBox.Show(string.Format("可赠送{0}元礼券!", (protionRule.discount * limitTimes).ToString("0.00")));
                    return true;
                }

                // The line loses discount × limitTimes, 2 × 20 = 40 in the example, and pref_amt
                // below records the same total.
                curSaleFlow.sale_price = Math.Round((curSaleFlow.sale_money - protionRule.discount * limitTimes) / curSaleFlow.sale_qnty, 4);
                curSaleFlow.sale_money = curSaleFlow.sale_money - protionRule.discount * limitTimes;
                curSaleFlow.source_money = curSaleFlow.source_price * curSaleFlow.sale_qnty;
                curSaleFlow.pref_amt = protionRule.discount * limitTimes;
                curSaleFlow.plan_no = protionRule.sheet_no;
                curSaleFlow.spec_flag = protionRule.special_type;
            }

            return true;
        }


        /// <summary>
        /// Totals the lines the rule's scope covers, leaving out sell_way "C" lines. It returns
        /// summed sale_money when isAmt is true and summed sale_qnty otherwise. The whole-order
        /// handlers use the result as the base for thresholds and ratios. If no line is covered,
        /// the result is 0.
        /// </summary>
        public decimal GetSaleAllAmount(List<t_rm_saleflow> listSaleFlow, t_rm_saleflow curSaleFlow, t_rm_protion_rule protionRule, bool isAmt)
        {
            decimal retTotMoney = new decimal(0);
            decimal retTotQnty = new decimal(0);

            // Uses the same scope mapping as the handlers: 0 for every line, 1 for a category
            // prefix, 2 for a brand.
            int protionType = string.IsNullOrEmpty(protionRule.clspp_flag) ? 0 : protionRule.clspp_flag.Equals("0") ? 1 : 2;
            //全单
            if (protionType == 0)
            {
                // Whole-order scope sums every non-gift line.
                retTotMoney = listSaleFlow.Where(t=>t.sell_way != "C").Sum(temp => temp.sale_money);

                if (!isAmt)
                {
                    // Quantity is summed only when it is asked for; otherwise retTotQnty stays 0.
                    retTotQnty = listSaleFlow.Where(t => t.sell_way != "C").Sum(temp => temp.sale_qnty);
                }
            }

            //按类
            if (protionType == 1)
            {
                foreach (t_rm_saleflow temp in listSaleFlow)
                {
                    // Category matching uses the same prefix rule as the pricing loops. Gift lines
                    // are left out, as in the pricing loops.
                    if (temp.sell_way != "C" && temp.item_clsno.Trim().Length >= protionRule.item_clsno.Length && temp.item_clsno.Substring(0, protionRule.item_clsno.Length).Equals(protionRule.item_clsno.Trim()))
                    {
                        retTotMoney += temp.sale_money;
                        if(!isAmt)
                        {
                            retTotQnty += temp.sale_qnty;
                        }
                    }
                }
            }

            //品牌
            if (protionType == 2)
            {
                // Brand scope compares item_brand with the rule's item_clsno, as the pricing loops
                // do.
                retTotMoney = listSaleFlow.Where(t => t.item_brand == protionRule.item_clsno && t.sell_way!="C").Sum(temp => temp.sale_money);

                if (!isAmt)
                {
                    retTotQnty = listSaleFlow.Where(t => t.item_brand == protionRule.item_clsno && t.sell_way != "C").Sum(temp => temp.sale_qnty);
                }
            }

            // Only one of the two totals is returned, although the money total is computed in both
            // cases.
            if (isAmt)
            {
                return retTotMoney;
            }
            else
            {
                return retTotQnty;
            }
        }
    }
}
