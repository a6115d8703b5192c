/*
 * ProceedDishLog is a plain set of virtual auto-properties on BaseEntity with no logic of its own.
 * It carries a long FlowID, int Orderflow, decimal Qty and Amt and a Guid OrderDishId, and
 * Backflow is its only nullable value-typed property.
 */
using System;
using EVMETOR.Core.Data;

namespace EVMETOR.Middleware.Entities.Pos
{
    public class ProceedDishLog : BaseEntity
    {
        public virtual string Branchno { get; set; }

        public virtual long FlowID { get; set; }

        public virtual string Type { get; set; }

        public virtual string Impower { get; set; }

        public virtual string Reason { get; set; }

        public virtual string OperID { get; set; }

        public virtual DateTime Operdate { get; set; }

        public virtual string MemberNo { get; set; }

        public virtual string Hqflag { get; set; }

        public virtual string Memo { get; set; }

        
        public virtual int Orderflow { get; set; }

        public virtual int? Backflow { get; set; }

        public virtual decimal Qty { get; set; }

        public virtual decimal Amt { get; set; }

        public virtual string Upflag { get; set; }

        public virtual Guid OrderDishId { get; set; }
    }
}
