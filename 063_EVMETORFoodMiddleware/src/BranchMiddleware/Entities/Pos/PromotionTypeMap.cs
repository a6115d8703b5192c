/*
 * Maps PromotionType onto selrofen_bt_promotion_type, where both columns form the key, so each
 * PromotionNo and TypeNo pair can appear only once, while one promotion can still list several
 * type numbers.
 */
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos 
{
    public class PromotionTypeMap : EntityMappingConfiguration<PromotionType>
	{
		public PromotionTypeMap()
		{		
			//表名
            Table("selrofen_bt_promotion_type");
            this.Property(entity => entity.Promotionno).HasColumnName("PromotionNo").HasMaxLength(16).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Typeno).HasColumnName("TypeNo").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
			this.AddToEntityMapping();
		}
	}
}
