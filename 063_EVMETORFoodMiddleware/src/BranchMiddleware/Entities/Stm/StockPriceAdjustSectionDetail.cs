using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;
using System.ComponentModel.DataAnnotations;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Stm
{
    /// <summary>库存调价单
    /// StockPriceAdjustSection_Detail
    /// </summary>
    [Serializable]
    public class StockPriceAdjustSectionDetail : BaseEntity
    {
        /// <summary>
        ///调价单号
        ///</summary>
        public virtual string SheetNO
        { get; set; }
        /// <summary>
        ///机构
        ///</summary>
        public virtual string BranchNO
        { get; set; }
        /// <summary>
        ///商品编号
        ///</summary>
        public virtual string materialNO
        { get; set; }
        /// <summary>
        ///当前库存量
        ///</summary>
        public decimal? stockNum
        { get; set; }
        /// <summary>
        ///当前库存价
        ///</summary>
        public decimal? stockPrice
        { get; set; }
        /// <summary>
        ///累计销售量
        ///</summary>
        public decimal? qtyTotal
        { get; set; }
        /// <summary>
        ///加权成本价
        ///</summary>
        public decimal? AvgPrice
        { get; set; }
        /// <summary>
        ///建议价格
        ///</summary>
        public decimal? AdjustPrice
        { get; set; }
        /// <summary>
        ///差额
        ///</summary>
        public decimal? DifferenceAmount
        { get; set; }
        /// <summary>
        ///进项税率
        ///</summary>
        public decimal? TaxRate
        { get; set; }
        /// <summary>
        ///销项税率
        ///</summary>
        public decimal? AdjustRate
        { get; set; }
    }

    /// <summary> 库存调价单 StockPriceAdjustSection_Detail 实体类对应的列名属性 </summary>
    public class StockPriceAdjustSectionDetailMap : EntityMappingConfiguration<StockPriceAdjustSectionDetail>
    {
        /// <summary> 初始化 </summary>
        public StockPriceAdjustSectionDetailMap()
            : base()
        {
            // These are the line rows of a stock price adjustment sheet. The key columns share
            // their names and widths with StockPriceAdjustSection_master, so lines join to their
            // header on sheet number and branch.
            this.Table("StockPriceAdjustSection_Detail");

            // Together with BranchNO and materialNO this forms the composite key. The sheet number may be at most
            // 12 characters and the branch at most 4.
            this.Property(entity => entity.SheetNO).HasColumnName("ch_sheetno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();//ch_sheetno
            this.Property(entity => entity.BranchNO).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();//ch_branchno
            // The material number is required and limited to 7 characters. It is part of the
            // key.
            this.Property(entity => entity.materialNO).HasColumnName("ch_materialno").HasMaxLength(7).HasPrimaryKey().AddToEntityMapping();//ch_materialno
            // The quantity, price and rate columns have no length or required flag. Their nullable
            // decimals are stored as NULL when left unset.
            this.Property(entity => entity.stockNum).HasColumnName("stock_num").HasRequired(false).AddToEntityMapping();//stock_num
            this.Property(entity => entity.stockPrice).HasColumnName("stock_Price").HasRequired(false).AddToEntityMapping();//stock_Price
            this.Property(entity => entity.qtyTotal).HasColumnName("qtyTotal").HasRequired(false).AddToEntityMapping();//qtyTotal
            this.Property(entity => entity.AvgPrice).HasColumnName("AvgPrice").HasRequired(false).AddToEntityMapping();//AvgPrice
            this.Property(entity => entity.AdjustPrice).HasColumnName("AdjustPrice").HasRequired(false).AddToEntityMapping();//AdjustPrice
            this.Property(entity => entity.DifferenceAmount).HasColumnName("DifferenceAmount").HasRequired(false).AddToEntityMapping();//DifferenceAmount
            this.Property(entity => entity.TaxRate).HasColumnName("TaxRate").HasRequired(false).AddToEntityMapping();//TaxRate
            this.Property(entity => entity.AdjustRate).HasColumnName("AdjustRate").HasRequired(false).AddToEntityMapping();//AdjustRate

            // Registers the finished mapping after all property registrations.
            this.AddToEntityMapping();
        }
    }
}
