/*
 * Holds one material row of a stock voucher as plain settable properties. VoucherPurDetailMap ties
 * them to t_st_stock_detail with StockNo and MaterialNo as the key, so one StockNo holds at most
 * one row per material.
 */
using System;
using EVMETOR.Food.Branch.Core.Data;


namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Stm
{
    /// <summary>
    /// 类VoucherPurDetail。
    /// </summary>
    [Serializable]
    public class VoucherPurDetail : BaseEntity
	{
        #region 构造函数

        public VoucherPurDetail()
		{
		}
        #endregion

        #region ID属性

        public virtual string StockNo
        {
            get;
            set;
        }
        public virtual string MaterialNo
        {
            get;
            set;
        }
        public virtual decimal? Stock
        {
            get;
            set;
        }
        public virtual decimal? NumStock
        {
            get;
            set;
        }
        public virtual string Unitno
        {
            get;
            set;
        }
        public virtual decimal? Price
        {
            get;
            set;
        }
        public virtual decimal? Amount
        {
            get;
            set;
        }
        public virtual string Memo
        {
            get;
            set;
        }
        public virtual string BranchNo
        {
            get;
            set;
        }
        /// <summary>
        /// Num maps to the store_num column rather than to a column named after Num; every numeric
        /// member here is nullable.
        /// </summary>
        public virtual decimal? Num
        {
            get;
            set;
        }
        #endregion
    }
}
