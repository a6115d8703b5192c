/*
 * Maps MaterialPurchasePrice onto cyhq_material_purchase_price. Material number and supplier
 * number together form the key, so a material has at most one price row per supplier.
 */
namespace EVMETOR.Food.Middleware.Entities.Pur
{
    using EVMETOR.Core.Data;
    using EVMETOR.Core.Data.Mapping;

    /// <summary>
    /// 物料可采购价格
    /// </summary>
    public class MaterialPurchasePriceMap : EntityMappingConfiguration<MaterialPurchasePrice>
    {
        public MaterialPurchasePriceMap()
        {
            this
                .Table("cyhq_material_purchase_price");

            this.Property(entity => entity.MaterialNo)
                .HasColumnName("ch_materialno")
                .HasMaxLength(7)
                .HasPrimaryKey()
                .AddToEntityMapping();

            this.Property(entity => entity.ProviderNo)
                .HasColumnName("ch_providerno")
                .HasMaxLength(4)
                .HasPrimaryKey()
                .AddToEntityMapping();

            // Price and OperDate are non-nullable in the entity and their columns are required, so
            // every row carries a price and an operation date.
            this.Property(entity => entity.Price)
                .HasColumnName("num_price")
                .HasRequired()
                .HasMaxLength(9)
                .AddToEntityMapping();

            // IsDefault is kept to a single required character.
            this.Property(entity => entity.IsDefault)
                .HasColumnName("ch_default")
                .HasRequired()
                .HasMaxLength(1)
                .AddToEntityMapping();

            this.Property(entity => entity.OperId)
                .HasColumnName("dt_operid")
                .HasRequired()
                .HasMaxLength(6)
                .AddToEntityMapping();

            this.Property(entity => entity.OperDate)
                .HasColumnName("dt_operdate")
                .HasRequired()
                .HasMaxLength(8)
                .AddToEntityMapping();
            // taxRate is the only mapping here without a maximum length, and it is optional to
            // match its nullable decimal type; a null rate leaves the column empty.
            this.Property(entity => entity.taxRate)
                 .HasColumnName("taxRate")
                 .HasRequired(false)
                 .AddToEntityMapping();

            this.AddToEntityMapping();
        }
    }


}
