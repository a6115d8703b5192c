/*
 * Defines a serializable memo type record and maps it onto selrofen_cp_memo_type, keyed by
 * ch_typeno alone.
 */
namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    using EVMETOR.Food.Branch.Core.Data;
    using EVMETOR.Food.Branch.Core.Data.Mapping;
    using System;

    [Serializable]
    public class CpMemoType : BaseEntity
    {
        public virtual string ChTypeno { get; set; }

        public virtual string VchTypename { get; set; }

        public virtual string ChSheetmemo { get; set; }

        public virtual string ChMultiSelect { get; set; }

        public virtual string IsSetDefault { get; set; }
    }

    public class CpMemoTypeMap : EntityMappingConfiguration<CpMemoType>
    {
        public CpMemoTypeMap()
        { 
            this.Table("selrofen_cp_memo_type");
            // The key gets no length limit here, while CpMemoMap limits its own ch_typeno to 2
            // characters.
            this.Property(entity => entity.ChTypeno).HasColumnName("ch_typeno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.VchTypename).HasColumnName("vch_typename").HasMaxLength(16).HasRequired().AddToEntityMapping();
            // ChSheetmemo and ChMultiSelect are single-character columns, and IsSetDefault allows
            // 2. None of the three calls HasRequired, and only VchTypename, limited to 16
            // characters, is required.
            this.Property(entity => entity.ChSheetmemo).HasColumnName("ch_sheetmemo").HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.ChMultiSelect).HasColumnName("ch_multiselect").HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.IsSetDefault).HasColumnName("ch_issetdefault").HasMaxLength(2).AddToEntityMapping();
            base.AddToEntityMapping();
        }
    }
}
