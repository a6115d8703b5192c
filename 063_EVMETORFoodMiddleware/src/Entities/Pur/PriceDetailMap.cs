/*
 * Binds PriceDetail to t_st_stock_price_detail, keyed by Sheetno plus MaterialNo, so one sheet
 * holds at most one row per material. The remaining columns are optional, and the constructor
 * closes with a parameterless AddToEntityMapping call.
 */
using System.Linq.Expressions;

using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.Pur
{
    public class PriceDetailMap : EntityMappingConfiguration<EVMETOR.Food.Middleware.Entities.Pur.PriceDetail>
    {
        public PriceDetailMap()
        {
            this.Table("t_st_stock_price_detail");
            this.Property(entity => entity.Sheetno).HasColumnName("ch_sheetno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();
            // The column is spelled ch_matrialno here, while StockDetailMap maps its MaterialNo to
            // ch_materialno. Queries against this table must use the name written in this chain.
            this.Property(entity => entity.MaterialNo).HasColumnName("ch_matrialno").HasMaxLength(7).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Spec).HasColumnName("vch_spec").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.Oldprice).HasColumnName("Num_old_price").HasRequired(false).HasMaxLength(9).AddToEntityMapping(); ;
            this.Property(entity => entity.Newprice).HasColumnName("Num_new_price").HasRequired(false).HasMaxLength(9).AddToEntityMapping(); ;
            this.Property(entity => entity.MaxPrice).HasColumnName("max_price").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.MinPrice).HasColumnName("min_price").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            // The old and new provider numbers use length 4, the same length as the ProviderNo key
            // in ProviderMap.
            this.Property(entity => entity.Oldproviderno).HasColumnName("ch_old_providerno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.Newproviderno).HasColumnName("ch_new_providerno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            // TaxRate is the only column in this map that sets no maximum length.
            this.Property(entity => entity.TaxRate).HasColumnName("taxrate").HasRequired(false).AddToEntityMapping();
            AddToEntityMapping();
        }
    }
}
