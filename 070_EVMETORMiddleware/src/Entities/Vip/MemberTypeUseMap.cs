/*
 * Maps MemberTypeUse to t_m_member_type_use with branch and type together as the key, so each
 * branch holds at most one row per type.
 */
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Vip
{
    public class MemberTypeUseMap : EntityMappingConfiguration<MemberTypeUse>
    {
        public MemberTypeUseMap()
        {
            Table("t_m_member_type_use");

            // Neither key column sets a length.
            this.Property(t => t.Branchno).HasColumnName("ch_branchno").HasPrimaryKey().AddToEntityMapping();
            this.Property(t => t.Typeno).HasColumnName("ch_typeno").HasPrimaryKey().AddToEntityMapping();
            this.Property(t => t.Flag).HasColumnName("ch_flag").HasRequired(true).HasMaxLength(1).AddToEntityMapping();

            AddToEntityMapping();
        }
    }
}
