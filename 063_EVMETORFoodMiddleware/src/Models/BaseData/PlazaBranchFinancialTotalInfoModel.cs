/*
 * Per-branch financial totals with two computed figures: PerUnitAcreageAmt and NeedPayAmt.
 * NeedPayAmt subtracts the contract settlement, branch expense and account payment amounts from
 * ActingCollectAmt. For example, 1000 - 300 - 200 - 100 = 400, and the result can go negative.
 */
using System;
using Newtonsoft.Json;
using Dapper;
using Dapper.Contrib;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    [Serializable]
    public class PlazaBranchFinancialTotalInfoModel
    {

        /// <summary>
        /// 分公司编号
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// 分公司名称
        /// </summary>
        public string BranchName { get; set; }
        /// <summary>
        /// 面积数
        /// </summary>
        public decimal NumAcreage { get; set; }
        /// <summary>
        /// 单位面积
        /// </summary>
        public decimal PerUnitAcreageAmt
        {
            // Divides only when both NumAcreage and Turnover are positive, so a zero area never
            // raises DivideByZeroException. Turnover 12000 over 40 gives 300, while a Turnover of
            // 0 or a non-positive area gives 0.
            get
            {
                if (NumAcreage > 0 && Turnover > 0)
                {
                    return Turnover / NumAcreage;
                }
                else
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// 周转金
        /// </summary>
        public decimal Turnover { get; set; }
        /// <summary>
        /// 应收款
        /// </summary>
        public decimal ActingCollectAmt { get; set; }
        /// <summary>
        /// 合同结算
        /// </summary>
        public decimal ContractCheckoutAmt { get; set; }
        /// <summary>
        /// 分店费用
        /// </summary>
        public decimal BranchExpensesAmt { get; set; }
        /// <summary>
        /// 档口帐户付款
        /// </summary>
        public decimal PlazaPayAmt { get; set; }
        /// <summary>
        /// 层应付金额
        /// </summary>
        public decimal NeedPayAmt => ActingCollectAmt - ContractCheckoutAmt - BranchExpensesAmt - PlazaPayAmt;
    }
}
