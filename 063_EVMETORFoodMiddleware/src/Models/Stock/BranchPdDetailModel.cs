using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EVMETOR.Food.Middleware.Models.Stock
{
    /// <summary>
    /// BranchPdDetail -
    /// </summary>
    [Serializable]
    public class BranchPdDetailModel : BaseViewModel
    {
        /// <summary>
        /// All quantities and prices start at 0 and all flags at "N", so the derived amounts below
        /// work on a new row.
        /// </summary>
        public BranchPdDetailModel()
        {
            this.SysNum = new decimal?(decimal.Zero);
            this.CheckNum = new decimal?(decimal.Zero);
            this.SalesUnit = new decimal?(decimal.Zero);
            this.CostPrice = new decimal?(decimal.Zero);
            this.CurChkCost = new decimal?(decimal.Zero);
            this.PreChkQty = new decimal?(decimal.Zero);
            this.StockQty = new decimal?(decimal.Zero);
            this.ReturnQty = new decimal?(decimal.Zero);
            this.DrawoutQty = new decimal?(decimal.Zero);
            this.DrawretQty = new decimal?(decimal.Zero);
            this.WasteQty = new decimal?(decimal.Zero);
            this.Store2Flag = "N";
            this.AutoSubtract = "N";
            this.State = "N";
            this.Daycheck = "N";
            this.DayCheckFlag = "N";
        }
        /// <summary>
        /// 店号
        /// </summary>
        public virtual string Branchno { get; set; }
        /// <summary>
        /// 盘点单号
        /// </summary>
        public virtual string Checkno { get; set; }
        /// <summary>
        /// 物料代码
        /// </summary>
        public virtual string Materialno { get; set; }
        /// <summary>
        /// 系统库存数量
        /// </summary>
        public virtual decimal? SysNum { get; set; }
        /// <summary>
        /// 盘点数量
        /// </summary>
        public virtual decimal? CheckNum { get; set; }
        /// <summary>
        /// 销售单位换算率
        /// </summary>
        public virtual decimal? SalesUnit { get; set; }
        /// <summary>
        /// 最近进价
        /// </summary>
        public virtual decimal? CostPrice { get; set; }
        /// <summary>
        /// 当前盘点成本价
        /// </summary>
        public virtual decimal? CurChkCost { get; set; }
        /// <summary>
        /// 前次盘点数量
        /// </summary>
        public virtual decimal? PreChkQty { get; set; }
        /// <summary>
        /// 账面库存数量
        /// </summary>
        public virtual decimal? StockQty { get; set; }
        /// <summary>
        /// 退货数量
        /// </summary>
        public virtual decimal? ReturnQty { get; set; }
        /// <summary>
        /// 领料数量
        /// </summary>
        public virtual decimal? DrawoutQty { get; set; }
        /// <summary>
        /// 退料数量
        /// </summary>
        public virtual decimal? DrawretQty { get; set; }
        /// <summary>
        /// 损耗数量
        /// </summary>
        public virtual decimal? WasteQty { get; set; }
        /// <summary>
        /// Store2Flag defaults to "N".
        /// </summary>
        public virtual string Store2Flag { get; set; }
        /// <summary>
        /// 自动扣减标志
        /// </summary>
        public virtual string AutoSubtract { get; set; }
        /// <summary>
        /// 单据状态
        /// </summary>
        public virtual string State { get; set; }
        /// <summary>
        /// 销售剩余量
        /// </summary>
        public virtual decimal? SalesCheck { get; set; }
        /// <summary>
        /// 上传盘点数量标志
        /// </summary>
        public virtual string Stockflag { get; set; }
        /// <summary>
        /// 审核人
        /// </summary>
        public virtual string Auditing { get; set; }
        /// <summary>
        /// 审核时间
        /// </summary>
        public virtual DateTime? Audit { get; set; }
        /// <summary>
        /// 更改原因
        /// </summary>
        public virtual string Reason { get; set; }
        /// <summary>
        /// 日盘点标志
        /// </summary>
        public virtual string Daycheck { get; set; }
        /// <summary>
        /// 明细备注
        /// </summary>
        public virtual string DetailMemo { get; set; }
        /// <summary>
        /// 是否日盘点
        /// </summary>
        public virtual string DayCheckFlag { get; set; }

        /// <summary>
        /// 盘点单位
        /// </summary>
        public virtual string StockUnit { get; set; }
        /// <summary>
        /// 进货单位
        /// </summary>
        public virtual string PurchaseStock { get; set; }
        /// <summary>
        /// 配送单位
        /// </summary>
        public virtual string DistributionUnitNo { get; set; }
        /// <summary>
        /// 配送单位名称
        /// </summary>
        public virtual string DistributionUnitName { get; set; }
        /// <summary>
        /// 配送单位转换率
        /// </summary>
        public virtual decimal SendRate { get; set; }
        /// <summary>
        /// 单位编码
        /// </summary>
        public virtual string MaterialUnitNo { get; set; }
        /// <summary>
        /// 材料名称
        /// </summary>
        public virtual string MaterialName { get; set; }

        /// <summary>
        /// 系统金额
        /// </summary>
        public virtual decimal SysAmt {
            get
            {
                // Convert.ToDecimal treats a null quantity or price as 0. For example, 12.5 × 4
                // gives 50.
                return Convert.ToDecimal(this.SysNum) * Convert.ToDecimal(this.CostPrice);
            }
            // Write-only setters ignore the value, so the amount always follows the quantity and
            // price.
            set
            {
            }
        }

        /// <summary>
        /// 盘点金额
        /// </summary>
        public virtual decimal CheckAmt
        {
            get
            {
                // CheckNum × CostPrice, priced at the same cost as SysAmt so the two amounts can
                // be compared.
                return Convert.ToDecimal(this.CheckNum) * Convert.ToDecimal(this.CostPrice);
            }
            set
            {
            }
        }

        /// <summary>
        /// 差异数量
        /// </summary>
        public virtual decimal CheckDiffNum
        {
            get
            {
                // Counted minus system quantity. Counting 10 against 12.5 gives -2.5, so a
                // shortage is negative.
                return Convert.ToDecimal(this.CheckNum)-Convert.ToDecimal(this.SysNum);
            }
            set
            {
            }
        }

    }
}
