/*
 * Maps opening price adjustments onto t_st_stock_price, one row per adjustment. The constructor
 * configures the table and columns before adding the entity mapping. Each row is identified by
 * FlowId, and MaterialNo is the only other required column. The previous price, Pricepre, and the
 * new price, Price, sit side by side in separate columns.
 */
namespace EVMETOR.Food.Middleware.Entities.Processing
{
    using EVMETOR.Core.Data.Mapping;

    /// <summary>
    /// 期初调价映射
    /// </summary>
    public class StockPriceMap : EntityMappingConfiguration<StockPrice>
    {
        public StockPriceMap()
        {
            this.Table("t_st_stock_price");

            // FlowId is both key and identity, so rows are told apart by this flow number rather
            // than by material, and one material may have any number of adjustment rows.
            Property(entity => entity.FlowId)
                .HasColumnName("int_flowID")
                .HasMaxLength(4)
                .HasPrimaryKey()
                .HasIdentity()
                .AddToEntityMapping();

            Property(entity => entity.MaterialNo)
                .HasColumnName("ch_materialno")
                .HasRequired()
                .HasMaxLength(7)
                .AddToEntityMapping();

            Property(entity => entity.Spec)
                .HasColumnName("vch_spec")
                .HasRequired(false)
                .HasMaxLength(20)
                .AddToEntityMapping();

            Property(entity => entity.Pricepre)
                .HasColumnName("num_price_pre")
                .HasRequired(false)
                .HasMaxLength(9)
                .AddToEntityMapping();

            Property(entity => entity.Price)
                .HasColumnName("num_price")
                .HasRequired(false)
                .HasMaxLength(9)
                .AddToEntityMapping();

            Property(entity => entity.Operid)
                .HasColumnName("vch_operID")
                .HasRequired(false)
                .HasMaxLength(6)
                .AddToEntityMapping();

            Property(entity => entity.Operdate)
                .HasColumnName("dt_operdate")
                .HasRequired(false)
                .HasMaxLength(8)
                .AddToEntityMapping();

            Property(entity => entity.Memo)
                .HasColumnName("vch_memo")
                .HasRequired(false)
                .HasMaxLength(60)
                .AddToEntityMapping();

            Property(entity => entity.ProviderNo)
                .HasColumnName("ch_providerno")
                .HasRequired(false)
                .HasMaxLength(4)
                .AddToEntityMapping();

            // IsStockPrice is a one-character string flag rather than a bool, and its column name
            // carries no type prefix, unlike the other columns here.
            Property(entity => entity.IsStockPrice)
                .HasColumnName("IsStockPrice")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            // Percentage added to the ex-factory price; the entity comment says it only applies
            // when the price type is ex-factory, and this mapping does nothing to enforce that.
            Property(entity => entity.PriceAddPercent)
                .HasColumnName("num_PriceAddPercent")
                .HasRequired(false)
                .HasMaxLength(9)
                .AddToEntityMapping();

            AddToEntityMapping();
        }
    }
}
