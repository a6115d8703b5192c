/*
 * Defines DishSuitItem, a named group inside a set menu with an optional quantity, and its
 * mapping, which keys each row by group index plus set number.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
	[Serializable]
	public class DishSuitItem : BaseEntity
	{
		public virtual int SuitIndex { get; set; }
		public virtual string SuitNo { get; set; }
		public virtual string SuitName { get; set; }
		/// <summary>
		/// Num is nullable, so null stays distinct from a quantity of 0.
		/// </summary>
		public virtual decimal? Num { get; set; }
	}
    /// <summary>
    /// Maps set-menu groups to selrofen_bt_dish_suititem.
    /// </summary>
    public class DishSuititemMap : EntityMappingConfiguration<DishSuitItem>
    {
        public DishSuititemMap()
        {
            Table("selrofen_bt_dish_suititem");
			// The key is composite, so the same SuitIndex can appear under different SuitNo
			// values; DishSuit lines carry both columns to point at one group.
			this.Property(entity => entity.SuitIndex).HasColumnName("int_suititem").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
			this.Property(entity => entity.SuitNo).HasColumnName("ch_suitno").HasMaxLength(7).HasPrimaryKey().AddToEntityMapping();
			this.Property(entity => entity.SuitName).HasColumnName("vch_suititemname").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
			this.Property(entity => entity.Num).HasColumnName("num_num").HasRequired(false).HasMaxLength(9).AddToEntityMapping();

    	   	
			AddToEntityMapping();	
		}
    }
}
