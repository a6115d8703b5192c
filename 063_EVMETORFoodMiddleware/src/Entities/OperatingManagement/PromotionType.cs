/*
 * Links a promotion to type numbers: PromotionType pairs a promotion number with a type number,
 * and PromotionTypeMap stores the pair in selrofen_bt_promotion_type.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.OperatingManagement
{
    [Serializable]
    public class PromotionType : BaseEntity
    {
        #region Attributes Key Strings

        public virtual string Promotionno { get; set; }

        public virtual string Typeno { get; set; }

        #endregion
    }

    public class PromotionTypeMap : EntityMappingConfiguration<PromotionType>
    {
        public PromotionTypeMap()
        {
            this.Table("selrofen_bt_promotion_type");
            
            this.Property(entity => entity.Promotionno).HasColumnName("PromotionNo").HasMaxLength(16).HasPrimaryKey().AddToEntityMapping();
            // Both columns form the key, so a promotion can have several types but each type only
            // once.
            this.Property(entity => entity.Typeno).HasColumnName("TypeNo").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            this.AddToEntityMapping();
        }
    }
}
