/*
 * Defines a memo type record and its mapping onto selrofen_cp_memo_type. The type number is the
 * key, with a required name of up to 16 characters and two optional one-character flag columns.
 * The map's constructor configures the four columns in order, then calls the base
 * AddToEntityMapping.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Pos
{
    /// <summary>
    /// 备注类型
    /// </summary>
    [Serializable]
    public class CpMemoType : BaseEntity
    {
        // ch_typeno
        public virtual string ChTypeno { get; set; }
        // vch_typename
        public virtual string VchTypename { get; set; }
        // ch_sheetmemo
        public virtual string ChSheetmemo { get; set; }
        // ch_multiselect
        public virtual string ChMultiSelect { get; set; }
    }

    /// <summary>
    /// 备注类型映射
    /// </summary>
    public class CpMemoTypeMap : EntityMappingConfiguration<CpMemoType>
    {
        /// <summary>
        /// All configuration for this table sits in the constructor, and nothing is read or
        /// computed at run time.
        /// </summary>
        public CpMemoTypeMap()
        {
            this.Table("selrofen_cp_memo_type");

            // ChTypeno is the sole key column. No length cap is set on it here.
            Property(entity => entity.ChTypeno).HasColumnName("ch_typeno")
                .HasPrimaryKey()
                .AddToEntityMapping();

            // VchTypename is the only required non-key column.
            Property(entity => entity.VchTypename).HasColumnName("vch_typename").HasRequired(true)
                .HasMaxLength(16)
                .AddToEntityMapping();

            // ChSheetmemo and ChMultiSelect are optional flags of at most one character each.
            Property(entity => entity.ChSheetmemo).HasColumnName("ch_sheetmemo").HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            Property(entity => entity.ChMultiSelect).HasColumnName("ch_multiselect").HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            // This base call follows all four property chains.
            base.AddToEntityMapping();
        }
    }
}
