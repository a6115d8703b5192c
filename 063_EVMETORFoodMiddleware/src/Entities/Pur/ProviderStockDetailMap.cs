/*
 * Maps ProviderStockDetail onto t_st_provider_detail, which holds the item lines of a supplier
 * stock order. The key is stock number plus material number, so each material appears once per
 * order. Every non-key column passes false to HasRequired.
 */
namespace EVMETOR.Food.Middleware.Entities.Pur
{
    using EVMETOR.Core.Data;
    using EVMETOR.Core.Data.Mapping;

    /// <summary>
    /// 供应商备货单明细
    /// </summary>  
    public class ProviderStockDetailMap : EntityMappingConfiguration<ProviderStockDetail>
    {
        public ProviderStockDetailMap()
        {
            this
                .Table("t_st_provider_detail");

            // StockNo uses the column name ch_stockno and the 12-character length of the key in
            // the t_st_provider_master mapping, so any master stock number fits in a detail row.
            this.Property(entity => entity.StockNo)
                .HasColumnName("ch_stockno")
                .HasMaxLength(12)
                .HasPrimaryKey()
                .AddToEntityMapping();

            // MaterialNo is 7 characters, the same length as the material key in the purchase
            // price mapping.
            this.Property(entity => entity.MaterialNo)
                .HasColumnName("ch_materialno")
                .HasMaxLength(7)
                .HasPrimaryKey()
                .AddToEntityMapping();

            // Stock and NumStock go to separate columns, num_stock and num_num_stock, both with
            // length 9.
            this.Property(entity => entity.Stock)
                .HasColumnName("num_stock")
                .HasRequired(false)
                .HasMaxLength(9)
                .AddToEntityMapping();

            this.Property(entity => entity.NumStock)
                .HasColumnName("num_num_stock")
                .HasRequired(false)
                .HasMaxLength(9)
                .AddToEntityMapping();

            this.Property(entity => entity.Unitno)
                .HasColumnName("ch_unitno")
                .HasRequired(false)
                .HasMaxLength(3)
                .AddToEntityMapping();

            this.Property(entity => entity.Price)
                .HasColumnName("num_price")
                .HasRequired(false)
                .HasMaxLength(9)
                .AddToEntityMapping();

            this.Property(entity => entity.Amount)
                .HasColumnName("num_amount")
                .HasRequired(false)
                .HasMaxLength(9)
                .AddToEntityMapping();

            this.Property(entity => entity.Memo)
                .HasColumnName("vch_memo")
                .HasRequired(false)
                .HasMaxLength(30)
                .AddToEntityMapping();


            // BranchNo takes the 4-character length used for branch numbers in the other mappings.
            this.Property(entity => entity.BranchNo)
                .HasColumnName("ch_branchno")
                .HasRequired(false)
                .HasMaxLength(4)
                .AddToEntityMapping();

            this.AddToEntityMapping();
        }
    }
}
