/*
 * Holds a sheet header that ChainMasterMap keys on sheet number and store number in table
 * t_st_chain_master. ValidDate and OperDate are non-nullable DateTime, so they hold
 * DateTime.MinValue when unset. The audit, month and out-audit dates are nullable and stay null
 * until assigned. The numbered properties (Principal1/2, Auditing1/2, Audit1/2, Memo1/2, Month1 to
 * Month3) each map to their own column rather than to a collection.
 */
using System;

namespace EVMETOR.Food.Middleware.Entities.Distribution
{
    [Serializable]
    public class ChainMaster : EVMETOR.Core.Data.BaseEntity
    {
        /// <summary>
        /// First key part; the map limits it to 12 characters.
        /// </summary>
        public virtual string SheetNo { get; set; }

        /// <summary>
        /// 门店编号
        /// </summary>
        public virtual string BranchNo { get; set; }
        public virtual string Target { get; set; }
        public virtual string Type { get; set; }
        public virtual string StockNo { get; set; }
        /// <summary>
        /// Non-nullable, so an unset value is DateTime.MinValue, not null.
        /// </summary>
        public virtual System.DateTime ValidDate { get; set; }
        public virtual string Principal { get; set; }
        public virtual string OperId { get; set; }
        public virtual System.DateTime OperDate { get; set; }
        public virtual string AuditorId { get; set; }
        public virtual DateTime? AuditDate { get; set; }
        public virtual string Memo { get; set; }
        public virtual string State { get; set; }
        public virtual string VoucherNo { get; set; }
        public virtual string BalanceNo { get; set; }
        public virtual string Send { get; set; }
        /// <summary>
        /// Non-nullable decimal, so it reads 0 when unset.
        /// </summary>
        public virtual decimal CostPlan { get; set; }
        public virtual DateTime? Month { get; set; }
        public virtual string Principal1 { get; set; }
        public virtual string Principal2 { get; set; }
        public virtual string Auditing1 { get; set; }
        public virtual string Auditing2 { get; set; }
        public virtual DateTime? Audit1 { get; set; }
        public virtual DateTime? Audit2 { get; set; }
        public virtual string Memo1 { get; set; }
        public virtual string Memo2 { get; set; }
        public virtual DateTime? Month1 { get; set; }
        public virtual DateTime? Month2 { get; set; }
        public virtual DateTime? Month3 { get; set; }
        public virtual string Process { get; set; }
        public virtual string PayFlag { get; set; }
        public virtual string Auditout { get; set; }
        public virtual DateTime? AuditoutDate { get; set; }
        public virtual string RetDeal { get; set; }
        /// <summary>
        /// PrintNum and PrintNum1 are nullable ints and stay null until set.
        /// </summary>
        public virtual int? PrintNum { get; set; }
        public virtual int? PrintNum1 { get; set; }
    }
}
