/*
 * Stores numbered rows that belong to a promotion: PromotionPro carries the promotion number, an
 * int Id, two decimals Amount and Minus, and a project number, and PromotionProMap puts them in
 * selrofen_bt_promotion_pro.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.OperatingManagement
{
    [Serializable]
    public class PromotionPro : BaseEntity
    {
        #region Attributes Key Strings

        public virtual string Promotionno { get; set; }

        public virtual int Id { get; set; }

        public virtual decimal Amount { get; set; }

        public virtual decimal Minus { get; set; }

        public virtual string Projectno { get; set; }

        #endregion
    }

    public class PromotionProMap : EntityMappingConfiguration<PromotionPro>
    {
        public PromotionProMap()
        {
            this.Table("selrofen_bt_promotion_pro");
            
            // The length of 16 matches selrofen_bt_promotion.PromotionNo.
            this.Property(entity => entity.Promotionno).HasColumnName("PromotionNo").HasMaxLength(16).HasPrimaryKey().AddToEntityMapping();
            // The key is PromotionNo together with Id, so one promotion can hold several rows told
            // apart by Id.
            this.Property(entity => entity.Id).HasColumnName("Id").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            // Amount and Minus share a maximum length of 9, the same as the num_ columns of the
            // dish tables.
            this.Property(entity => entity.Amount).HasColumnName("Amount").HasRequired(true).HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.Minus).HasColumnName("Minus").HasRequired(true).HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.Projectno).HasColumnName("ProjectNo").HasRequired(true).HasMaxLength(16).AddToEntityMapping();
            this.AddToEntityMapping();
        }
    }
}
