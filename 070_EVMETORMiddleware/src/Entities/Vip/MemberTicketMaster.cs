/*
 * Serializable ticket definition record holding a number and name, an operator and optional
 * operation time, branch and pay numbers, a branch-limit flag kept as a string, and a description.
 */
using System;
using EVMETOR.Core.Data;

namespace EVMETOR.Middleware.Entities.Vip
{
    [Serializable]
    public class MemberTicketMaster : BaseEntity
    {
        public virtual string TicketNo { get; set; }
        public virtual string TicketName { get; set; }
        public virtual string OperId { get; set; }
        public virtual DateTime? OperDate { get; set; }
        public virtual string BranchNo { get; set; }
        public virtual string PayNo { get; set; }
        public virtual string IsBranchLimit { get; set; }
        public virtual string TicketDescription { get; set; }
    }
}
