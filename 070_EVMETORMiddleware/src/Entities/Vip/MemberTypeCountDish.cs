/*
 * Serializable record keyed in MemberTypeCountdishMap by type, dish and spec; two flag strings sit
 * beside the nullable decimals Count and Change.
 */
using System;
using EVMETOR.Core.Data;

namespace EVMETOR.Middleware.Entities.Vip
{
    [Serializable]
    public class MemberTypeCountDish : BaseEntity
    {
        public virtual string Typeno { get; set; }
        public virtual string Dishno { get; set; }
        public virtual string Spec { get; set; }
        public virtual string Countflag { get; set; }
        public virtual decimal? Count { get; set; }
        public virtual string Changeflag { get; set; }
        public virtual decimal? Change { get; set; }
    }
}
