using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.OperatingManagement
{
    [Serializable]
    public class DishAllowanceBranch : BaseEntity
    {
        #region Attributes Key Strings

        public virtual string AllowanceNo { get; set; }

        public virtual string BranchNo { get; set; }

        public virtual string Trans { get; set; }

        #endregion
    }

    /// <summary>
    /// This table has the cyhq_ prefix, not the selrofen_ prefix used by selrofen_bt_dish_allowance. Its
    /// key is the allowance number together with the branch number.
    /// </summary>
    public class DishAllowanceBranchMap : EntityMappingConfiguration<DishAllowanceBranch>
    {
        public DishAllowanceBranchMap()
        {
            this.Table("cyhq_bt_dish_allowance_branch");
            
            // The length of 10 matches ch_allowanceno in the allowance table.
            this.Property(entity => entity.AllowanceNo).HasColumnName("ch_allowanceno").HasMaxLength(10).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Trans).HasColumnName("ch_trans").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.AddToEntityMapping();
        }
    }
}
