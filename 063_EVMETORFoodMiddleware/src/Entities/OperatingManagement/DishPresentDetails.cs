/*
 * Describes one detail line of a dish present record and maps it onto
 * cyhq_bt_dish_present_details. The line holds a dish number, a spec and a quantity tied to a flow
 * id, and GuidId is the single key column guid_flowid.
 */
namespace EVMETOR.Food.Middleware.Entities.OperatingManagement
{
 	using System;
	using System.ComponentModel.DataAnnotations;
	using EVMETOR.Core.Data;
	using EVMETOR.Core.Data.Mapping;

    [Serializable]
    public class DishPresentDetails : BaseEntity
    {
        /// <summary>
        /// The key value; its 36-character limit equals the length of Guid.ToString() in the
        /// default hyphenated form.
        /// </summary>
        public virtual string GuidId { get; set; }

        /// <summary>
        /// FlowId and Qty are non-nullable value types, so an unset entity carries 0 for both even
        /// though the mapping marks them not required.
        /// </summary>
        public virtual int FlowId { get; set; }

        public virtual string DishNo { get; set; }

        public virtual string Spec { get; set; }

        public virtual decimal Qty { get; set; }
    }

    public class DishPresentDetailsMap : EntityMappingConfiguration<DishPresentDetails>
    {
        public DishPresentDetailsMap()
        {
            this.Table("cyhq_bt_dish_present_details");
            // HasRequired(false) is set on the key too, alongside HasPrimaryKey.
            this.Property(entity => entity.GuidId).HasColumnName("guid_flowid").HasRequired(false).HasMaxLength(36).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.FlowId).HasColumnName("int_flowID").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            // DishNo is limited to 7 characters and Spec to 20.
            this.Property(entity => entity.DishNo).HasColumnName("ch_dishno").HasRequired(false).HasMaxLength(7).AddToEntityMapping();
            this.Property(entity => entity.Spec).HasColumnName("vch_spec").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.Qty).HasColumnName("num_qty").HasRequired(false).HasMaxLength(5).AddToEntityMapping();
            this.AddToEntityMapping();
        }
    }
}
