/*
 * Holds one gift record as a serializable persistable entity: a long FlowID key, gift number and
 * name, an optional decimal point value and a dish flag string.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Middleware.Utils;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Vip
{
    [Serializable]
    public class Gift : BaseEntity
    {
        public virtual long FlowID { get; set; }
        public virtual string Giftno { get; set; }
        public virtual string Giftname { get; set; }
        public virtual decimal? Point { get; set; }
        public virtual string Dishflag { get; set; }
    }
}
