/*
 * One preparation-method line attached to a reserved dish, kept in the Memo list of
 * ReservationOrderDishModel. It carries the same ch_reservationid, ChBillno, ChTableno and IntId
 * fields as that class, plus the method id, print text, price add and quantities.
 */
using System;

namespace EVMETOR.Middleware.Models.BaseData
{
    /// <summary>
    /// 预定菜单偿做法
    /// </summary>
    [Serializable]
    public class ReservationOrderDishMemoModel
    {
        public virtual long IntFlowID { get; set; }
        public virtual int ch_reservationid { get; set; }
        public virtual string ChBillno { get; set; }
        public virtual string ChTableno { get; set; }
        public virtual int IntId { get; set; }
        public virtual int IntPmId { get; set; }
        public virtual string VchPrintMemo { get; set; }
        public virtual decimal NumPriceAdd { get; set; }
        public virtual decimal NumNum { get; set; }
        public virtual decimal NumBack { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string ChNo { get; set; }
        /// <summary>
        /// ChUpflag and ChMaterialflag are string flags whose values this class neither checks nor
        /// sets.
        /// </summary>
        public virtual string ChUpflag { get; set; }
        public virtual string ChMaterialflag { get; set; }
        public virtual bool IsPrivateMemo { get; set; }
        public virtual bool IsMemo { get; set; }//前台参数用来判断是否选择做法
        /// <summary>
        /// 退菜标记(0：退料不退菜,1：退料又退菜)
        /// </summary>
        public virtual string ChQtyflag { get; set; }
    }
}
