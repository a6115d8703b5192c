/*
 * Describes a material record keyed by a four-character number and maps it onto table
 * selrofen_cp_material. CpMaterialMap binds each property to a column with a length limit. Only No
 * is marked as key, and only Printmemo and Qtyflag are marked required; every other column is
 * mapped with HasRequired(false). Price and Rate are decimal?, so a missing value stays null
 * instead of reading as zero.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System;
namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    [Serializable]
    public class CpMaterial : BaseEntity
    {
        public virtual   string No { get; set; }
        public virtual   string Printmemo { get; set; }
        public virtual   string Typeno { get; set; }
        public virtual   decimal? Price { get; set; }
        public virtual   string Spell { get; set; }
        public virtual   string Qtyflag { get; set; }
        public virtual   string Py { get; set; }
        public virtual   string Materialno { get; set; }
        public virtual   string Deptno { get; set; }
        public virtual   decimal? Rate { get; set; }
        public virtual   string StopFlag { get; set; }//启用标记“1”停用

    }

    public class CpMaterialMap : EntityMappingConfiguration<CpMaterial>
    {
        public CpMaterialMap()
        {
            this.Table("selrofen_cp_material");
            Property(entity => entity.No).HasColumnName("ch_no").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.Printmemo).HasColumnName("vch_print_memo").HasRequired().HasMaxLength(40).AddToEntityMapping();
            // Typeno is limited to two characters, the same length as the Typeno key of
            // CpMaterialType.
            Property(entity => entity.Typeno).HasColumnName("ch_typeno").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            Property(entity => entity.Price).HasColumnName("num_price").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            Property(entity => entity.Spell).HasColumnName("vch_spell").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            Property(entity => entity.Qtyflag).HasColumnName("ch_qtyflag").HasRequired().HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Py).HasColumnName("vch_py").HasRequired(false).HasMaxLength(15).AddToEntityMapping();
            // Materialno allows seven characters, the same length as Materialno in DishMaterial,
            // while No itself allows only four.
            Property(entity => entity.Materialno).HasColumnName("ch_materialno").HasRequired(false).HasMaxLength(7).AddToEntityMapping();
            Property(entity => entity.Deptno).HasColumnName("ch_deptno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            Property(entity => entity.Rate).HasColumnName("num_rate").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            Property(entity => entity.StopFlag).HasColumnName("ch_stopflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.AddToEntityMapping();
        }
    }
}
