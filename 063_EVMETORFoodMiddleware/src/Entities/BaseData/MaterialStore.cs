/*
 * Maps the default stock-out relation of a material onto cyhq_material_defStore. All four columns
 * together form the key, so no column stands outside it, and each combination of MaterialNo,
 * DcenterNo, StockNo and SgelvesNo can appear only once.
 */
using System;
using System.ComponentModel.DataAnnotations;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    [Serializable]
    /// <summary>
    /// 物料默认出库关系
    /// </summary>
    public class MaterialStore : BaseEntity
    {
        public virtual string MaterialNo { get; set; }
        public virtual string DcenterNo { get; set; }
        public virtual string StockNo { get; set; }
        public virtual string SgelvesNo { get; set; }
    }
    public class MaterialStoreMap : EntityMappingConfiguration<MaterialStore>
    {
        public MaterialStoreMap()
        {
            this.Table("cyhq_material_defStore");
            this.Property(entity => entity.MaterialNo).HasColumnName("MaterialNo").HasPrimaryKey().HasMaxLength(7);
            this.Property(entity => entity.DcenterNo).HasColumnName("DcenterNo").HasPrimaryKey().HasMaxLength(4);
            this.Property(entity => entity.StockNo).HasColumnName("StockNo").HasPrimaryKey().HasMaxLength(2);
            // SgelvesNo is the only property whose column name differs from the property name,
            // adding the ch_ prefix.
            this.Property(entity => entity.SgelvesNo).HasColumnName("ch_sgelvesNo").HasPrimaryKey().HasMaxLength(2);
            this.AddToEntityMapping();
        }
    }
}
