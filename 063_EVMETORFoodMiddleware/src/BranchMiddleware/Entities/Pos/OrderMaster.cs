/*
 * Holds a bill's header values, such as its number, state, operator, operation and cancel times
 * and table, as a serializable entity derived from BaseEntity.
 */
namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    using EVMETOR.Food.Branch.Core.Data;
    using EVMETOR.Food.Branch.Core.Data.Mapping;
    using System;

    [Serializable]
    public class OrderMaster : BaseEntity
    {

        public virtual string Billno { get; set; }

        public virtual string State { get; set; }

        public virtual string Workno { get; set; }

        public virtual string OperID { get; set; }

        public virtual DateTime OperDate { get; set; }

        public virtual string Cancel { get; set; }

        /// <summary>
        /// Nullable while OperDate is not, so a bill that has no cancel time can keep null here.
        /// </summary>
        public virtual DateTime? DtCancel { get; set; }

        /// <summary>
        /// Non-nullable int, so an unset value reads as 0.
        /// </summary>
        public virtual int Hangbillno { get; set; }

        public virtual string Disproject { get; set; }

        public virtual string MainTableno { get; set; }

        public virtual string Busmode { get; set; }

        public virtual string Bustype { get; set; }

        public virtual string Upflag { get; set; }

        public virtual int FlowNo { get; set; }

        public virtual string Business { get; set; }

        public virtual string ChBillnoOnLine { get; set; }

        public virtual string DiscountMemo { get; set; }

        public virtual string sx_id { get; set; }

    }
}
