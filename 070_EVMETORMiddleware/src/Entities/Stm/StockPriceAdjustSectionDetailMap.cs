/*
 * Binds StockPriceAdjustSectionDetail to the StockPriceAdjustSection_Detail table. Three string
 * columns form the key, and the eight decimal figures map to optional columns with no maximum
 * length set. The base AddToEntityMapping call follows the last property.
 */
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Stm
{
   public class StockPriceAdjustSectionDetailMap : EntityMappingConfiguration<StockPriceAdjustSectionDetail>
   {
       public StockPriceAdjustSectionDetailMap()
       {
           Table("StockPriceAdjustSection_Detail");
           // The key is made of sheet number, branch number and material number together, so a
           // sheet holds one row per material and branch.
           Property(entity => entity.SheetNO).HasColumnName("ch_sheetno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();
           // Branch numbers take at most 4 characters, the same limit BranchProviderMap gives
           // branchNo.
           Property(entity => entity.BranchNO).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
           // Material numbers take at most 7 characters, and this key part alone also carries
           // HasRequired(true).
           Property(entity => entity.materialNO).HasColumnName("ch_materialno").HasRequired(true).HasMaxLength(7).HasPrimaryKey().AddToEntityMapping();
           // Column names mix casing, as stock_num, stock_Price and qtyTotal show, and they are
           // passed to HasColumnName exactly as written.
           Property(entity => entity.stockNum).HasColumnName("stock_num").HasRequired(false).AddToEntityMapping();
           Property(entity => entity.stockPrice).HasColumnName("stock_Price").HasRequired(false).AddToEntityMapping();
           Property(entity => entity.qtyTotal).HasColumnName("qtyTotal").HasRequired(false).AddToEntityMapping();
           Property(entity => entity.AvgPrice).HasColumnName("AvgPrice").HasRequired(false).AddToEntityMapping();
           Property(entity => entity.AdjustPrice).HasColumnName("AdjustPrice").HasRequired(false).AddToEntityMapping();
           Property(entity => entity.DifferenceAmount).HasColumnName("DifferenceAmount").HasRequired(false).AddToEntityMapping();
           Property(entity => entity.TaxRate).HasColumnName("TaxRate").HasRequired(false).AddToEntityMapping();
           Property(entity => entity.AdjustRate).HasColumnName("AdjustRate").HasRequired(false).AddToEntityMapping();
           base.AddToEntityMapping();
      }
   }
}
