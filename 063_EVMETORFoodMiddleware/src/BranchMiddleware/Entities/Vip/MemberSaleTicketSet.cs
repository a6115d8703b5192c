/*
 * Holds one member ticket-sale setting as a serializable persistable entity. It carries an
 * identity FlowId beside a business Id, a way code, ticket number, name and count, a day count,
 * operator and operation time, two amounts, a message, date and time windows, a branch-limit flag
 * and a description.
 */
using System;
using EVMETOR.Food.Branch.Core.Data;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Vip
{
    [Serializable]
    public class MemberSaleTicketSet : BaseEntity
    {
        public virtual int FlowId { get; set; }

        public virtual int Id { get; set; }

        public virtual string Way { get; set; }

        public virtual string TicketNo { get; set; }

        public virtual string TicketName { get; set; }

        public virtual string FavType { get; set; }

        public virtual int? Ticket { get; set; }

        public virtual int? Day { get; set; }

        public virtual string OperId { get; set; }

        /// <summary>
        /// OperDate, Amt and TicketAmt are non-nullable here, although the map marks their columns
        /// as not required.
        /// </summary>
        public virtual DateTime OperDate { get; set; }

        public virtual decimal Amt { get; set; }

        public virtual decimal TicketAmt { get; set; }

        public virtual string Message { get; set; }

        public virtual DateTime? DBegin { get; set; }

        public virtual DateTime? DEnd { get; set; }

        public virtual DateTime? DBeginTime { get; set; }

        public virtual DateTime? DEndTime { get; set; }

        public virtual string IsBranchLimit { get; set; }

        public virtual string TicketDescription { get; set; }
    }

}
