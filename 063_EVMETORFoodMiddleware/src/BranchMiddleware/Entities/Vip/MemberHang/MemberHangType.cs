/*
 * Defines MemberHangType, which has a two-character Typeno key, a required name and a
 * one-character Area. Its map onto t_m_member_hang_type follows the same order as the other maps:
 * table, then properties, then the base registration.
 */
using System;
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Vip.MemberHang
{
    [Serializable]
    public class MemberHangType : BaseEntity
    {
        public virtual string Typeno { get; set; }
        public virtual string Typename { get; set; }
        public virtual string Area { get; set; }

        public MemberHangType()
        {

        }
    }
    public class MemberHangTypeMap : EntityMappingConfiguration<MemberHangType>
    {

        public MemberHangTypeMap()
        {
            base.Table("t_m_member_hang_type");

            // This key's column name and two-character limit match the mapping of
            // MemberHang.Typeno.
            this.Property(entity => entity.Typeno).HasColumnName("ch_typeno").HasMaxLength(2).HasPrimaryKey().AddToEntityMapping();//Typeno
            // Typename is the only required non-key column here, capped at 16 characters.
            this.Property(entity => entity.Typename).HasColumnName("vch_typename").HasRequired(true).HasMaxLength(16).AddToEntityMapping();//Typename
            this.Property(entity => entity.Area).HasColumnName("ch_area").HasRequired(false).HasMaxLength(1).AddToEntityMapping();//Area


            base.AddToEntityMapping();
        }
    }
}
