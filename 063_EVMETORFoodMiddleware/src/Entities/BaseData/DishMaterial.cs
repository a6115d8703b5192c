/*
 * Describes one material line of a dish, with quantity, amount and flag values, and maps it onto
 * table t_stbr_dish_material. Both Dishno and Materialno are marked with HasPrimaryKey, so a row
 * is identified by the pair rather than by either number alone. The same dish can therefore appear
 * once for each of several materials. All non-key columns are mapped with HasRequired(false), and
 * the numeric ones are decimal? so a missing value stays null.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System;
namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    [Serializable]
    public class DishMaterial : BaseEntity
    {
        public virtual string Dishno { get; set; }
        public virtual string Materialno { get; set; }
        public virtual decimal? Num { get; set; }
        public virtual decimal? Amount { get; set; }
        public virtual string Master { get; set; }
        public virtual string Numtype { get; set; }
        public virtual string Deptno { get; set; }
        public virtual  decimal? Real { get; set; }
        public virtual  string Reduceflag { get; set; }
        public virtual  string Spec { get; set; }

    }
    /// <summary>
    /// 菜品辅助料
    /// </summary>
    public class DishMaterialMap : EntityMappingConfiguration<DishMaterial>
    {
        public DishMaterialMap()
        {
            this.Table("t_stbr_dish_material");
            Property(entity => entity.Dishno).HasColumnName("ch_dishno").HasMaxLength(7).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.Materialno).HasColumnName("ch_materialno").HasMaxLength(7).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.Num).HasColumnName("num_num").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            Property(entity => entity.Amount).HasColumnName("num_amount").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            // Master, Numtype and Reduceflag are each single-character columns.
            Property(entity => entity.Master).HasColumnName("ch_master").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Numtype).HasColumnName("ch_numtype").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // Deptno is limited to two characters in this table.
            Property(entity => entity.Deptno).HasColumnName("ch_deptno").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            Property(entity => entity.Real).HasColumnName("num_real").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            Property(entity => entity.Reduceflag).HasColumnName("ch_reduce_flag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // Spec, stored in vch_spec, allows up to 20 characters.
            Property(entity => entity.Spec).HasColumnName("vch_spec").HasRequired(false).HasMaxLength(20).AddToEntityMapping();

            this.AddToEntityMapping();
        }
    }
}
