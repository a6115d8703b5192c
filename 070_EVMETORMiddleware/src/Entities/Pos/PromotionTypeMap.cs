/*
 * Registers PromotionType as a two-column key table, with nothing else mapped. A promotion can
 * list many TypeNo values, but each only once.
 */
namespace EVMETOR.Middleware.Entities.Pos
{
    using EVMETOR.Core.Data.Mapping;
    /// <summary>
    /// Maps PromotionType onto selrofen_bt_promotion_type.
    /// </summary>
    public class PromotionTypeMap : EntityMappingConfiguration<PromotionType>
    {
        public PromotionTypeMap()
        {
            this.Table("selrofen_bt_promotion_type");
            this.Property(entity => entity.Promotionno).HasColumnName("PromotionNo").HasMaxLength(16).HasPrimaryKey().AddToEntityMapping();
            // TypeNo holds at most 4 characters.
            this.Property(entity => entity.Typeno).HasColumnName("TypeNo").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();

            this.AddToEntityMapping();

        }


    }
}
