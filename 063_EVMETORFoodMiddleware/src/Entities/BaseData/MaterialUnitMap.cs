/*
 * Binds MaterialUnit to t_stbr_material_unit with the 3-character unit code as key, the same
 * column name and length MaterialMap uses for a material's unit.
 */
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Food.Middleware.Entities.BaseData;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    public class MaterialUnitMap : EntityMappingConfiguration<MaterialUnit>
    {
        public MaterialUnitMap()
        {
            this.Table("t_stbr_material_unit");
            this.Property(entity => entity.MaterialUnitNo).HasColumnName("ch_material_unitno").HasMaxLength(3).HasPrimaryKey()
                .AddToEntityMapping();
            // The unit name is required and limited to 6 characters.
            this.Property(entity => entity.MaterialUnitName).HasColumnName("vch_material_unitname").HasRequired(true).HasMaxLength(6)
                .AddToEntityMapping();
            this.AddToEntityMapping();
        }
    }
}
