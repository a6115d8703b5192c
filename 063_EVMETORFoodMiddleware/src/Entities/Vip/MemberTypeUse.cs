/*
 * Defines a row of t_m_member_type_use that links a branch (BranchNo) to a member type (TypeNo),
 * with Flag saying whether that type is allowed there. MemberTypeUseMap maps the three properties
 * and registers them.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.Vip
{    
    /// <summary>
    /// 会员类型使用表
    /// </summary>
    [System.Serializable]
    public class MemberTypeUse : BaseEntity
    {
        /// <summary>
        /// 营业点编号(主键)
        /// </summary>
        public virtual string BranchNo { get; set; }

        /// <summary>
        /// 会员类型(主键)
        /// </summary>
        public virtual string TypeNo { get; set; }

        /// <summary>
        /// 允许标志【允许必须是1】
        /// </summary>
        public virtual string Flag { get; set; }
    }

    public class MemberTypeUseMap : EntityMappingConfiguration<MemberTypeUse>
    {
        public MemberTypeUseMap()
        {
            Table("t_m_member_type_use");

            // BranchNo and TypeNo together form a composite key, so each branch can hold a given
            // type at most once.
            Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasPrimaryKey();
            Property(entity => entity.TypeNo).HasColumnName("ch_typeno").HasPrimaryKey();
            Property(entity => entity.Flag).HasColumnName("ch_flag").HasRequired().HasMaxLength(1);

            AddToEntityMapping();
        }
    }
}
