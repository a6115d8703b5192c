/*
 * Represents the header of a supplier settlement sheet: the store, settlement and supplier
 * numbers, the settlement date, the payment mode, the paid and deducted totals, the operator, the
 * auditor and the state. Detail lines go in Details, and data-scope values go in the last region.
 * Two read-only properties turn the audit and settlement dates into display text, and they hide
 * unset or placeholder dates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace EVMETOR.Food.Middleware.Models.Pur
{
    /// <summary>
    /// 供应商结算单
    /// </summary>
    [Serializable]
    public class ProviderBalanceMasterModel : BaseViewModel
    {
        public virtual string BranchNo { get; set; }
        public virtual string BalanceNo { get; set; }
        public virtual string ProviderNo { get; set; }
        public virtual DateTime Balance { get; set; }
        public virtual string PaymodeNo { get; set; }
        public virtual decimal PayAmount { get; set; }
        public virtual decimal LessAmt { get; set; }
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
        /// <summary>
        /// Returns an empty string when Audit is null, equals DateTime.MinValue, or falls before
        /// the year 1920. Otherwise it returns the time formatted as yyyy-MM-dd HH:mm:ss. A
        /// year-1900 placeholder therefore displays as blank.
        /// </summary>
        public virtual string AuditStr { get { if (Audit == null || Audit == DateTime.MinValue || ((DateTime)Audit).Year < 1920) return ""; else return ((DateTime)Audit).ToString("yyyy-MM-dd HH:mm:ss"); } }
        /// <summary>
        /// Applies the same rule to Balance. Because Balance is non-nullable, an unset value is
        /// DateTime.MinValue and also yields an empty string.
        /// </summary>
        public virtual string BalanceDateStr { get { if (Balance == DateTime.MinValue || (Balance).Year < 1920) return ""; else return (Balance).ToString("yyyy-MM-dd HH:mm:ss"); } }
        /// <summary>
        /// No constructor creates Details, so it stays null until assigned.
        /// </summary>
        public virtual IList<ProviderBalanceDetailModel> Details { get; set; }

        #region  数据权限相关的属性
        public virtual string DcenterNo { get; set; }
        public virtual string DcenterName { get; set; }
        public virtual Object DcenterData { get; set; }

        #endregion
    }
}
