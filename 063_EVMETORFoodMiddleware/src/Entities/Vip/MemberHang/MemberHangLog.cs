/*
 * Records one logged operation on a held member: the member number, the operation, a memo, the
 * operator, the date and the branch. MemberHangLogMap maps these properties to t_m_member_hang_log
 * in its constructor. Each column is configured by its own chain before a last AddToEntityMapping
 * call for the entity.
 */
using System;
using System.Linq.Expressions;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System.ComponentModel.DataAnnotations;
namespace EVMETOR.Food.Middleware.Entities.Vip.MemberHang
{
	/// <summary>
	/// 会员暂挂日志
	/// </summary>
    [Serializable]
    public class MemberHangLog : BaseEntity
    {

		/// <summary>
		/// 会员暂挂流水
		/// </summary>
		public virtual int FlowId { get; set; }
		/// <summary>
		/// 会员卡号
		/// </summary>
		public virtual string MemberNo { get; set; }
		/// <summary>
		/// 操作
		/// </summary>
		public virtual string Matter { get; set; }
		/// <summary>
		/// 备注
		/// </summary>
		public virtual string Memo { get; set; }
		/// <summary>
		/// 操作员
		/// </summary>
		public virtual string OperId { get; set; }
		/// <summary>
		/// 操作日期
		/// </summary>
		public virtual DateTime? OperDate { get; set; }
		/// <summary>
		/// 分部
		/// </summary>
		public virtual string BranchNo { get; set; }
	}

    public class MemberHangLogMap : EntityMappingConfiguration<MemberHangLog>
    {
        public MemberHangLogMap()
        {
            this.Table("t_m_member_hang_log");

             // FlowId is both key and identity, so log rows for the same member are told apart by
             // this generated number rather than by MemberNo.
             this.Property(entity => entity.FlowId).HasColumnName("int_flowID").HasMaxLength(4).HasPrimaryKey().HasIdentity().AddToEntityMapping();

            // MemberNo uses the same column name and 20-character length as the key of
            // t_m_member_hang; it and Matter are the only required columns in this map.
            this.Property(entity => entity.MemberNo).HasColumnName("vch_memberno").HasMaxLength(20).HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.Matter).HasColumnName("vch_matter").HasMaxLength(20).HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasMaxLength(50).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.OperId).HasColumnName("vch_operID").HasMaxLength(6).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.OperDate).HasColumnName("dt_operdate").HasMaxLength(8).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasMaxLength(4).HasRequired(false).AddToEntityMapping();

			this.AddToEntityMapping();
		}




    }
}
