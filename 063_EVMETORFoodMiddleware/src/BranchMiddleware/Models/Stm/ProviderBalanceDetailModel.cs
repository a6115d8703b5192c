/*
 * Serializable row for one line of a provider balance sheet. It carries the amounts paid,
 * deducted, already settled and still unpaid, plus a Selected flag, and it is the item type held
 * in ProviderBalanceMasterModel.Details.
 */
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Stm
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
        /// <summary>
        /// Selected is a plain bool, so unlike the nullable amounts it starts as false and can
        /// never be null.
        /// </summary>
        public virtual bool Selected { get; set; }
        public virtual decimal? Amount { get; set; }
        public virtual decimal? AlreadyLessamt { get; set; }
        public virtual decimal? AlreadyPay { get; set; }
        public virtual decimal? NoPay { get; set; }
        public virtual string BillType { get; set; }
    }
}
