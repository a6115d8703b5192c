/*
 * Links a promotion to a branch: PromotionBranch holds the branch and promotion numbers with Trans
 * and Company values, and PromotionBranchMap stores it in selrofen_bt_promotion_branch, where the
 * branch and promotion numbers together form the key.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.OperatingManagement
{
    [Serializable]
    public class PromotionBranch : BaseEntity
    {
        #region Attributes Key Strings

        public virtual string Branchno { get; set; }

        public virtual string Promotionno { get; set; }

        public virtual string Trans { get; set; }
        
        public virtual string Company { get; set; }

        #endregion
    }

    public class PromotionBranchMap : EntityMappingConfiguration<PromotionBranch>
    {
        public PromotionBranchMap()
        {
            this.Table("selrofen_bt_promotion_branch");
            
            this.Property(entity => entity.Branchno).HasColumnName("BranchNo").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            // PromotionNo has the same column name and length 16 as the key of
            // selrofen_bt_promotion in PromotionMap.
            this.Property(entity => entity.Promotionno).HasColumnName("PromotionNo").HasMaxLength(16).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Trans).HasColumnName("Trans").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.AddToEntityMapping();
        }
    }
}
