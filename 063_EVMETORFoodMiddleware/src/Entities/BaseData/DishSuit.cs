/*
 * Defines DishSuit, one line of a set menu that names a dish, its spec and quantity, an optional
 * replacement dish, spec and quantity, and an extra price. DishSuitMap binds those properties to
 * table columns through fluent chains that end in AddToEntityMapping.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
	[Serializable]
	public class DishSuit : BaseEntity
	{
		public virtual int FlowId { get; set; }
		public virtual string SuitNo { get; set; }
		public virtual string DishNo { get; set; }
		public virtual string Spec { get; set; }
		/// <summary>
		/// Num and PriceAdd are non-nullable, so an instance holds 0 until they are set; NumChange
		/// is nullable and stays null, distinct from zero, when no replacement quantity is given.
		/// </summary>
		public virtual decimal Num { get; set; }
		public virtual string DishNoChange { get; set; }
		public virtual string SpecChange { get; set; }
		public virtual decimal? NumChange { get; set; }
		public virtual decimal PriceAdd { get; set; }
		public virtual int SuitIndex { get; set; }
		public virtual string Default { get; set; }
	}
    /// <summary>
    /// Maps set-menu lines to selrofen_bt_dish_suit. Rows are identified only by int_flowID, not by
    /// suit and dish.
    /// </summary>
    public class DishSuitMap : EntityMappingConfiguration<DishSuit>
    {
        public DishSuitMap()
        {
            Table("selrofen_bt_dish_suit");
			// This key has no HasIdentity call, unlike FlowId in the employee log tables, so the
			// mapping does not mark it as database-generated.
			this.Property(entity => entity.FlowId).HasColumnName("int_flowID").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
			this.Property(entity => entity.SuitNo).HasColumnName("ch_suitno").HasRequired(true).HasMaxLength(7).AddToEntityMapping();
			this.Property(entity => entity.DishNo).HasColumnName("ch_dishno").HasRequired(true).HasMaxLength(7).AddToEntityMapping();
			this.Property(entity => entity.Spec).HasColumnName("vch_spec").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
			this.Property(entity => entity.Num).HasColumnName("num_num").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
			this.Property(entity => entity.DishNoChange).HasColumnName("ch_dishno_change").HasRequired(false).HasMaxLength(7).AddToEntityMapping();
			this.Property(entity => entity.SpecChange).HasColumnName("vch_spec_change").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
			this.Property(entity => entity.NumChange).HasColumnName("num_num_change").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
			this.Property(entity => entity.PriceAdd).HasColumnName("num_price_add").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
			// int_suititem together with ch_suitno matches the composite key of DishSuitItem,
			// which is how a line can be matched to its group.
			this.Property(entity => entity.SuitIndex).HasColumnName("int_suititem").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
			// Default is required and one character wide, so every row must carry a
			// single-character value.
			this.Property(entity => entity.Default).HasColumnName("ch_default").HasRequired(true).HasMaxLength(1).AddToEntityMapping();

    	   	
			AddToEntityMapping();	
		}
    }
}
