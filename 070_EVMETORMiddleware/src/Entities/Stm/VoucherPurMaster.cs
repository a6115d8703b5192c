/*
 * Describes the header of a stock voucher. It holds department, applicant, required date, memo,
 * operator, state, audit and handling fields, along with type, provider, application and branch
 * numbers. It shares the StockNo property name with the voucher detail entity.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Stm
{
  [Serializable]
    public class VoucherPurMaster : BaseEntity
    {
        public virtual string StockNo { get; set; }
        public virtual string DeptNo { get; set; }
        public virtual string Applicant { get; set; }
        /// <summary>
        /// All three date properties are nullable, so an unset date is null rather than
        /// DateTime.MinValue.
        /// </summary>
        public virtual DateTime? Require { get; set; }
        public virtual string Memo { get; set; }
        public virtual string OperId { get; set; }
        public virtual DateTime? OperDate { get; set; }
        public virtual string State { get; set; }
        public virtual string Audit { get; set; }
        public virtual DateTime? AuditDate { get; set; }
        public virtual string Deal { get; set; }

        public virtual string Type { get; set; }
        public virtual string ProviderNo { get; set; }
        public virtual string ApplyNo { get; set; }
        public virtual string BranchNo { get; set; }

    }

}
