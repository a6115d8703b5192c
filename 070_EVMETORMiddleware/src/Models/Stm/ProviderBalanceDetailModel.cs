/*
 * One line of a provider balance sheet, tied to its sheet by BranchNo and BalanceNo and to a stock
 * document by StockNo, carrying the amounts for that line and a Selected flag; nothing here is
 * computed.
 */
using System;

namespace EVMETOR.Middleware.Models.Stm
{
    [Serializable]
    public class ProviderBalanceDetailModel : BaseViewModel
    {
        public virtual System.String BranchNo { get; set; }
        public virtual System.String BalanceNo { get; set; }
        public virtual System.Int32 Id { get; set; }
        public virtual System.String StockNo { get; set; }
        public virtual System.Nullable<System.Decimal> PayAmount { get; set; }
        public virtual System.Nullable<System.Decimal> LessAmt { get; set; }
        /// <summary>
        /// Unlike the amounts beside it, this is not nullable, so it reads false until it is set.
        /// </summary>
        public virtual System.Boolean Selected { get; set; }
        public virtual System.Nullable<System.Decimal> Amount { get; set; }
        public virtual System.Nullable<System.Decimal> AlreadyLessamt { get; set; }
        public virtual System.Nullable<System.Decimal> AlreadyPay { get; set; }
        public virtual System.Nullable<System.Decimal> NoPay { get; set; }
        public virtual System.String BillType { get; set; }
    }
}
