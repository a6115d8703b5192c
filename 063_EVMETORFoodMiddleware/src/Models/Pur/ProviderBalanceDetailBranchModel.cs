/*
 * Represents one store-level row of a supplier settlement. It ties a branch number, settlement
 * number and stock document number to the amount paid and the amount deducted. AuditDate is
 * non-nullable and reads DateTime.MinValue until set.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace EVMETOR.Food.Middleware.Models.Pur
{
    /// <summary>
    /// 分店供应商结算单据明细模型
    /// </summary>
    [Serializable]
    public class ProviderBalanceDetailBranchModel : BaseViewModel
    {
        public virtual string BranchNo { get; set; }
        public virtual string BalanceNo { get; set; }
        public virtual int Id { get; set; }
        public virtual string StockNo { get; set; }
        public virtual decimal? PayAmount { get; set; }
        public virtual decimal? LessAmt { get; set; }
        public virtual DateTime AuditDate { get; set; }

        #region 扩展属性...

        /// <summary>
        /// The fields in this region add a selection flag, the document's total, already-deducted,
        /// already-paid and unpaid amounts, and a bill type. None of them is computed here.
        /// </summary>
        public virtual bool Selected { get; set; }
        public virtual decimal? Amount { get; set; }
        public virtual decimal? AlreadyLessamt { get; set; }
        public virtual decimal? AlreadyPay { get; set; }
        public virtual decimal? NoPay { get; set; }
        public virtual string BillType { get; set; }
        public virtual string DeptOrBranch { get; set; }
        #endregion
    }
}
