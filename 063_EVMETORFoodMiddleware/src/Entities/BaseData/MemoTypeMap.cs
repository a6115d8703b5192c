/*
 * Registers each MemoType property on its own chain and then the configuration, with the
 * 2-character ch_typeno as the only key column.
 */
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Food.Middleware.Entities.BaseData;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    /// <summary>
    /// Maps MemoType to selrofen_cp_memo_type.
    /// </summary>
    public class MemoTypeMap : EVMETOR.Core.Data.Mapping.EntityMappingConfiguration<MemoType>
    {
        public MemoTypeMap()
        {
            this.Table("selrofen_cp_memo_type");
            // ch_typeno here matches the name and length of the category column that
            // SelrofenCpMemoMap maps for Memo.Typeno.
            this.Property(entity => entity.Typeno).HasColumnName("ch_typeno").HasMaxLength(2).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Typename).HasColumnName("vch_typename").HasRequired(true).HasMaxLength(16).AddToEntityMapping();
            this.Property(entity => entity.Sheetmemo).HasColumnName("ch_sheetmemo").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.MultiSelect).HasColumnName("ch_multiselect").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // IsSetDefault takes 2 characters, while the two flags above take 1.
            this.Property(entity => entity.IsSetDefault).HasColumnName("ch_issetdefault").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            this.AddToEntityMapping();
        }
    }
}
