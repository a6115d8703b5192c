/*
 * Holds one member ticket as a serializable persistable entity. It carries ticket and member
 * numbers, ticket and amount values, an optional begin and end, pay and branch numbers, cost and
 * real cost, flags, a memo and usage settings.
 */
using System;
using EVMETOR.Food.Branch.Core.Data;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Vip
{
    [Serializable]
    public class MemberTicket : BaseEntity
    {
        public virtual string TicketNo { get; set; }
        public virtual string MemberNo { get; set; }
        /// <summary>
        /// Ticket and Amt are non-nullable decimals, while Cost and RealCost are nullable.
        /// </summary>
        public virtual decimal Ticket { get; set; }
        public virtual decimal Amt { get; set; }
        public virtual DateTime? Begin { get; set; }
        public virtual DateTime? End { get; set; }
        public virtual string PayNo { get; set; }
        public virtual decimal? Cost { get; set; }
        public virtual string BranchNo { get; set; }
        public virtual string Flag { get; set; }
        public virtual string MarkingTagNo { get; set; }
        public virtual decimal? RealCost { get; set; }
        public virtual string Memo { get; set; }
        /// <summary>
        /// The last five properties keep lowercase, column-like names and are used as they stand.
        /// </summary>
        public virtual string use_fw { get; set; }
        public virtual int? num_preday_cnt { get; set; }
        public virtual int? num_prebill_cnt { get; set; }
        public virtual string week { get; set; }
        public virtual string vch_use_day { get; set; }
    }
}
