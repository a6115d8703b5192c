/*
 * Describes a material type keyed by a two-character Typeno and maps it onto table
 * selrofen_cp_material_type. Typename is required and allows up to 16 characters, and the
 * one-character Sheetmemo is optional.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System;
namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    [Serializable]
    public class CpMaterialType : BaseEntity
    {
        public virtual  string Typeno { get; set; }
        public virtual  string Typename { get; set; }
        public virtual  string Sheetmemo { get; set; }

    }

    public class CpMaterialTypeMap : EntityMappingConfiguration<CpMaterialType>
    {
        public CpMaterialTypeMap()
        {
            this.Table("selrofen_cp_material_type");
            // CpMaterial.Typeno uses the same two-character length as this key.
            Property(entity => entity.Typeno).HasColumnName("ch_typeno").HasMaxLength(2).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.Typename).HasColumnName("vch_typename").HasRequired().HasMaxLength(16).AddToEntityMapping();
            Property(entity => entity.Sheetmemo).HasColumnName("ch_sheetmemo").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.AddToEntityMapping();

        }
    }
}
