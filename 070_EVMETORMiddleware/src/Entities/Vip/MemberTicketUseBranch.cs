/*
 * Record of two strings, a ticket number and a use-branch number, with nothing else.
 */
using System;
using EVMETOR.Core.Data;

namespace EVMETOR.Middleware.Entities.Vip
{
    [Serializable]
    public class MemberTicketUseBranch : BaseEntity
    {
        public virtual string Ticketno { get; set; }
        public virtual string UseBranchNo { get; set; }
    }
}
