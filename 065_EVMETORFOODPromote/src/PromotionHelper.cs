/*
 * Static helpers that apply promotion plans to a list of sale lines. ExecResultOfPLU,
 * ExecResultOfTOT and ExecResultOfPG pick a processor class by rule code and hand it the sale
 * lines and plan data. GetConditionPlan narrows a plan list in place: it totals the matching sale
 * lines for each plan, stores the totals and a pass flag on the plan, drops plans below their
 * threshold, and then keeps only the highest threshold among plans that share a rule, item and
 * range. ResetSaleflow and SetResultToSaleflow recompute a line's money fields from its prices and
 * quantity. The IsExists overloads and IsExistsForCrossCB do the case-insensitive prefix matching
 * of class and brand codes that GetConditionPlan relies on.
 */
namespace EVMETOR.FOOD.Promote
{
    using EVMETOR.FOOD.Base;
    using System;
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// <para>the class of promote process public interface</para>
    /// </summary>
    public static class PromotionHelper
    {
        /// <summary>
        /// <para>查询单品促销 (单品促销)</para>
        /// </summary>
        /// <param name="listSaleFlow">销售流水集合</param>
        /// <param name="lstPlan">方案主表集合</param>
        /// <param name="ruleNo">促销规则</param>
        /// <param name="curSale">销售流水实体</param>
        /// <param name="isNsNz">非库存销售 非整非零销售类型</param>
        /// <param name="cardId">会员号</param>
        /// <returns>true:成功 false:失败</returns>
        public static bool ExecResultOfPLU(List<t_rm_saleflow> listSaleFlow, List<t_rm_plan_master> lstPlan, string ruleNo, t_rm_saleflow curSale, bool isNsNz, string cardId)
        {
            // A rule code that matches no case runs no processor and leaves the sale lines
            // untouched. Only the PS path receives cardId, and only the DQ path receives isNsNz.
            switch (ruleNo)
            {
                case "DD":
                    PromoteForDD promoteProcessor = new PromoteForDD();
                    promoteProcessor.ExecForDD(listSaleFlow, lstPlan, curSale);
                    break;
                case "DT":
                    PromoteForDT promoteForDT = new PromoteForDT();
                    promoteForDT.ExecForDT(listSaleFlow, lstPlan, curSale);
                    break;

                case "PT":
                    PromoteForPT promoteForPT = new PromoteForPT();
                    promoteForPT.ExecForPT(listSaleFlow, lstPlan, curSale);
                    break;

                case "PS":
                    PromoteForPS promoteForPS = new PromoteForPS();
                    promoteForPS.ExecForPS(listSaleFlow, lstPlan, curSale, cardId);
                    break;
                // DQ is handled by the same processor class as DD, through its separate ExecForDQ
                // entry point.
                case "DQ":
                    PromoteForDD promoteProcessorD = new PromoteForDD();
                    promoteProcessorD.ExecForDQ(listSaleFlow, lstPlan, curSale, isNsNz);
                    break;
                case "PE":
                    PromoteForPE promoteForPE = new PromoteForPE();
                    promoteForPE.ExecForPE(listSaleFlow, lstPlan, curSale);
                    break;
                case "PQ":
                    PromoteForPQ promoteForPQ = new PromoteForPQ();
                    promoteForPQ.ExecForPQ(listSaleFlow, lstPlan, curSale);
                    break;
            }
            // The result does not depend on the rule code or on what the processor did.
            return true;
        }

        /// <summary>
        /// <para>重置销售流水</para>
        /// </summary>
        /// <param name="saleflow">销售流水实体</param>
        /// <param name="roolBack">是否回滚</param>
        public static void ResetSaleflow(t_rm_saleflow saleflow, bool roolBack)
        {
            // With rollback, the line goes back to its source price and loses its plan number and
            // special flag. Without rollback, only the money fields below are recomputed from the
            // sale_price the line already has.
            if (roolBack)
            {
                saleflow.sale_price = saleflow.source_price;
                saleflow.spec_flag = string.Empty;
                saleflow.plan_no = string.Empty;
            }

            // Example: source_price 10, sale_price 8 and sale_qnty 3 give sale_money 24,
            // source_money 30 and pref_amt 6. After a rollback, sale_price is 10 and pref_amt is
            // 0.
            saleflow.sale_money = saleflow.sale_price * saleflow.sale_qnty;
            saleflow.source_money = saleflow.source_price * saleflow.sale_qnty;
            saleflow.pref_amt = (saleflow.source_price - saleflow.sale_price) * saleflow.sale_qnty;
        }

        /// <summary>
        /// <para>设置案促销结果到销售流水</para>
        /// </summary>
        /// <param name="saleflow">销售流水实体</param>
        /// <param name="specPrice">特价金额</param>
        /// <param name="planNo">方案编号</param>
        public static void SetResultToSaleflow(t_rm_saleflow saleflow, decimal specPrice, string planNo)
        {
            // Example: specPrice 7, source_price 10 and sale_qnty 2 give sale_money 14,
            // source_money 20 and pref_amt 6. A specPrice above source_price gives a negative
            // pref_amt.
            saleflow.sale_price = specPrice;
            saleflow.sale_money = saleflow.sale_price * saleflow.sale_qnty;
            saleflow.source_money = saleflow.source_price * saleflow.sale_qnty;
            saleflow.pref_amt = (saleflow.source_price - saleflow.sale_price) * saleflow.sale_qnty;
            saleflow.plan_no = planNo;
            saleflow.spec_flag = string.Empty;
        }

        /// <summary>
        /// <para>取得符合条件的促销方案</para>
        /// <para>算出满足单笔的金额或数量</para>
        /// <para>算出满足方案要求的金额或数量</para>
        /// </summary>
        /// <param name="lstPlanMaster">满足条件的MASTER</param>
        /// <param name="lstSaleflow">销售流水主表</param>
        public static void GetConditionPlan(List<t_rm_plan_master> lstPlanMaster, List<t_rm_saleflow> lstSaleflow)
        {
            ////总销售数量
            decimal SaleQnty;

            ////可促销总销售金额
            decimal SaleMoney;

            ////可促销不含赠品总销售金额
            decimal SaleMoneyForPromoBySource;

            foreach (t_rm_plan_master maPlanMaster in lstPlanMaster)
            {
                // The totals are reset for every plan, so each plan is measured against the whole
                // sale list on its own, and one line can count toward several plans.
                SaleMoney = 0;
                SaleQnty = 0;
                SaleMoneyForPromoBySource = 0;

                foreach (t_rm_saleflow saleFlow in lstSaleflow)
                {
                    bool flag = false;

                    ////捆绑货品，组套商品不统计数量金额
                    if (saleFlow.sell_way == "C" || saleFlow.promote_flag.Equals("N") ||
                        (!GPromote.IsSpePriceJoinFull && saleFlow.sale_price < saleFlow.source_price))
                    {
                        continue;
                    }

                    ////判断范围
                    switch (maPlanMaster.range_flag)
                    {
                        // Range "I" needs the line's item number to equal Buy_Item exactly,
                        // ignoring case.
                        case "I":
                            if (maPlanMaster.range_flag == "I")
                            {
                                //// 如果商品号相同，设置为符合条件的数据
                                if (saleFlow.item_no.ToUpper().Equals(maPlanMaster.Buy_Item.ToUpper()))
                                {
                                    flag = true;
                                }
                            }

                            break;
                        case "B":
                            // For these multi-buy rule codes, Buy_Item may hold several
                            // '|'-separated brand codes, and any one of them can match as a
                            // prefix. Every other rule treats the whole Buy_Item as a single
                            // prefix. Example: Buy_Item "01|02" matches brand "0205" under MG but
                            // not under any other rule.
                            if (maPlanMaster.rule_no == "MG" || maPlanMaster.rule_no == "MI" || maPlanMaster.rule_no == "ML" || maPlanMaster.rule_no == "MR"
                                || maPlanMaster.rule_no == "MS" || maPlanMaster.rule_no == "MP" || maPlanMaster.rule_no == "MQ" || maPlanMaster.rule_no == "MA")
                            {
                                ////MG=多购多赠赠礼,MI=多购多赠金额折扣,ML=多购多赠折扣,-----MA=多购多替换价

                                if (IsExists(saleFlow.item_brand, maPlanMaster.Buy_Item))
                                {
                                    flag = true;
                                }
                            }
                            else if (saleFlow.item_brand.ToUpper().StartsWith(maPlanMaster.Buy_Item.ToUpper()))
                            {
                                flag = true;
                            }

                            break;
                        case "C":

                            ////分类查询.按最小明细分类查询

                            if (maPlanMaster.rule_no == "MG" || maPlanMaster.rule_no == "MI" || maPlanMaster.rule_no == "ML" || maPlanMaster.rule_no == "MR"
                                || maPlanMaster.rule_no == "MS" || maPlanMaster.rule_no == "MP" || maPlanMaster.rule_no == "MQ" || maPlanMaster.rule_no == "MA")
                            {
                                ////MG=多购多赠赠礼，MI=多购多赠金额折扣，ML=多购多赠折扣,----MA=多购多替换价

                                if (IsExists(saleFlow.item_clsno, maPlanMaster.Buy_Item))
                                {
                                    flag = true;
                                }
                            }
                            else if (saleFlow.item_clsno.ToUpper().StartsWith(maPlanMaster.Buy_Item.ToUpper()))
                            {
                                flag = true;
                            }

                            break;
                        case "M":
                            // With range "M", matching uses the plan's DtMixRange table. When
                            // cross_flag is "1", the line must match both a class row and a brand
                            // row; otherwise one matching row of either kind is enough.
                            if (maPlanMaster.cross_flag == "1")
                            {
                                ////交叉货品的判断
                                if (IsExistsForCrossCB(maPlanMaster.DtMixRange, saleFlow.item_clsno, saleFlow.item_brand))
                                {
                                    flag = true;
                                }
                            }
                            else
                            {
                                ////混合的判断
                                if (IsExists(maPlanMaster.DtMixRange, saleFlow.item_clsno, saleFlow.item_brand))
                                {
                                    flag = true;
                                }
                            }

                            break;
                        case "A":
                            // Range "A" takes every line that passed the exclusion check above.
                            flag = true;
                            break;
                    }

                    if (flag)
                    {
                        SaleMoney += saleFlow.sale_money;
                        // The threshold total uses the source money when
                        // GPromote.IsPromotionBySource is set, and the actual sale money
                        // otherwise. So it can differ from SaleMoney only in the first case.
                        SaleMoneyForPromoBySource += GPromote.IsPromotionBySource ? saleFlow.source_money : saleFlow.sale_money;

                        SaleQnty += saleFlow.sale_qnty;
                    }
                }

                #region 验证销售金额和销售数量

                // The totals are written onto the plan even when it fails its threshold. Such
                // plans are removed from the list further down.
                maPlanMaster.AllSaleAmt = SaleMoneyForPromoBySource;
                maPlanMaster.SaleAmt = SaleMoney;
                maPlanMaster.SaleQty = SaleQnty;

                // MG, FG, MP and MQ compare Buy_Qty_Money with the matched quantity; every other
                // rule compares it with the threshold money total. Example: two lines with source
                // money 60 and 50 sold at 55 and 40, against Buy_Qty_Money 100. By source the
                // total is 110 and the plan passes; by sale money it is 95 and the plan fails.
                switch (maPlanMaster.rule_no)
                {
                    case "MG":
                    case "FG":
                    case "MP":
                    case "MQ":
                        maPlanMaster.PromoteFlag = maPlanMaster.Buy_Qty_Money <= SaleQnty;
                        break;
                    default:
                        maPlanMaster.PromoteFlag = maPlanMaster.Buy_Qty_Money <= SaleMoneyForPromoBySource;
                        break;
                }
                #endregion
            }

            ////剔除不合条件的
            lstPlanMaster.RemoveAll(a => !a.PromoteFlag);

            ////可能出现金额不一样的案子，比如单笔满100元送10，同时单笔满500元送150
            foreach (t_rm_plan_master master in lstPlanMaster)
            {
                // Mixed-range plans and these gift and multi-buy rule codes skip the tier
                // reduction, so several of their tiers can stay active together.
                if (master.range_flag == "M" || master.rule_no == "FG" || master.rule_no == "FI" || master.rule_no == "MG" || master.rule_no == "MI" || 
                    master.rule_no == "MP" || master.rule_no == "MQ" || master.rule_no == "MA")
                {
                    continue;
                }

                if (master.PromoteFlag)
                {
                    // The match list always contains master itself, because its own threshold is
                    // less than or equal to itself. All listed plans are cleared and master is set
                    // again, so master survives alone among lower or equal tiers. Example: tiers
                    // at 100 and 500 leave only the 500 tier, whatever their order. Two tiers at
                    // the same threshold leave whichever comes first in the list, because the
                    // second is already cleared when the loop reaches it.
                    List<t_rm_plan_master> lst = lstPlanMaster.FindAll(a => a.rule_no == master.rule_no && 
                        a.Buy_Item.ToUpper() == master.Buy_Item.ToUpper() && a.range_flag == master.range_flag && 
                        a.Buy_Qty_Money <= master.Buy_Qty_Money && a.PromoteFlag);

                    if (lst != null && lst.Count > 0)
                    {
                        foreach (t_rm_plan_master masterOne in lst)
                        {
                            masterOne.PromoteFlag = false;
                        }

                        ////避免促销没有作用
                        master.PromoteFlag = true;
                    }
                }
            }

            ////剔除不合条件的
            lstPlanMaster.RemoveAll(a => !a.PromoteFlag);
        }

        /// <summary>
        /// <para>执行买赠促销计划 (买赠促销)</para>
        /// </summary>
        /// <param name="listSaleFlow">销售流水主表集合</param>
        /// <param name="master">方案主表实体</param>
        /// <param name="IsNotPosCxMaMultiple">非POS促销允许多次促销</param>
        /// <param name="IsNonStockSale">非库存销售的商品是否可促销</param>
        /// <param name="gift_num">赠送商品数量</param>
        /// <returns>true:成功 false:失败</returns>
        public static bool ExecResultOfTOT(List<t_rm_saleflow> listSaleFlow, t_rm_plan_master master, bool IsNotPosCxMaMultiple, bool IsNonStockSale, decimal gift_num)
        {
            // Rule codes are grouped by processor. Only the FG and FI groups receive the
            // multiple-promotion flag, the non-stock flag and gift_num. An unlisted rule code does
            // nothing.
            switch (master.rule_no)
            {
                case "DA":
                    PromoteForDA promoteForDA = new PromoteForDA();
                    promoteForDA.ExecResultDA(listSaleFlow, master);
                    break;

                ////买多赠多赠礼
                case "FG":
                case "MG":
                case "MQ":
                case "MA":
                    PromoteForFG promoteProcessor = new PromoteForFG();
                    promoteProcessor.ExecResultFG(listSaleFlow, master, IsNotPosCxMaMultiple, IsNonStockSale, gift_num);
                    break;

                ////买多赠多赠礼码
                case "FI":
                case "MI":
                    PromoteForFI promoteProcessorF = new PromoteForFI();
                    promoteProcessorF.ExecResultFI(listSaleFlow, master, IsNotPosCxMaMultiple, IsNonStockSale, gift_num);
                    break;

                ////买多赠多赠券
                case "FR":
                case "FS":
                case "MR":
                case "MS":
                    PromoteForFR promoteProcessorR = new PromoteForFR();
                    promoteProcessorR.ExecResultFR(listSaleFlow, master);
                    break;

                ////买多赠多赠限量礼
                case "FL":
                case "ML":
                    PromoteForFL promoteProcessorL = new PromoteForFL();
                    promoteProcessorL.ExecResultFL(listSaleFlow, master);
                    break;
                ////买多赠多换购
                case "MP":
                    // MP is handled by its own processor class through a method named
                    // ExecResultFR.
                    PromoteForMP promoteProcessorMP = new PromoteForMP();
                    promoteProcessorMP.ExecResultFR(listSaleFlow, master);
                    break;
            }

            // The return value does not reflect the rule code or the processor's work.
            return false;
        }

        /// <summary>
        /// <para>执行组合促销计划 (组合促销)</para>
        /// </summary>
        /// <param name="listSaleFlow">销售流水主表集合</param>
        /// <param name="lstPromotGP">组合促销实体集合</param>
        /// <returns>true:成功 false:失败</returns>
        public static bool ExecResultOfPG(List<t_rm_saleflow> listSaleFlow, List<t_rm_promotion_gp> lstPromotGP)
        {
            PromoteForPG promoteForPG = new PromoteForPG();
            // Unlike the other dispatchers, this one passes on the processor's own result.
            return promoteForPG.ExecResultPG(listSaleFlow, lstPromotGP);
        }

        /// <summary>
        /// <para>判断明显中 品牌 是否存在</para>
        /// </summary>
        /// <param name="clsBrand">'品牌或分类'</param>
        /// <param name="buyItem">方案主表中的 '品牌编号|品牌编号|品牌编号'</param>
        /// <returns>true:是 false:否</returns>
        public static bool IsExists(string clsBrand, string buyItem)
        {
            // Empty segments are skipped, so "|01||" behaves like "01", and an empty buyItem
            // matches nothing. The comparison ignores case and returns on the first code that is a
            // prefix of clsBrand.
            string[] arr = buyItem.Split('|');
            if (arr != null && arr.Length > 0)
            {
                foreach (string itemno in arr)
                {
                    if (string.IsNullOrEmpty(itemno))
                    {
                        continue;
                    }

                    if (clsBrand.ToUpper().StartsWith(itemno.ToUpper()))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 判断品牌或分类是否混合
        /// </summary>
        /// <param name="dtMixRange">混合列表</param>
        /// <param name="clsNo">分类编号</param>
        /// <param name="brandNo">品牌编号</param>
        /// <returns>true:是 false:否</returns>
        public static bool IsExists(DataTable dtMixRange, string clsNo, string brandNo)
        {
            // The table is read through its RangeType and RangeCode columns, both trimmed and
            // upper-cased. A null or empty table matches nothing, and rows of any other type are
            // ignored.
            if (dtMixRange != null && dtMixRange.Rows.Count > 0)
            {
                foreach (DataRow row in dtMixRange.Rows)
                {
                    string rangeType = row["RangeType"].ToString().Trim().ToUpper();
                    string rangeCode = row["RangeCode"].ToString().Trim().ToUpper();

                    // Type "C" rows test the class code and type "B" rows test the brand code,
                    // each as a case-insensitive prefix. The first hit returns true.
                    if (rangeType == "C" && clsNo.Trim().ToUpper().StartsWith(rangeCode))
                    {
                        return true;
                    }
                    else if (rangeType == "B" && brandNo.Trim().ToUpper().StartsWith(rangeCode))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// <para>交叉货品判断（必须客户指定了某个分类,同时某个品牌,且分类和品牌都在交叉品牌货品范围内）</para>
        /// </summary>
        /// <param name="dtMixRange">方案中交叉品牌及交叉分类列表</param>
        /// <param name="clsNo">销售流水表中的某个分类</param>
        /// <param name="brandNo">销售流水表中的某个品牌</param>
        /// <returns>true:是, false:否</returns>
        public static bool IsExistsForCrossCB(DataTable dtMixRange, string clsNo, string brandNo)
        {
            // Unlike the mixed check, every row is scanned, and a class hit and a brand hit may
            // come from different rows.
            bool blFlagCls = false;
            bool blFlagBrd = false;

            if (dtMixRange != null && dtMixRange.Rows.Count > 0)
            {
                foreach (DataRow row in dtMixRange.Rows)
                {
                    string rangeType = row["RangeType"].ToString().Trim().ToUpper();
                    string rangeCode = row["RangeCode"].ToString().Trim().ToUpper();

                    if (rangeType == "C" && clsNo.Trim().ToUpper().StartsWith(rangeCode))
                    {
                        blFlagCls = true;
                    }
                    else if (rangeType == "B" && brandNo.Trim().ToUpper().StartsWith(rangeCode))
                    {
                        blFlagBrd = true;
                    }
                }

                // The result is true only when both kinds of row matched. Example: rows C "01" and
                // B "A1" accept class "0102" with brand "A100", but reject the same class with
                // brand "B2".
                if (blFlagCls)
                {
                    return blFlagBrd;
                }
            }

            return false;
        }
    }
}
