/*
 * Maps log rows, each tied to a branch code, to t_m_member_branch_log, keeping a memo, operator
 * and operation date. The integer flow id is the only key, so one branch can have many log rows.
 * The map registers itself after its five properties.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System;
namespace EVMETOR.Food.Middleware.Entities.Vip
{
    // t_m_member_branch_log
    [Serializable]
    public class MemberBranchLog : BaseEntity
    {
        /// <summary>
        /// 流水ID
        /// </summary>
        public virtual int Flowid { get; set; }
        /// <summary>
        /// 分店编码
        /// </summary>
        public virtual string Branchno { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string Operid { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual Nullable<System.DateTime> Operdate { get; set; }

    }
    // t_m_member_branch_logMap
    public class MemberBranchLogMap : EntityMappingConfiguration<MemberBranchLog>
    {
        /// <summary>
        /// Flowid is the only key column and the only one here flagged HasIdentity.
        /// </summary>
        public MemberBranchLogMap()
        {
            this.Table("t_m_member_branch_log");

            //Property
            this.Property(entity => entity.Flowid).HasColumnName("int_flowID").HasMaxLength(4).HasIdentity().HasPrimaryKey().AddToEntityMapping();

            // Branchno is required but not part of the key, so many rows can share one branch
            // code; the mapping declares no link to MemberBranch.
            this.Property(entity => entity.Branchno).HasColumnName("ch_branchno").HasRequired(true).HasMaxLength(4).AddToEntityMapping();

            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(50).AddToEntityMapping();

            this.Property(entity => entity.Operid).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();

            // Operdate is nullable, so a log row may carry no operation date.
            this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).HasMaxLength(8).AddToEntityMapping();

            this.AddToEntityMapping();
        }
    }
}
