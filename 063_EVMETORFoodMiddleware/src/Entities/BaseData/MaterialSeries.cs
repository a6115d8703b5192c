/*
 * Defines MaterialSeries, a material series with a two-character number as its key and a required
 * name, and its mapping to t_stbr_material_series.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
	[Serializable]
	public class MaterialSeries : BaseEntity
	{
		public virtual string MaterialSeriesNo { get; set; }
		public virtual string MaterialSeriesName { get; set; }
	}
    public class MaterialSeriesMap : EntityMappingConfiguration<MaterialSeries>
    {
        public MaterialSeriesMap()
        {
            Table("t_stbr_material_series");
			// This two-character key width matches ParentNo in MaterialType, which is stored under
			// the same column name, ch_material_seriesno.
			this.Property(entity => entity.MaterialSeriesNo).HasColumnName("ch_material_seriesno").HasMaxLength(2).HasPrimaryKey().AddToEntityMapping();
			this.Property(entity => entity.MaterialSeriesName).HasColumnName("vch_material_seriesname").HasRequired(true).HasMaxLength(20).AddToEntityMapping();

    	   	
			AddToEntityMapping();	
		}
    }
}
