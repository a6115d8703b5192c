/*
 * Links a DishFavourable flow id to a branch: DishFavourableBranch holds the pair with a
 * one-character Trans value, and DishFavourableBranchMap stores it in
 * cyhq_bt_dish_favourable_branch keyed on both.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.OperatingManagement
{
    [Serializable]
    public class DishFavourableBranch : BaseEntity
    {
        #region Attributes Key Strings

        public virtual int FlowId { get; set; }

        public virtual string BranchNo { get; set; }

        public virtual string Trans { get; set; }

        #endregion
    }

    public class DishFavourableBranchMap : EntityMappingConfiguration<DishFavourableBranch>
    {
        public DishFavourableBranchMap()
        {
            this.Table("cyhq_bt_dish_favourable_branch");
            
            // FlowId is not marked HasIdentity here, unlike in DishFavourableMap, and the column
            // is spelled int_flowid rather than int_flowID.
            this.Property(entity => entity.FlowId).HasColumnName("int_flowid").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Trans).HasColumnName("ch_trans").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.AddToEntityMapping();
        }
    }
}
