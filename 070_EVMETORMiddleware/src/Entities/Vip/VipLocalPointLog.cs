/*
 * Serializable point-log record with a long FlowID, member and card numbers, type and pay codes,
 * nullable Point, RemainAmt and RemainPoint decimals, an optional operation time, and operator,
 * branch, memo and Upflag strings.
 */
using System;
using EVMETOR.Core.Data;

namespace EVMETOR.Middleware.Entities.Vip
{
    [Serializable]
    public class VipLocalPointLog : BaseEntity
    {
        public virtual long FlowID { get; set; }
        public virtual string Memberno { get; set; }
        public virtual string Type { get; set; }
        public virtual string Payno { get; set; }
        public virtual decimal? Point { get; set; }
        public virtual string Memo { get; set; }
        public virtual string OperID { get; set; }
        public virtual DateTime? Operdate { get; set; }
        public virtual string Branchno { get; set; }
        public virtual string Upflag { get; set; }
        public virtual string Cardno { get; set; }
        public virtual decimal? RemainAmt { get; set; }
        public virtual decimal? RemainPoint { get; set; }
    }
}
