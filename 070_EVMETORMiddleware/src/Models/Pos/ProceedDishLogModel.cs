/*
 * One log entry recorded against an ordered dish; ProceedDishModel keeps these in its Logs list.
 * Backflow is nullable so an entry can leave it unset, while every other number and date has a
 * value. There is no logic, only virtual auto-properties.
 */
using System;

namespace EVMETOR.Middleware.Models.Pos
{
    [Serializable]
    public class ProceedDishLogModel
    {
        public virtual string Branchno { get; set; }

        public virtual Int64 FlowID { get; set; }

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
