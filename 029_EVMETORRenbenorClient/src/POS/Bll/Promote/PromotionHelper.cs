/*
 * Sends sale lines to promotion calculators and provides shared helpers that write a price result
 * back onto a t_rm_saleflow. ExecResultOfPLU chooses a calculator by rule code. ExecResultOfPH,
 * ExecResultOfPF and ExecResultOfHandPromotion forward to their own calculators. ExecForPKTOT
 * splits lines of several units so that half the units take a K-type special price. ResetSaleflow
 * and both SetResultToSaleflow overloads keep sale_money, source_money and pref_amt consistent
 * with the current price and quantity. IsItemQLocal and IsShowColorSize are static flags shared by
 * every caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EVMETOR.Renbenor.Model.Pos;
using System.Security.Cryptography;
using EVMETOR.Renbenor.Client.Common;

namespace EVMETOR.Renbenor.Client.POS.Bll.Promote
{
    public static class PromotionHelper
    {
        public static bool ExecResultOfPLU(List<t_rm_saleflow> listSaleFlow, List<t_rm_spec_price> lstSpecPrice, string ruleNo
            , t_rm_saleflow curSale, EVMETOR.Renbenor.Model.t_rm_vip_info vipInfo, bool isSumItem)
        {
            // Rule codes other than PS, PN, PE, PK and PU leave the lines unchanged. The method
            // returns true in every case, so its result cannot tell whether a promotion applied.
            // PK alone receives isSumItem instead of vipInfo.
            switch (ruleNo)
            {
                case "PS":
                    new PromoteForPS().ExecForPS(listSaleFlow, lstSpecPrice, curSale, vipInfo);
                    break;
                case "PN":
                    new PromoteForPN().ExecForPN(listSaleFlow, lstSpecPrice, curSale, vipInfo);
                    break;
                case "PE":
                    new PromoteForPE().ExecForPE(listSaleFlow, lstSpecPrice, curSale, vipInfo);
                    break;
                case "PK":
                    new PromoteForPK().ExecForPK(listSaleFlow, lstSpecPrice, curSale, isSumItem);
                    break;
                case "PU":
                    new PromoteForPU().ExecForPU(listSaleFlow, lstSpecPrice, curSale, vipInfo);
                    break;
                default:
                    break;
            }
            return true;
        }

        /// <summary>
        /// 将数量大于1的销售记录拆分一半按K类特价计算
        /// </summary>
        /// <param name="listSaleFlow"></param>
        /// <param name="listSpecPrice"></param>
        /// <returns></returns>
        public static bool ExecForPKTOT(List<t_rm_saleflow> listSaleFlow, List<t_rm_spec_price> listSpecPrice)
        {
            // Counts the lines before any split lines are added, so lines appended later are never
            // revisited by the outer loop.
            int nprice_now = 0;
            t_rm_saleflow saleflowNew = null; //记录活动价格
            t_rm_spec_price promotePrice = null; //记录促销价格
            foreach (t_rm_saleflow saleflow in listSaleFlow)
            {
                nprice_now++;
            }

            // Pass i looks for the line whose flow_id is i + 1, so flow_id must run from 1 to n. A
            // line whose id falls outside that range is never examined.
            for (int i = 0; i < nprice_now; i++)
            {
                foreach (t_rm_saleflow saleflow in listSaleFlow)
                {
                    // A line qualifies only with more than one unit, a promote_flag other than N
                    // and a sell_way other than C.
                    if (i == saleflow.flow_id - 1 && saleflow.sale_qnty > 1
                        && saleflow.promote_flag != "N" && saleflow.sell_way != "C")
                    {
                        List<t_rm_spec_price> temSpecPrice = listSpecPrice;
                        // Takes the K-type price for this item with the highest flow_no. The
                        // ordering compares flow_no as strings, not numbers.
                        promotePrice = temSpecPrice.Where(temp =>
                            temp.item_no == saleflow.item_no && temp.special_type == "K")
                            .OrderByDescending(t => t.flow_no).FirstOrDefault();

                        if (promotePrice == null)
                        {
                            // This break leaves only the inner search. The outer loop then moves
                            // on to the next flow_id with nothing split.
                            break;
                        }
                        if (saleflow.item_no.Equals(promotePrice.item_no, StringComparison.CurrentCultureIgnoreCase))
                        {
                            saleflowNew = saleflow.Clone() as t_rm_saleflow;
                            // The cast truncates. For example, qty 5 gives 2 units at the special
                            // price and leaves 3 at the original, and qty 2.5 gives 1 and leaves
                            // 1.5.
                            saleflowNew.sale_qnty = (Int32)(saleflow.sale_qnty / 2);//活动价的数量为原销售条码数量除2
                            //原销售数量 进行拆分
                            saleflow.sale_qnty = saleflow.sale_qnty - saleflowNew.sale_qnty;
                            break;
                        }
                    }
                }
                if (saleflowNew != null)
                {
                    // Applies the special price only to the new line, records the price's flow_no
                    // as its plan_no and appends the line at the end of the list.
                    PromotionHelper.SetResultToSaleflow(saleflowNew, promotePrice.spe_price, promotePrice.flow_no);
                    listSaleFlow.Add(saleflowNew);
                    saleflowNew = null;
                }
            }
            return true;
        }

        public static bool ExecResultOfPH(List<t_rm_saleflow> lstSaleflow, List<t_rm_spec_price> listSpecPrice, EVMETOR.Renbenor.Model.t_rm_vip_info vipInfo)
        {
            return new PromoteForPH().ExecResultPH(lstSaleflow, listSpecPrice, vipInfo);
        }

        public static bool ExecResultOfPF(List<t_rm_saleflow> lstSaleflow, List<t_rm_spec_price> listSpecPrice, EVMETOR.Renbenor.Model.t_rm_vip_info vipInfo)
        {
            return new PromoteForPF().ExecResultPF(lstSaleflow, listSpecPrice, vipInfo);
        }
        #region PLU促销方式

        /// <summary>
        /// 重置销售记录
        /// </summary>
        /// <param name="saleflow"></param>
        /// <param name="roolBack">是否回滚</param>
        public static void ResetSaleflow(t_rm_saleflow saleflow, bool roolBack)
        {
            //如果回滚，将单价还原成原价,将特价信息置空
            if (roolBack == true)
            {
                saleflow.sale_price = saleflow.source_price;
                saleflow.spec_flag = string.Empty;
                saleflow.plan_no = string.Empty;
            }
            // Totals are recomputed whether or not a rollback happened. For example, source 10,
            // sale 7 and qty 2 give sale_money 14, source_money 20 and pref_amt 6.
            saleflow.sale_money = saleflow.sale_price * saleflow.sale_qnty;
            saleflow.source_money = saleflow.source_price * saleflow.sale_qnty;
            saleflow.pref_amt = (saleflow.source_price - saleflow.sale_price) * saleflow.sale_qnty;
        }

        public static void SetResultToSaleflow(t_rm_saleflow saleflow, decimal specPrice, string planNo)
        {
            // Sets the same totals as ResetSaleflow, but this overload clears spec_flag, while the
            // four-argument overload sets it.
            saleflow.sale_price = specPrice;
            saleflow.sale_money = saleflow.sale_price * saleflow.sale_qnty;
            saleflow.source_money = saleflow.source_price * saleflow.sale_qnty;
            saleflow.pref_amt = (saleflow.source_price - saleflow.sale_price) * saleflow.sale_qnty;
            saleflow.plan_no = planNo;
            saleflow.spec_flag = string.Empty;
        }

        public static void SetResultToSaleflow(t_rm_saleflow saleflow, decimal specPrice, string specNo, string specFlag)
        {
            saleflow.sale_price = specPrice;
            saleflow.sale_money = saleflow.sale_price * saleflow.sale_qnty;
            saleflow.source_money = saleflow.source_price * saleflow.sale_qnty;
            saleflow.pref_amt = (saleflow.source_price - saleflow.sale_price) * saleflow.sale_qnty;
            saleflow.plan_no = specNo;
            saleflow.spec_flag = specFlag;
        }

        public static bool IsExists(string clsBrand, string buyItem)
        {
            // buyItem is a list of prefixes separated by '|'. A match is a case-insensitive prefix
            // test, so clsBrand "AB12" matches buyItem "x|ab". Empty pieces from "a||b" or a
            // trailing '|' are skipped. Split never returns null or an empty array, so the guard
            // always passes. A null argument throws.
            string[] lsArr = buyItem.Split('|');
            if (lsArr != null && lsArr.Length > 0)
            {
                foreach (string item in lsArr)
                {
                    if (!string.IsNullOrEmpty(item) && clsBrand.ToUpper().StartsWith(item.ToUpper()))
                        return true;
                }
            }
            return false;
        }
        private static bool _isItemQLocal = false;
        /// <summary>
        /// 是否启用商场商品列表
        /// </summary>
        public static bool IsItemQLocal
        {
            get { return _isItemQLocal; }
            set { _isItemQLocal = value; }
        }

        private static bool _isShowColorSize = false;
        /// <summary>
        /// 通过颜色，尺寸区分商品
        /// </summary>
        public static bool IsShowColorSize
        {
            get { return _isShowColorSize; }
            set { _isShowColorSize = value; }
        }

        #endregion

        #region 手工促销

        /// <summary>
        /// 打藕促销方式
        /// </summary>
        /// <param name="listSaleFlow"></param>
        /// <param name="listPromotRule"></param>
        /// <param name="curSaleFlow"></param>
        /// <returns></returns>
        public static bool ExecResultOfHandPromotion(List<t_rm_saleflow> listSaleFlow, List<t_rm_protion_rule> listPromotRule, t_rm_saleflow curSaleFlow, bool isTotCal)
        {
            // Forwards isTotCal unchanged. The calculator takes curSaleFlow before the rule list,
            // which is a different order from this method's parameters.
            return new PromoteForRule().ExecResultPromoteRule(listSaleFlow, curSaleFlow, listPromotRule, isTotCal);
        }
        #endregion
    }
}
