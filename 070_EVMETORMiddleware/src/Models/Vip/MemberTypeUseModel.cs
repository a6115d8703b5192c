/*
 * Pairs a Branchno with a TypeNo and a Flag string, and carries data only.
 */
using System;

namespace EVMETOR.Middleware.Models.Vip
{
    [Serializable]
    public class MemberTypeUseModel
    {
        public virtual string Branchno { get; set; }
        public virtual string TypeNo { get; set; }
        public virtual string Flag { get; set; }

    }
}
