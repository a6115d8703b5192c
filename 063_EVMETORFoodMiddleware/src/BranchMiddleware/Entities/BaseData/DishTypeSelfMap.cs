/*
 * Defines DishCard, a serializable entity with a menu number, a name and a stop flag, and
 * DishTypeSelfMap, which binds those three properties to columns of selrofen_bt_dish_type_self and
 * then registers the entity mapping.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.BaseData
{
    [Serializable]
    public class DishCard : BaseEntity
    {
        public virtual string Menuno { get; set; }
        public virtual string Menuname { get; set; }
        public virtual string Stopflag { get; set; }

        public DishCard() { }
    }

    /// <summary>
    /// Maps DishCard onto selrofen_bt_dish_type_self. ch_menuno alone is the key, so two rows can never
    /// share one menu number.
    /// </summary>
    public class DishTypeSelfMap : EntityMappingConfiguration<DishCard>
    {
        public DishTypeSelfMap()
        {
            this.Table("selrofen_bt_dish_type_self");

            this.Property(p => p.Menuno).HasColumnName("ch_menuno")
                                       .HasPrimaryKey()
                                       .AddToEntityMapping();
            // The name is optional and limited to 20 characters, and the stop flag on the next
            // line is an optional single character.
            this.Property(p => p.Menuname).HasColumnName("vch_menuname").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(p => p.Stopflag).HasColumnName("ch_stopflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();

            this.AddToEntityMapping();
        }
    }
}
