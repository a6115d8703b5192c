/*
 * Serializable record of a branch number, a type number and a one-character flag, all strings.
 */
using System;
using EVMETOR.Core.Data;

namespace EVMETOR.Middleware.Entities.Vip
{
    [Serializable]
    public class MemberTypeUse : BaseEntity
    {
        public virtual string Branchno { get; set; }
        public virtual string Typeno { get; set; }
        public virtual string Flag { get; set; }
    }
}
