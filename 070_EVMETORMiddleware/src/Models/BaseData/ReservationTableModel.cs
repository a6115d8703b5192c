/*
 * A dining table extended with its reservation state, reservation id and date, plus a Selected
 * flag for picking tables.
 */
using System;

namespace EVMETOR.Middleware.Models.BaseData
{
    [Serializable]
    public class ReservationTableModel : DiningTableModel
    {
        public virtual string ReservationState { get; set; }
        public virtual int ReservationId { get; set; }
        public virtual DateTime ReservationDate { get; set; }

        public virtual bool Selected { get; set; }
    }
}
