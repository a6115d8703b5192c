/*
 * Stores extra items attached to a held member, one row per item together with a memo, the
 * operator and the date. MemberHangOtherMap maps these properties to t_m_member_hang_other in its
 * constructor. The constructor ends with one AddToEntityMapping call for the whole entity.
 */
using System;
using System.Linq.Expressions;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System.ComponentModel.DataAnnotations;
namespace EVMETOR.Food.Middleware.Entities.Vip.MemberHang
{
	/// <summary>
	/// 会员暂挂其它
	/// </summary>
    [Serializable]
    public class MemberHangOther : BaseEntity
    {

		/// <summary>
		/// 会员暂挂其它流水
		/// </summary>
		public virtual int FlowId { get; set; }
		/// <summary>
		/// 会员卡号
		/// </summary>
		public virtual string MemberNo { get; set; }
		/// <summary>
		/// 会员暂挂其它项
		/// </summary>
		public virtual string Item { get; set; }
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
	}

    public class MemberHangOtherMap : EntityMappingConfiguration<MemberHangOther>
    {
        public MemberHangOtherMap()
        {
            this.Table("t_m_member_hang_other");

             // FlowId is the key and is marked HasIdentity, so several items for the same MemberNo
             // are distinguished by this generated number.
             this.Property(entity => entity.FlowId).HasColumnName("int_flowID").HasMaxLength(4).HasPrimaryKey().HasIdentity().AddToEntityMapping();

            // MemberNo and Item are the only required columns, both limited to 20 characters;
            // Memo, OperId and OperDate are optional.
            this.Property(entity => entity.MemberNo).HasColumnName("vch_memberno").HasMaxLength(20).HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.Item).HasColumnName("vch_item").HasMaxLength(20).HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasMaxLength(50).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.OperId).HasColumnName("vch_operID").HasMaxLength(6).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.OperDate).HasColumnName("dt_operdate").HasMaxLength(8).HasRequired(false).AddToEntityMapping();

			this.AddToEntityMapping();
		}




    }
}
