/*
 * Holds one proceed record with customer and contact fields, branch numbers, and the get, work and
 * cancel dates. It also carries nullable money fields, payment modes and a list of
 * ProceedDishModel lines. Two read-only amounts are computed from the money fields on every read.
 * Name fields such as OperName and PayModeName hold text next to the stored codes. The constructor
 * starts the dish list empty, sets both flags to false, stamps Operdate and sets
 * EVMETOR_wx_sub_openid to an empty string.
 */
using System;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos
{
    [Serializable]
    public class ProceedModel
    {
        public virtual string Branchno { get; set; }
        public virtual string Proceedno { get; set; }
        public virtual Guid Uuid { get; set; }
        public virtual string BranchNoGet { get; set; }
        public virtual DateTime? DateGet { get; set; }
        public virtual string BranchNoWorking { get; set; }
        public virtual DateTime? DateRealyGet { get; set; }
        public virtual DateTime? DateWorking { get; set; }
        public virtual string WorkingId { get; set; }
        public virtual DateTime? DateCancel { get; set; }
        public virtual string CancelId { get; set; }
        public virtual decimal? Cost { get; set; }
        public virtual decimal? Discount { get; set; }
        public virtual decimal? Present { get; set; }
        public virtual decimal? Allowance { get; set; }
        public virtual decimal? Blotout { get; set; }
        public virtual string CustNo { get; set; }
        public virtual string CustName { get; set; }
        public virtual string Address { get; set; }
        public virtual string Tel { get; set; }
        public virtual decimal? OrderAmt { get; set; }
        public virtual string OperId { get; set; }
        public virtual DateTime? Operdate { get; set; }
        public virtual string PayNo { get; set; }
        public virtual string Status { get; set; }
        public virtual string Memo { get; set; }
        public virtual bool CheckFlag { get; set; }
        public virtual bool ReprintFlag { get; set; }
        public virtual string PaymodeNo { get; set; }
        public virtual string PaymodeNo_TakeDish { get; set; }
        public virtual string PaymodeMemo { get; set; }
        public virtual string EVMETOR_wx_sub_openid { get; set; }



        /// <summary>
        /// ProceedDish starts as an empty list, so lines can be added straight away. Operdate is
        /// stamped with local DateTime.Now when the object is constructed.
        /// </summary>
        public ProceedModel()
        {
            this.ProceedDish = new List<ProceedDishModel>();
            this.CheckFlag = false;
            this.ReprintFlag = false;
            this.Operdate = DateTime.Now;
            this.EVMETOR_wx_sub_openid = "";
        }

        /// <summary>
        /// Unlike the stored fields, this property is not virtual. It can still be reassigned after
        /// the constructor, including to null.
        /// </summary>
        public IList<ProceedDishModel> ProceedDish { get; set; }

        //界面显示
        public virtual string OperName { get; set; }
        public virtual string WorkingBranchName { get; set; }
        public virtual string GettingBranchName { get; set; }
        /// <summary>
        /// Uses lifted decimal? arithmetic, so if any of the six operands is null the result is
        /// null. Example: Cost 100, OrderAmt 20, Discount 10, Present 0, Blotout 0.5 and Allowance
        /// 5 give 64.5.
        /// </summary>
        public virtual decimal? ReceivableOrderAmt
        {
            get
            { return Cost - OrderAmt - Discount - Present - Blotout - Allowance; }
            // Assignments are discarded, and the value is recomputed from the fields on every
            // read.
            set { }
        }


        /// <summary>
        /// Works like ReceivableOrderAmt but does not subtract OrderAmt. With the same figures it
        /// gives 84.5, and it is still null when any operand is null.
        /// </summary>
        public virtual decimal? PayRealAmt
        {
            get
            { return Cost - Discount - Present - Blotout - Allowance; }
            set { }
        }

        public virtual string PayModeName { get; set; }
        public virtual string PayModeName_TakeDish { get; set; }

        public virtual string PayModeType { get; set; }
        public virtual string PayModeType_TakeDish { get; set; }

        public virtual string ReceivedFlag { get; set; }
        public virtual string ReceivedFlag_TakeDish { get; set; }

        public virtual string DataType { get; set; }
        public virtual string PayShopid { get; set; }
    }
}
