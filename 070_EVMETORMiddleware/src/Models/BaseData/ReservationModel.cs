/*
 * A reservation header holds who booked, the contact phone, and type and state codes stored as
 * strings. It also holds the booking and operation times, the deposit and staff ids, and two child
 * lists for the reserved tables and the pre-ordered dishes. The class only stores data, so keeping
 * the child rows consistent with the header is left to callers.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Models.BaseData
{
    [Serializable]
    public class ReservationModel
    {
        public virtual int ID { get; set; }
        /// <summary>
        /// 预定人
        /// </summary>
        public virtual string BookingPerson { get; set; }
        public virtual string AppointmentPhone { get; set; }
        /// <summary>
        /// 预定类型(0：常规预定，1：预点菜)
        /// </summary>
        public virtual string Bustype { get; set; }
        /// <summary>
        /// 预定时间
        /// </summary>
        public virtual DateTime Time { get; set; }
        /// <summary>
        /// 预定状态(0:预定中;1：已入座)
        /// </summary>
        public virtual string State { get; set; }
        public virtual string Reservationnum { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public virtual DateTime Opertime { get; set; }
        public virtual int Limit { get; set; }
        public virtual int Warn { get; set; }
        public virtual string Remark { get; set; }
        /// <summary>
        /// 预定操作员
        /// </summary>
        public virtual string Operid { get; set; }
        public virtual decimal subscription { get; set; }
        public virtual string wx_openid { get; set; }
        public virtual string MarkerID { get; set; }
        public virtual string WaiterID { get; set; }
        /// <summary>
        /// 公司地址
        /// </summary>
        public virtual string Address { get; set; }
        /// <summary>
        /// A plain flag with no logic in this class, which neither sets nor reads it.
        /// </summary>
        public bool IsDishUpdate { get; set; }
        /// <summary>
        /// The class creates neither list, so both stay null until a caller assigns them. Code that
        /// walks the tables or dishes must check for null first.
        /// </summary>
        public List<ReservationDetailModel> _ReservationDetailModelList { get; set; }
        public List<ReservationOrderDishModel> _ReservationOrderDishList { get; set; }
        /// <summary>
        /// 联系人性别(男,女)
        /// </summary>
        public virtual string Sex { get; set; }

        /// <summary>
        /// 门店编号
        /// </summary>
        public virtual string BranchNo { get; set; }
    }
}
