/*
 * Defines DishUnit, a unit of measure with a name, a one-character number type and a default
 * quantity, and its mapping, which uses the unit number as the sole key.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
	[Serializable]
	public class DishUnit : BaseEntity
	{
		public virtual string UnitNo { get; set; }
		public virtual string UnitName { get; set; }
		public virtual string NumType { get; set; }
		/// <summary>
		/// Default is a non-nullable decimal mapped as required, so a new instance holds 0 and
		/// every row must supply a value.
		/// </summary>
		public virtual decimal Default { get; set; }
	}
    /// <summary>
    /// Maps dish units to selrofen_bt_dish_unit, keyed by a three-character unit number.
    /// </summary>
    public class DishUnitMap : EntityMappingConfiguration<DishUnit>
    {
        public DishUnitMap()
        {
            Table("selrofen_bt_dish_unit");
			this.Property(entity => entity.UnitNo).HasColumnName("ch_unitno").HasMaxLength(3).HasPrimaryKey().AddToEntityMapping();
			this.Property(entity => entity.UnitName).HasColumnName("vch_unitname").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
			// NumType and Default are the only required columns apart from the key.
			this.Property(entity => entity.NumType).HasColumnName("ch_numtype").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
			this.Property(entity => entity.Default).HasColumnName("num_default").HasRequired(true).HasMaxLength(9).AddToEntityMapping();

    	   	
			AddToEntityMapping();	
		}
    }
}
