/*
 * One table line of a reservation, as held in ReservationModel._ReservationDetailModelList, with
 * its state, cancel details and the bill it moved to. CancelTime is a non-nullable DateTime, so a
 * row that is never cancelled carries DateTime.MinValue unless it is set.
 */
using System;

namespace EVMETOR.Middleware.Models.BaseData
{
    [Serializable]
    public class ReservationDetailModel
    {
        public virtual int ID { get; set; }
        public virtual int ReservationID { get; set; }
        public virtual string TableNo { get; set; }
        public virtual string State { get; set; }
        /// <summary>
        /// 取消时间
        /// </summary>
        public virtual DateTime CancelTime { get; set; }
        /// <summary>
        /// 取消操作员
        /// </summary>
        public virtual string CancelOperid { get; set; }
        /// <summary>
        /// 已转账单
        /// </summary>
        public virtual string Billno { get; set; }
        public virtual string TableName { get; set; }
    }
}
