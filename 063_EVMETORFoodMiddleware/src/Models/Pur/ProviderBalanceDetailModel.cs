/*
 * One detail row of a provider balance sheet. It links a branch, a balance number and a stock
 * sheet with paid, discount, already-discounted, already-paid and unpaid amounts, an audit date, a
 * bill type code and a Selected flag. The Amount summary defines it as payable minus this
 * discount, but nothing here computes it. Every amount is nullable and set from outside.
 */
using System;
using EVMETOR.Core;

namespace EVMETOR.Food.Middleware.Models.Pur
{
    [Serializable]
    public class ProviderBalanceDetailModel : BaseViewModel
    {
        public virtual string BranchNo { get; set; }
        public virtual string BalanceNo { get; set; }
        public virtual int Id { get; set; }
        public virtual string StockNo { get; set; }


        public virtual decimal? PayAmount { get; set; }

        public virtual decimal? LessAmt { get; set; }

        public virtual DateTime AuditDate { get; set; }

        /// <summary>
        /// A plain bool that defaults to false, so rows start unselected.
        /// </summary>
        public virtual bool Selected { get; set; }

        /// <summary>
        ///  本次冲账金额=本次应付金额relativesheetamt-本次折让金额menddiscount
        /// </summary>
        public virtual decimal? Amount { get; set; }

        /// <summary>
        /// 已折让金额 mendalreadydiscount
        /// </summary>
        public virtual decimal? AlreadyLessamt { get; set; }

        /// <summary>
        /// 已付金额  mendalreadypay
        /// </summary>
        public virtual decimal? AlreadyPay { get; set; }

        public virtual decimal? NoPay { get; set; }

        /// <summary>
        /// //单据类型：W=收货；R=退货；T=直拨收货；D=直拨退货
        /// </summary>
        public virtual string BillType { get; set; }

        public virtual string DeptOrBranch { get; set; }

    }
}
