/*
 * Registers the PromotionPro columns. Promotionno reuses the 16-character width of
 * selrofen_bt_promotion's key. Amount, Minus and the 3-character ProjectNo are all required.
 */
namespace EVMETOR.Middleware.Entities.Pos
{
    using EVMETOR.Core.Data.Mapping;
    /// <summary>
    /// Maps PromotionPro onto selrofen_bt_promotion_pro, keyed by PromotionNo and Id together.
    /// </summary>
    public class PromotionProMap : EntityMappingConfiguration<PromotionPro>
    {
        public PromotionProMap()
        {
            this.Table("selrofen_bt_promotion_pro");
            this.Property(entity => entity.Promotionno).HasColumnName("PromotionNo").HasMaxLength(16).HasPrimaryKey().AddToEntityMapping();
            // Id is the second key column, so many rows can share one PromotionNo, provided each
            // Id differs.
            this.Property(entity => entity.Id).HasColumnName("Id").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            // Amount and Minus are both required and given length 9.
            this.Property(entity => entity.Amount).HasColumnName("Amount").HasMaxLength(9).HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.Minus).HasColumnName("Minus").HasMaxLength(9).HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.Projectno).HasColumnName("ProjectNo").HasMaxLength(3).HasRequired(true).AddToEntityMapping();


            this.AddToEntityMapping();

        }


    }
}
