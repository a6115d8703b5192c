/*
 * Maps the member type relation onto t_member_type_relation. It pairs each two-character Typeno
 * key with a required Z7Typeno of up to 20 characters and a required Z7TypeName of up to 50.
 */
using System;
using System.ComponentModel.DataAnnotations;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    [Serializable]
    /// <summary>
    /// 会员类型对应关系
    /// </summary>
    public class MemberTypeRelation : BaseEntity
    {
        public string Typeno { get; set; }
        public string Z7Typeno { get; set; }
        public string Z7TypeName { get; set; }
    }
    public class MemberTypeRelationMap : EntityMappingConfiguration<MemberTypeRelation>
    {
        public MemberTypeRelationMap()
        {
            this.Table("t_member_type_relation");
            this.Property(entity => entity.Typeno).HasColumnName("ch_material_unitno").HasMaxLength(2).HasPrimaryKey();
            // Typeno is the single key, so each Typeno maps to exactly one Z7Typeno and Z7TypeName
            // pair.
            this.Property(entity => entity.Z7Typeno).HasColumnName("vch_z7_typeno").HasRequired().HasMaxLength(20);
            this.Property(entity => entity.Z7TypeName).HasColumnName("vch_z7_typename").HasRequired().HasMaxLength(50);
            this.AddToEntityMapping();
        }
    }
}
