/*
 * Plain serializable gift record whose properties GiftMap binds to table columns; Point is
 * nullable, so a row may carry no point value.
 */
using System;
using EVMETOR.Core.Data;

namespace EVMETOR.Middleware.Entities.Vip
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
