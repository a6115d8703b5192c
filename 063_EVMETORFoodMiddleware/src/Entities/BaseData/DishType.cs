/*
 * Defines DishType, a dish category with its name, series, gift settings, several one-character
 * flags, picture name, sort order and point exchange rate. DishTypeMap binds each property to a
 * column of one table through fluent chains.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
	[Serializable]
	public class DishType : BaseEntity
	{
		public virtual string Typeno { get; set; }
		public virtual string Typename { get; set; }
		public virtual string Seriesno { get; set; }
		public virtual string Giftflag { get; set; }
		/// <summary>
		/// Giftunit, Giftamount and PointExchangeRate are nullable decimals, so a category without
		/// gift or points settings keeps null rather than 0.
		/// </summary>
		public virtual decimal? Giftunit { get; set; }
		public virtual decimal? Giftamount { get; set; }
		public virtual string Labelprintflag { get; set; }
		public virtual string Tokenflag { get; set; }
		public virtual string DZQflag { get; set; }
		public virtual string MPflag { get; set; }
		public virtual string Picname { get; set; }
		public virtual string Order { get; set; }
		public virtual decimal? PointExchangeRate { get; set; }
	}
    /// <summary>
    /// Maps dish categories to selrofen_bt_dish_type. Properties are registered in a different order
    /// than they are declared; only the column names matter.
    /// </summary>
    public class DishTypeMap : EntityMappingConfiguration<DishType>
    {
        public DishTypeMap()
        {
            Table("selrofen_bt_dish_type");
			// Typeno is the only key column and the only one marked HasRequired(true); its width
			// is 4 characters.
			this.Property(entity => entity.Typeno).HasColumnName("ch_typeno").HasRequired(true).HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
			this.Property(entity => entity.Typename).HasColumnName("vch_typename").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
			// Seriesno and Order are two characters wide and each flag is one, so longer values do
			// not fit the widths declared here.
			this.Property(entity => entity.Seriesno).HasColumnName("ch_seriesno").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
			this.Property(entity => entity.Giftflag).HasColumnName("ch_giftflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			this.Property(entity => entity.Giftunit).HasColumnName("num_giftunit").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
			this.Property(entity => entity.Giftamount).HasColumnName("num_giftamount").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
			this.Property(entity => entity.Labelprintflag).HasColumnName("ch_labelprint_flag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			this.Property(entity => entity.Tokenflag).HasColumnName("ch_tokenflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			this.Property(entity => entity.Picname).HasColumnName("vch_picname").HasRequired(false).HasMaxLength(128).AddToEntityMapping();
			this.Property(entity => entity.Order).HasColumnName("ch_order").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
			// This column name has no type prefix, unlike every other column in the map, so it
			// must be written exactly as here.
			this.Property(entity => entity.PointExchangeRate).HasColumnName("pointExchangeRate").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
			this.Property(entity => entity.DZQflag).HasColumnName("ch_DZQflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			this.Property(entity => entity.MPflag).HasColumnName("ch_MPflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();

    	   	
			// Final call after Table and every property chain; new property lines go above it,
			// like the others.
			AddToEntityMapping();	
		}
    }
}
