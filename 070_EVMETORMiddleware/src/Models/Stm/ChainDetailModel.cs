/*
 * Describes one line of a stock sheet: the material, quantities at several stages, prices and
 * notes. Its constructor zeroes the numbers, empties SheetNo and MaterialNo, sets UnitRate to 1
 * and sets Stockflag to "N". Three get-only properties recompute from stored fields on every read.
 * NumAmount is DistributionQty × ConsultPrice, DifferenceQty is DistributionQty − Already (10 − 8
 * = 2), and ReturnSheetSubtotal is Already × StockPrice (4 × 2.5 = 10). ReturnSheetSub, qtyTotal
 * and amountTotal are stored on their own and are not tied to these results.
 */
using System;
using EVMETOR.Core;
using System.Data.SqlClient;

namespace EVMETOR.Middleware.Models.Stm
{
    [Serializable]
    public class ChainDetailModel : BaseViewModel
    {
        #region Constructor
        /// <summary>
        /// String fields not listed here, such as BranchNo and MaterialName, start as null, and the
        /// nullable decimals start without a value.
        /// </summary>
        public ChainDetailModel()
        {
            SheetNo = string.Empty;
            MaterialNo = string.Empty;
            Id = 0;
            StockPrice = 0;
            StoreNum = 0;
            Inventory = 0;
            // UnitRate is the only numeric default in this constructor that is not zero.
            UnitRate = 1;
            Apply = 0;
            Already = 0;
            Aptitude = 0;
            Num = 0;
            Price = 0;
            Amount = 0;
            Stockflag = "N";
            SalesUnit = 0;
            StoreNum = 0;
            ApplyInventory = 0;
        }
        #endregion

        #region public property

        /// <summary>
        /// 单据号码
        /// </summary>
        public virtual string SheetNo { get; set; }

        /// <summary>
        /// 门店编号
        /// </summary>
        public virtual string BranchNo { get; set; }

        /// <summary>
        /// 物料编号
        /// </summary>
        public virtual string MaterialNo { get; set; }

        /// <summary>
        /// 序号
        /// </summary>
        public virtual int Id { get; set; }

        /// <summary>
        /// 成本价
        /// </summary>
        public virtual decimal StockPrice { get; set; }

        //配送数量
        public virtual decimal DistributionQty { get; set; }

        /// <summary>
        /// 分店库存量
        /// </summary>
        public virtual decimal Inventory { get; set; }

        public virtual decimal UnitRate { get; set; }

        /// <summary>
        /// 维持量
        /// </summary>
        public virtual decimal Apply { get; set; }

        /// <summary>
        /// 实际需求量
        /// </summary>
        public virtual decimal Already { get; set; }

        /// <summary>
        /// 配货数量
        /// </summary>
        public virtual decimal Aptitude { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public virtual decimal Num { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        public virtual decimal Price { get; set; }

        /// <summary>
        /// 小计
        /// </summary>
        public virtual decimal Amount { get; set; }

        /// <summary>
        /// 配货完成
        /// </summary>
        public virtual string Stockflag { get; set; }

        /// <summary>
        /// 成本卡数量(今天已经叫了多少份)
        /// </summary>
        public virtual decimal SalesUnit { get; set; }

        /// <summary>
        /// 中央库存
        /// </summary>
        public virtual decimal StoreNum { get; set; }

        /// <summary>
        /// 应进数量（中央库存含保证量可叫库存）
        /// </summary>
        public virtual decimal ApplyInventory { get; set; }

        public virtual string No { get; set; }

        /// <summary>
        /// 发货分店编号
        /// </summary>
        public virtual string TransDeptNo { get; set; }

        /// <summary>
        /// 发货分店名称
        /// </summary>
        public virtual string TransDeptName { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string DetailMemo { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string DetailMemo1 { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string DetailMemo2 { get; set; }

        /// <summary>
        /// Dealflag has no default, so it starts as null, unlike Stockflag's "N".
        /// </summary>
        public virtual string Dealflag { get; set; }

        /// <summary>
        /// 原因
        /// </summary>
        public virtual string Reason { get; set; }

        /// <summary>
        /// 进价
        /// </summary>
        public virtual decimal ConsultPrice { get; set; }

        /// <summary>
        /// 明细单应付金额 = 配送数量*进价
        /// </summary>
        public virtual decimal NumAmount
        {
            // This is computed on each read and never stored. With DistributionQty 12 and
            // ConsultPrice 3.5 it returns 42. Decimal multiplication throws OverflowException if
            // the product exceeds the range of decimal.
            get { return DistributionQty * ConsultPrice; }
        }

        /// <summary>
        /// qtyTotal, amountTotal and AvgPrice are nullable and are not derived from this line's own
        /// quantities.
        /// </summary>
        public virtual decimal? qtyTotal { get; set; }

        public virtual decimal? amountTotal { get; set; }

        public virtual decimal? AvgPrice { get; set; }

        /// <summary>
        /// 调整后价格
        /// </summary>
        public virtual decimal? AdjustPrice { get; set; }

        /// <summary>
        /// DifferenceAmount, TaxRate and AdjustRate are plain stored values with no link to the
        /// computed DifferenceQty.
        /// </summary>
        public virtual decimal? DifferenceAmount { get; set; }

        public virtual decimal? TaxRate { get; set; }

        public virtual decimal? AdjustRate { get; set; }
        public virtual string MaterialName { get; set; }

        public virtual string Spec { get; set; }

        public virtual string Subno { get; set; }

        public virtual string StockUnitName { get; set; }

        /// <summary>
        /// 配送规格
        /// </summary>
        public virtual string DistributionUnitNo { get; set; }

        public virtual string DistributionUnitName { get; set; }

        public virtual string MaterialUnitName { get; set; }

        /// <summary>
        /// 原物料最小单位库存数
        /// </summary>
        public virtual decimal StockQty { get; set; }

        //差异数量
        public decimal DifferenceQty { get { return DistributionQty - Already;}}

        /// <summary>
        /// 退货小计 退货数量*进货成本
        /// </summary>
        public decimal ReturnSheetSubtotal { get { return Already * StockPrice; } }

        /// <summary>
        /// 退货小计
        /// </summary>
        public decimal ReturnSheetSub { get; set; }



        /// <summary>
        /// No code links SourcePrice and NewStockPrice to StockPrice. NewStockPrice is nullable, so
        /// an unset value is null rather than 0.
        /// </summary>
        public virtual decimal SourcePrice { get; set; }


        public virtual decimal? NewStockPrice { get; set; }

        /// <summary>
        /// MaxPrice2 and MinPrice2 are not virtual, unlike most properties here, and nothing checks
        /// that the minimum stays at or below the maximum.
        /// </summary>
        public decimal MaxPrice2 { get; set; }

        public decimal MinPrice2 { get; set; }

        #endregion
    }
}
