using System;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// A bill header (selrofen_u_master), the view of Entities.Pos.OrderMaster.
    /// </summary>
    [Serializable]
    public class OrderMasterModel
    {
        #region SelrofenResto.SelrofenPos
        public virtual String Billno { get; set; }
        public virtual String State { get; set; }
        public virtual String Workno { get; set; }
        public virtual String OperID { get; set; }
        /// <summary>
        /// Mapped as optional but typed as a non-nullable DateTime, so a row always carries some
        /// value here.
        /// </summary>
        public virtual DateTime OperDate { get; set; }
        public virtual String Cancel { get; set; }
        /// <summary>
        /// Nullable because a bill that was never cancelled has no cancel time.
        /// </summary>
        public virtual DateTime? DtCancel { get; set; }
        public virtual Int32 Hangbillno { get; set; }
        public virtual String Disproject { get; set; }
        public virtual String MainTableno { get; set; }
        public virtual String Busmode { get; set; }
        public virtual String Bustype { get; set; }
        public virtual String Upflag { get; set; }
        public virtual Int32 FlowNo { get; set; }
        public virtual String Business { get; set; }
        public virtual String ChBillnoOnLine { get; set; }
        public virtual String DiscountMemo { get; set; }
        #endregion
    }
}
