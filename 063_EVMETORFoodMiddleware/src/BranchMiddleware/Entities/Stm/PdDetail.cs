/*
 * Carries one line of a stock count sheet per branch, count number and material, as plain
 * serializable state made of public virtual auto-properties with no behaviour. Every quantity,
 * price and rate is a nullable decimal and the audit date is a nullable DateTime, so an unset
 * figure stays null rather than zero, and arithmetic on two of them yields null whenever either
 * side is null.
 */
using System;
using EVMETOR.Food.Branch.Core.Data;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Stm
{
    /// <summary>
    /// As on ChainMaster, the attribute is not inherited and covers only this class.
    /// </summary>
    [Serializable()]
    public class PdDetail : BaseEntity
    {
        #region Constructors

        /// <summary>
        /// A new instance has every member null, since none of its properties is a non-nullable
        /// value type.
        /// </summary>
        public PdDetail()
        { }
        #endregion //Constructors

        #region Public Properties

        //分店编号
        public virtual String Branchno { get; set; }
        //盘点单号
        public virtual String Checkno { get; set; }
        //物料号
        public virtual String Materialno { get; set; }
        //系统数量
        public virtual Decimal? SysNum { get; set; }
        //盘点数量
        public virtual Decimal? CheckNum { get; set; }
        //单位换算率
        public virtual Decimal? SalesUnit { get; set; }
        //价格
        public virtual Decimal? CostPrice { get; set; }
        //当前盘点成本价
        public virtual Decimal? CurChkCost { get; set; }
        //上次盘点数量
        public virtual Decimal? PreChkQty { get; set; }
        //入库数量 
        public virtual Decimal? StockQty { get; set; }
        //退货数量 
        public virtual Decimal? ReturnQty { get; set; }
        //领用数量 
        public virtual Decimal? DrawoutQty { get; set; }
        //领退数量 
        public virtual Decimal? DrawretQty { get; set; }
        //报损数量 
        public virtual Decimal? WasteQty { get; set; }
        //退货班次标志
        public virtual String Store2Flag { get; set; }
        //自动盘亏标志
        public virtual String AutoSubtract { get; set; }
        //状态
        public virtual String State { get; set; }
        //销售单位换算率 
        public virtual Decimal? SalesCheck { get; set; }
        //净量调整状态 
        public virtual String Stockflag { get; set; }
        //审核人
        public virtual String Auditing { get; set; }
        //审核日期
        public virtual DateTime? Audit { get; set; }
        //盘点原因
        public virtual String Reason { get; set; }
        //当日是否完成
        public virtual String Daycheck { get; set; }
        //备注
        public virtual String DetailMemo { get; set; }
        //系列编号加的
        public virtual String MaterialSeriesNo { get; set; }
        //类别编号加的
        public virtual String MaterialTypeNo { get; set; }
        #endregion //Public Properties
    }
}
