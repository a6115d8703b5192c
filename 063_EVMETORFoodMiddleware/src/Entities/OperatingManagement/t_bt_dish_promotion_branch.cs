/*
 * Links a dish promotion sheet to a branch: DishPromotionBranch holds the sheet and branch numbers
 * with a one-character Trans value, and DishPromotionBranchMap stores it in
 * t_bt_dish_promotion_branch.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.OperatingManagement
{
    [Serializable]
    public class DishPromotionBranch : BaseEntity
    {
        #region Attributes Key Strings

        public virtual string SheetNo { get; set; }

        public virtual string BranchNo { get; set; }

        public virtual string Trans { get; set; }

        #endregion
    }

    /// <summary>
    /// This table has no selrofen_ or cyhq_ prefix. Its key is the sheet number together with the
    /// branch number.
    /// </summary>
    public class DishPromotionBranchMap : EntityMappingConfiguration<DishPromotionBranch>
    {
        public DishPromotionBranchMap()
        {
            this.Table("t_bt_dish_promotion_branch");
            
            // ch_sheetno has length 16, the same as the sheet key of t_bt_dish_promotion_detail.
            this.Property(entity => entity.SheetNo).HasColumnName("ch_sheetno").HasMaxLength(16).HasPrimaryKey().AddToEntityMapping();
            // ch_branchno has length 4, as do the branch columns of the other branch link tables
            // here.
            this.Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Trans).HasColumnName("ch_trans").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.AddToEntityMapping();
        }
    }
}
