/*
 * Defines the store-region record and maps it onto t_hq_branch_area, with a two-character region
 * number as the primary key and a required name of up to 16 characters.
 */
using System;
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    /// <summary>
    /// 门店所在区域
    /// </summary>
    [Serializable]
    public class BranchArea : BaseEntity
    {
        public virtual string Areano { get; set; }
        public virtual string Areaname { get; set; }
    }

    public class BranchAreaMap : EntityMappingConfiguration<BranchArea>
    {
        public BranchAreaMap()
        {
            Table("t_hq_branch_area");
            // The two-character width matches ch_areano in the region-subtype and branch mappings,
            // which store this same code.
            Property(entity => entity.Areano).HasColumnName("ch_areano").HasMaxLength(2).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.Areaname).HasColumnName("vch_areaname").HasRequired().HasMaxLength(16).AddToEntityMapping();

            AddToEntityMapping();
        }
    }
}
