/*
 * Holds one line of an in/out voucher as a set of plain settable properties with no logic of its
 * own, and VoucherDetailMap ties each property to a column of t_hq_st_voucher_detail. A line is
 * identified by Brno, Voucherno and Id together. Its Brno and Voucherno use the same column names
 * and lengths as the key of a VoucherMaster row. Most quantities and amounts are nullable
 * decimals, while Price and TaxRate are non-nullable and mapped as required.
 */
using System;
using EVMETOR.Food.Branch.Core.Data;


namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Stm
{
    /// <summary>
    /// 类VoucherDetail。
    /// </summary>
    [Serializable]
    public partial class VoucherDetail : BaseEntity
	{
        #region 构造函数

        /// <summary>
        /// A new instance has null in every string and nullable member and 0 in Id, Price and
        /// TaxRate, so the two required decimals already hold 0 unless set.
        /// </summary>
        public VoucherDetail()
		{
             
		}
		
        #endregion

        #region ID属性

        /// <summary>
        /// 分店编码
        /// </summary>
        public virtual string Brno
        {
            get;
            set;
        }
        /// <summary>
        /// 出入库单号
        /// </summary>
        public virtual string Voucherno
        {
            get;
            set;
        }
        /// <summary>
        /// Defaults to 0, so each line of a voucher needs its own value before saving, or two new
        /// lines would carry the same key.
        /// </summary>
        public virtual int Id
        {
            get;
            set;
        }
        /// <summary>
        /// 物资编码
        /// </summary>
        public virtual string Materialno
        {
            get;
            set;
        }
        /// <summary>
        /// 数量
        /// </summary>
        public virtual decimal? Num
        {
            get;
            set;
        }
        /// <summary>
        /// 单价-零售价
        /// </summary>
        public virtual decimal Price
        {
            get;
            set;
        }
        public virtual decimal? NumPresent
        {
            get;
            set;
        }
        public virtual decimal? NumSale
        {
            get;
            set;
        }
        public virtual decimal? NumStock
        {
            get;
            set;
        }
        public virtual decimal? PriceStock
        {
            get;
            set;
        }
        public virtual decimal? NumInventory
        {
            get;
            set;
        }
        /// <summary>
        /// 金额=【单价*数量】
        /// </summary>
        public virtual decimal? CostAmount
        {
            // Nothing here computes the product named in the summary, so the caller sets it: Price
            // 2.50 with Num 4 gives 10.00. It maps to column amount, not to the num_amount column
            // that Amount uses.
            get;
            set;
        }
        public virtual decimal? NumFetch
        {
            get;
            set;
        }
        public virtual string Stockflag
        {
            get;
            set;
        }
        public virtual decimal? Apply
        {
            get;
            set;
        }
        public virtual string Presentunit
        {
            get;
            set;
        }
        public virtual decimal? UnitRate
        {
            get;
            set;
        }
        public virtual string TransDeptno
        {
            get;
            set;
        }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo
        {
            get;
            set;
        }
        /// <summary>
        /// 金额
        /// </summary>
        public virtual decimal? Amount
        {
            get;
            set;
        }
        public virtual decimal? StoreNum
        {
            get;
            set;
        }
        public virtual string UnitNo
        {
            get;
            set;
        }
        /// <summary>
        /// 税率
        /// </summary>
        public virtual decimal TaxRate
        {
            get;
            set;
        }
        /// <summary>
        /// These two dates use the one-line property form but behave like the others; both are
        /// nullable and mapped as optional.
        /// </summary>
        public virtual DateTime? PurValidity{get;set;}
		public virtual DateTime? ProductionDate{get;set;}
        #endregion
	}
}
