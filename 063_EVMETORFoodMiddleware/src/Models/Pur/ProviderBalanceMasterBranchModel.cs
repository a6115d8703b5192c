/*
 * Master of a branch provider monthly balance sheet. It holds ids, pay and discount amounts,
 * operator and audit data, display names, detail rows and distribution centre fields. Two
 * read-only string properties format the audit and balance dates for display and return an empty
 * string for unset or placeholder dates.
 */
using System;
using System.Collections.Generic;
using EVMETOR.Core;

namespace EVMETOR.Food.Middleware.Models.Pur
{
    /// <summary>
    /// 分店供应商月结单
    /// </summary>
    [Serializable]
    public class ProviderBalanceMasterBranchModel : BaseViewModel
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

        public virtual string BranchName { get; set; }

        public virtual string ProviderNname { get; set; }

        public virtual string OperName { get; set; }

        public virtual string BalanceName { get; set; }

        public virtual string StateZW { get; set; }

        public virtual string AuditStr
        {
            get
            {
                // Returns empty when Audit is null, DateTime.MinValue or before year 1920, so a
                // year-1900 placeholder shows blank. Otherwise it formats as "yyyy-MM-dd
                // HH:mm:ss". The MinValue test is also covered by the year test.
                if (!Audit.HasValue || Audit == DateTime.MinValue || Audit.Value.Year < 1920)
                {
                    return "";
                }
                return Audit.Value.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }

        public virtual string BalanceDateStr
        {
            get
            {
                // Balance is non-nullable, so an unset value is DateTime.MinValue. That value and
                // any year before 1920 give an empty string.
                if (Balance == DateTime.MinValue || Balance.Year < 1920)
                {
                    return "";
                }
                return Balance.ToString("yyyy-MM-dd HH:mm:ss");
            }

        }

        /// <summary>
        /// 月结单明细
        /// </summary>
        public virtual IList<ProviderBalanceDetailBranchModel> Details { get; set; }

        public virtual String DcenterNo { get; set; }

        public virtual String DcenterName { get; set; }

        /// <summary>
        /// 配送中心参数设置
        /// </summary>
        public  virtual object DcenterData { get; set; }
    }
}
