/*
 * Maps a per-branch limit amount and a one-character flag to t_m_member_branch. Rows are keyed on
 * the branch code alone, and the map registers itself after its three properties.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System;
namespace EVMETOR.Food.Middleware.Entities.Vip
{
    // t_m_member_branch
    [Serializable]
    public class MemberBranch : BaseEntity
    {
        /// <summary>
        /// 分店编码
        /// </summary>
        public virtual string Branchno { get; set; }
        /// <summary>
        /// 限额
        /// </summary>
        public virtual decimal LimitAmount { get; set; }
        /// <summary>
        /// isIncludeOnline is bound to a required one-character column of the same name, and this
        /// class does not check its value.
        /// </summary>
        public virtual string isIncludeOnline { get; set; }

    }
    // t_m_member_branchMap
    public class MemberBranchMap : EntityMappingConfiguration<MemberBranch>
    {
        public MemberBranchMap()
        {
            this.Table("t_m_member_branch");

            //Property
            this.Property(entity => entity.Branchno).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();

            // LimitAmount is stored in num_amount and is required, so every branch row must carry
            // an amount.
            this.Property(entity => entity.LimitAmount).HasColumnName("num_amount").HasRequired(true).HasMaxLength(9).AddToEntityMapping();

            this.Property(entity => entity.isIncludeOnline).HasColumnName("isIncludeOnline").HasRequired(true).HasMaxLength(1).AddToEntityMapping();

            this.AddToEntityMapping();
        }
    }
}
