/*
 * Data carrier for a branch's contract settlement payment, holding dates, amounts and status, plus
 * two read-only figures derived from ActingCollectAmt and PayAmt. The constructor sets Status to
 * "1", and every other string starts null.
 */
using System;
using Newtonsoft.Json;
using Dapper;
using Dapper.Contrib;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    [Serializable]
    public class PlazaBranchContractSettlementModel
    {
        public PlazaBranchContractSettlementModel() {
            this.Status = "1";
        }
        #region Model
        /// <summary>
        /// 流水
        /// </summary>
        public int FlowID { get; set; }
        /// <summary>
        /// 缴费号
        /// </summary>
        public string SettlementPayno { get; set; }
        /// <summary>
        /// 门店号
        /// </summary>
        public string BranchNo { get; set; }
        public string BranchName { get; set; }
        /// <summary>
        /// 合同号
        /// </summary>
        public string ContractNo { get; set; }
        public string SettlementNo { get; set; }
        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime DtBegin { get; set; }
        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime DtEnd { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Note { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string OperID { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime DtOperdate { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string Status { get; set; }
        /// <summary>
        /// PayAmt, RentAmt, CommissionAmt and Turnover are independent inputs; nothing here checks
        /// that they add up to each other or to the totals below.
        /// </summary>
        public decimal PayAmt { get; set; }
        public decimal RentAmt { get; set; }
        public decimal CommissionAmt { get; set; }
        public decimal Turnover { get; set; }
        public string Tag { get; set; }
        /// <summary>
        /// 应收款合计
        /// </summary>
        public decimal IncomeDueAmt { get; set; }
        /// <summary>
        /// 代收款合计
        /// </summary>
        public decimal ActingCollectAmt { get; set; }
        
        /// <summary>
        /// Recomputed on every read and never stored. With ActingCollectAmt 500 and PayAmt 320 it
        /// gives 180; a negative result means PayAmt exceeds ActingCollectAmt.
        /// </summary>
        public decimal PayForPlazaBranchAmt => ActingCollectAmt - PayAmt;//档口应付金额
        
        /// <summary>
        /// Always the exact negation of PayForPlazaBranchAmt: the same 500 and 320 give -180, so
        /// the two are never both positive. Neither can be set, but a serializer writing properties
        /// emits both.
        /// </summary>
        public decimal PlazaDueAmt => PayAmt - ActingCollectAmt;//档口欠款
        #endregion
    }
}
