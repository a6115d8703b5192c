/*
 * Defines MaterialType, a material type that sits under a material series, and its mapping with a
 * four-character key.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
	[Serializable]
	public class MaterialType : BaseEntity
	{
		public virtual string MaterialSeriesNo { get; set; }
		public virtual string MaterialSeriesName { get; set; }
		public virtual string ParentNo { get; set; }
	}
    public class MaterialTypeMap : EntityMappingConfiguration<MaterialType>
    {
        public MaterialTypeMap()
        {
            Table("t_stbr_material_type");
			// The property named MaterialSeriesNo holds ch_material_typeno, the type's own key,
			// while the link to the series is ParentNo.
			this.Property(entity => entity.MaterialSeriesNo).HasColumnName("ch_material_typeno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
			this.Property(entity => entity.MaterialSeriesName).HasColumnName("vch_material_typename").HasRequired(true).HasMaxLength(20).AddToEntityMapping();
			// ParentNo is required, so every type names a series through a two-character code that
			// matches the key of MaterialSeries.
			this.Property(entity => entity.ParentNo).HasColumnName("ch_material_seriesno").HasRequired(true).HasMaxLength(2).AddToEntityMapping();

    	   	
			AddToEntityMapping();	
		}
    }
}
