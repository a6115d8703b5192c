/*
 * Serializable header of a provider balance sheet: provider, pay mode, total paid, operator, audit
 * data, state and display names, with its lines in Details. Two read-only properties turn the
 * audit and balance timestamps into text and give an empty string for placeholder dates instead of
 * formatting them.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Stm
{
    [Serializable]
    public class ProviderBalanceMasterModel : BaseViewModel
    {
        public virtual string BranchNo { get; set; }
        public virtual string BalanceNo { get; set; }
        public virtual string ProviderNo { get; set; }
        public virtual DateTime Balance { get; set; }
        public virtual string PaymodeNo { get; set; }
        public virtual decimal PayAmount { get; set; }
        public virtual string BalanceMan { get; set; }
        public virtual string OperId { get; set; }
        public virtual DateTime? OperDate { get; set; }
        public virtual string Auditing { get; set; }
        public virtual DateTime? Audit { get; set; }
        public virtual string State { get; set; }
        public virtual string Memo { get; set; }
        public virtual string UpFlag { get; set; }
        public virtual string Paymode { get; set; }
        public virtual string ProviderNname { get; set; }
        public virtual string OperName { get; set; }
        public virtual string BalanceName { get; set; }
        public virtual string StateZW { get; set; }
        public virtual string AuditStr
        {
            get
            {
                // Null, DateTime.MinValue and any year before 1920 all count as no audit and give
                // an empty string; the year test alone would already catch MinValue, whose year is
                // 1.
                if (Audit == null || Audit == DateTime.MinValue || ((DateTime)Audit).Year < 1920) return "";
                return ((DateTime)Audit).ToString("yyyy-MM-dd HH:mm:ss");
            }
        }
        public virtual string BalanceDateStr
        {
            get
            {
                // Balance is non-nullable, so only the MinValue and pre-1920 checks apply, and a
                // default-constructed model yields an empty string here.
                if (Balance == DateTime.MinValue || Balance.Year < 1920) return "";
                return Balance.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }
        /// <summary>
        /// No constructor sets this list, so it stays null until a caller assigns it.
        /// </summary>
        public virtual IList<ProviderBalanceDetailModel> Details { get; set; }
    }
}
