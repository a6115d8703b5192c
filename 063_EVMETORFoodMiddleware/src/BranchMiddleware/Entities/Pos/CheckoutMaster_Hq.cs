/*
 * Holds a headquarters-side checkout header record. It repeats CheckoutMaster's totals, state,
 * operator and date fields and adds BranchNo, but has no GetFoodNo, Reason or KzTradeNo.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    public class CheckoutMaster_Hq : BaseEntity
    {
        /// <summary>
        /// BranchNo has no counterpart in CheckoutMaster; in CheckoutDetail_HqMap the matching
        /// column ch_branchno is paired with FlowID as the key.
        /// </summary>
        public virtual string BranchNo { set; get; }
        public virtual string Payno { set; get; }
        public virtual string Billno { set; get; }
        public virtual string Tableno { set; get; }
        public virtual decimal Cost { set; get; }
        public virtual decimal Discount { set; get; }
        public virtual decimal Present { set; get; }
        public virtual decimal PayDiscount { set; get; }
        public virtual decimal Allowance { set; get; }
        public virtual string State { set; get; }
        public virtual string OperID { set; get; }
        public virtual DateTime DtOperdate { set; get; }
        public virtual string Cancel { set; get; }
        /// <summary>
        /// DtCancel keeps the DateTime? type used by CheckoutMaster, so both types can represent a
        /// missing cancel time.
        /// </summary>
        public virtual DateTime? DtCancel { set; get; }
        public virtual string Computer { set; get; }
        public virtual decimal Gift { set; get; }
        public virtual decimal Invoice { set; get; }
        public virtual string Bustype { set; get; }
        public virtual string Giftflag { set; get; }
        public virtual string Upflag { set; get; }
        public virtual DateTime DtDate { set; get; }
        public virtual string MemberNo { set; get; }
        public virtual string Hq { set; get; }
        public virtual string Unpayno { set; get; }
        public virtual string PosNo { set; get; }
        public virtual string SxId { set; get; }
        public virtual decimal NumReceived { set; get; }
    }
}
