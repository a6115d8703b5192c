/*
 * Holds a sheet header with operator, state, audit, memo and effect fields. All three of its dates
 * are nullable, so OperDate, AuditDate and Effect stay null until set, unlike the non-nullable
 * OperDate in ChainMaster.
 */
using System;

namespace EVMETOR.Food.Middleware.Entities.Distribution
{
    [Serializable]
    public class MaterialPriceflowMaste : EVMETOR.Core.Data.BaseEntity
    {
        public virtual string SheetNo { get; set; }
        public virtual string OperId { get; set; }
        public virtual DateTime? OperDate { get; set; }
        public virtual string State { get; set; }
        public virtual string Audit { get; set; }
        public virtual DateTime? AuditDate { get; set; }
        public virtual string Memo { get; set; }
        public virtual DateTime? Effect { get; set; }
    }
}
