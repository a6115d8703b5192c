/*
 * Maps PromotionPro onto selrofen_bt_promotion_pro, keyed by PromotionNo together with Id, so one
 * promotion number can own several numbered dish rows, each with a required Amount, Minus and
 * ProjectNo.
 */
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos 
{
    public class PromotionProMap : EntityMappingConfiguration<PromotionPro>
	{
		public PromotionProMap()
		{		
			//表名
            Table("selrofen_bt_promotion_pro");
            this.Property(entity => entity.Promotionno).HasColumnName("PromotionNo").HasMaxLength(16).HasPrimaryKey().AddToEntityMapping();
            // Id completes the two-column key, so two rows may share a PromotionNo as long as
            // their Id values differ; for example, promotion rows with Id 1 and Id 2 can coexist.
            this.Property(entity => entity.Id).HasColumnName("Id").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Amount).HasColumnName("Amount").HasRequired(true).HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.Minus).HasColumnName("Minus").HasRequired(true).HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.Projectno).HasColumnName("ProjectNo").HasRequired(true).HasMaxLength(3).AddToEntityMapping();
			this.AddToEntityMapping();
		}
	}
}
