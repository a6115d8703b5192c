/*
 * Header of a provider balance sheet: keys, provider, payment mode, total paid, operator and audit
 * data, plus display names carried alongside them. AuditStr and BalanceDateStr turn the two dates
 * into text and return an empty string for dates that look unset. Details carries the sheet's
 * lines.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Models.Stm
{
    [Serializable]
    public class ProviderBalanceMasterModel : BaseViewModel
    {
        public virtual System.String BranchNo { get; set; }
        public virtual System.String BalanceNo { get; set; }
        public virtual System.String ProviderNo { get; set; }
        public virtual System.DateTime Balance { get; set; }
        public virtual System.String PaymodeNo { get; set; }
        public virtual System.Decimal PayAmount { get; set; }
        public virtual System.String BalanceMan { get; set; }
        public virtual System.String OperId { get; set; }
        public virtual System.Nullable<System.DateTime> OperDate { get; set; }
        public virtual System.String Auditing { get; set; }
        public virtual System.Nullable<System.DateTime> Audit { get; set; }
        public virtual System.String State { get; set; }
        public virtual System.String Memo { get; set; }
        public virtual System.String UpFlag { get; set; }
        public virtual System.String Paymode { get; set; }

        public virtual System.String ProviderNname { get; set; }
        public virtual System.String OperName { get; set; }
        public virtual System.String BalanceName { get; set; }
        public virtual System.String StateZW { get; set; }
        public virtual System.String AuditStr
        {
            get
            {
                // Text is produced only when Audit has a value, is not DateTime.MinValue and falls
                // in year 1920 or later; a value in 1900, for instance, yields an empty string, as
                // does null.
                if ((Audit != null) && !Audit.Equals(DateTime.MinValue) && (Audit.Value.Year >= 1920))
                    return Audit.Value.ToString("yyyy-MM-dd HH:mm:ss");
                else
                    return "";

            }
        }
        public virtual System.String BalanceDateStr
        {
            get
            {
                // Balance is not nullable, so the MinValue and pre-1920 checks are the only way an
                // unset date shows as empty rather than as a formatted year-one value.
                if (Balance.Equals(DateTime.MinValue) || (Balance.Year < 1920))
                    return "";

                return Balance.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }
        public virtual IList<ProviderBalanceDetailModel> Details { get; set; }
    }
}
