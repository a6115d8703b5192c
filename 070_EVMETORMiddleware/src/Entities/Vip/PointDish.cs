/*
 * Holds the same fields as Gift plus a Spec string; PointDishMap stores it in its own table,
 * t_m_point_dish.
 */
using System;
using EVMETOR.Core.Data;

namespace EVMETOR.Middleware.Entities.Vip
{
    [Serializable]
    public class PointDish : BaseEntity
    {
        public virtual long FlowID { get; set; }
        public virtual string Giftno { get; set; }
        public virtual string Giftname { get; set; }
        public virtual decimal? Point { get; set; }
        public virtual string Dishflag { get; set; }
        public virtual string Spec { get; set; }
    }
}
