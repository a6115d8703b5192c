/*
 * Defines a region-subtype record and maps it onto t_hq_branch_area_type, keyed by a
 * four-character subtype code, with an optional parent region code and a required name of up to 40
 * characters.
 */
using System;
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    /// <summary>
    /// 门店区域
    /// </summary>
    [Serializable]
    public class BranchAreaType : BaseEntity
    {
        public virtual string Areano { get; set; }
        public virtual string ParentNo { get; set; }
        public virtual string Areaname { get; set; }
    }

    public class BranchAreaTypeMap : EntityMappingConfiguration<BranchAreaType>
    {
        public BranchAreaTypeMap()
        {
            Table("t_hq_branch_area_type");
            // The property is named Areano, but it is bound to ch_area_typeno, the four-character
            // subtype code, not to the region code.
            Property(entity => entity.Areano).HasColumnName("ch_area_typeno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            // Uses the same column name and two-character width as the key of t_hq_branch_area.
            Property(entity => entity.ParentNo).HasColumnName("ch_areano").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            Property(entity => entity.Areaname).HasColumnName("vch_area_typename").HasRequired().HasMaxLength(40).AddToEntityMapping();

            AddToEntityMapping();
        }
    }
}
