/*
 * Describes a dish card row as a serializable entity and binds it, through DishTypeSelfMap, to
 * selrofen_bt_dish_type_self. Menuno is the key column, and the other two properties are optional
 * strings with length limits.
 */
namespace EVMETOR.Middleware.Entities.BaseData
{
    using System;
    using EVMETOR.Core.Data;
    using EVMETOR.Core.Data.Mapping;
    [Serializable]
    public class DishCard : BaseEntity
    {
        /// <summary>
        /// Key value, mapped to ch_menuno; the map sets no length limit on it.
        /// </summary>
        public virtual string Menuno
        {
            get;
            set;
        }

        public virtual string Menuname
        {
            get;
            set;
        }

        /// <summary>
        /// Mapped to ch_stopflag, optional, with a one-character limit.
        /// </summary>
        public virtual string Stopflag
        {
            get;
            set;
        }

    }

    /// <summary>
    /// Maps DishCard to the selrofen_bt_dish_type_self table. The map is named after the table, not the
    /// entity.
    /// </summary>
    public class DishTypeSelfMap : EntityMappingConfiguration<DishCard>
    {
        public DishTypeSelfMap()
        {
            base.Table("selrofen_bt_dish_type_self");
            this.Property<string>(entity => entity.Menuno).HasColumnName("ch_menuno").HasPrimaryKey<string>().AddToEntityMapping();
            this.Property<string>(entity => entity.Menuname).HasColumnName("vch_menuname").HasRequired<string>(false).HasMaxLength(20).AddToEntityMapping();
            this.Property<string>(entity => entity.Stopflag).HasColumnName("ch_stopflag").HasRequired<string>(false).HasMaxLength(1).AddToEntityMapping();
            // Called last, after the three property registrations.
            base.AddToEntityMapping();
        }
    }
}
