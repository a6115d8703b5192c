/*
 * Holds the header of an in/out voucher as plain settable properties keyed by Brno and Voucherno,
 * which VoucherMasterMap ties to table t_hq_st_voucher_master. The lines of the same voucher are
 * VoucherDetail rows that carry the same two values. Most members are codes or one-character flags
 * held as strings, with a few nullable dates and decimals. The class computes none of them itself.
 */
using System;
using EVMETOR.Food.Branch.Core.Data;


namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Stm
{
    /// <summary>
    /// 类VoucherMaster。
    /// </summary>
    [Serializable]
    public class VoucherMaster : BaseEntity
	{
        #region 构造函数

        /// <summary>
        /// A new instance has null in every member except IncomeStockType, which starts at 0 and is
        /// mapped as a required column.
        /// </summary>
        public VoucherMaster()
		{
		}
        #endregion

        #region ID属性

        public virtual string Brno
        {
            get;
            set;
        }
        public virtual string Voucherno
        {
            get;
            set;
        }
        public virtual string Deptno
        {
            get;
            set;
        }
        public virtual string Deptno2
        {
            get;
            set;
        }
        public virtual string Providerno
        {
            get;
            set;
        }
        public virtual string Principal
        {
            get;
            set;
        }
        /// <summary>
        /// Stockno maps to ch_stockno with length 12, the same column name and length as the
        /// StockNo key of VoucherPurDetail.
        /// </summary>
        public virtual string Stockno
        {
            get;
            set;
        }
        public virtual string State
        {
            get;
            set;
        }
        public virtual string Auditing
        {
            get;
            set;
        }
        /// <summary>
        /// Audit is a date (dt_audit), while Auditing above is a string of up to six characters; in
        /// VoucherPurMaster, Audit is a string instead.
        /// </summary>
        public virtual DateTime? Audit
        {
            get;
            set;
        }
        public virtual string Type
        {
            get;
            set;
        }
        public virtual string Balanceno
        {
            get;
            set;
        }
        public virtual decimal? LessAmt
        {
            get;
            set;
        }
        public virtual string OperID
        {
            get;
            set;
        }
        public virtual DateTime? Operdate
        {
            get;
            set;
        }
        public virtual string Memo
        {
            get;
            set;
        }
        public virtual string Fetchflag
        {
            get;
            set;
        }
        public virtual string Upflag
        {
            get;
            set;
        }
        public virtual string Payflag
        {
            get;
            set;
        }
        public virtual DateTime? Month
        {
            get;
            set;
        }
        public virtual string Branchno
        {
            get;
            set;
        }
        public virtual decimal? Sheetamt
        {
            get;
            set;
        }
        public virtual string Stocker
        {
            get;
            set;
        }
        public virtual string Memo1
        {
            get;
            set;
        }
        public virtual int IncomeStockType
        {
            get;
            set;
        }
        #endregion
    }
}
