/*
 * Holds one stock price adjustment detail line: sheet, branch and material numbers followed by
 * nullable decimal figures, which StockPriceAdjustSectionDetailMap binds to table columns.
 */
using System;
using EVMETOR.Core.Data;

namespace EVMETOR.Middleware.Entities.Stm
{
   [Serializable]
   public class StockPriceAdjustSectionDetail : BaseEntity
    {
        public virtual string SheetNO { get; set; }  //单据编号
        public virtual string BranchNO { get; set; } //门店编号
         public virtual string materialNO { get; set; } //货品编号
          /// <summary>
          /// Every figure from here down is a nullable decimal, so a missing value stays null
          /// rather than becoming zero.
          /// </summary>
          public  decimal? stockNum  { get; set; } //库存量
           public decimal? stockPrice { get; set; } //成本价
           public decimal? qtyTotal { get; set; } //成本金额
          public  decimal? AvgPrice { get; set; } //统计均价
          public  decimal? AdjustPrice { get; set; } //调整价
          public  decimal? DifferenceAmount { get; set; } //差价金额
           public decimal? TaxRate { get; set; }  //当前税率
           public decimal? AdjustRate { get; set; } //调整税率
       
    }
}
