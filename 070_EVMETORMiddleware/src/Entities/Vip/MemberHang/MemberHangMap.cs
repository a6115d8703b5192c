/*
 * Maps the MemberHang entity to the table T_M_member_hang, one column per property, keyed by the
 * member number vch_memberno. Each Property chain sets the column name, an optional length and a
 * key or required flag, then calls AddToEntityMapping. The map as a whole is added last. The key
 * column has the same name and 20-character length as the column that PayHang.Hangno maps to, and
 * ch_typeno matches the key of t_m_member_hang_type.
 */
using System.Linq.Expressions;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Vip.MemberHang
{
	/// <summary>
	/// 数据库表映射类
	/// 
	/// 会员止损表映射
	/// </summary>
	public class MemberHangMap : EntityMappingConfiguration<MemberHang>
	{
		public MemberHangMap()
		{
			this.Table("T_M_member_hang");
			// Memberno is the single key column, and every other property maps to a plain column.
			this.Property(entity => entity.Memberno).HasColumnName("vch_memberno").HasMaxLength(20).HasPrimaryKey().AddToEntityMapping();
			// Besides the key, only Member, NoLimit and ch_Member are required, and every other
			// column accepts null.
			this.Property(entity => entity.Member).HasColumnName("vch_member").HasMaxLength(40).HasRequired().AddToEntityMapping();
			this.Property(entity => entity.Group).HasColumnName("vch_group").HasMaxLength(40).HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.Groupaddr).HasColumnName("vch_groupaddr").HasMaxLength(50).HasRequired(false).AddToEntityMapping();
			// ch_typeno has the same name and two-character length as the key of
			// t_m_member_hang_type, so its values can be matched against that table's Typeno.
			this.Property(entity => entity.Typeno).HasColumnName("ch_typeno").HasMaxLength(2).HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.No).HasColumnName("vch_no").HasMaxLength(20).HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.NoM).HasColumnName("vch_no_m").HasMaxLength(20).HasRequired(false).AddToEntityMapping();
			// num_no_limit is required and has no length set. num_limit below is a separate,
			// optional column.
			this.Property(entity => entity.NoLimit).HasColumnName("num_no_limit").HasRequired().AddToEntityMapping();
			this.Property(entity => entity.Id).HasColumnName("vch_id").HasMaxLength(20).HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.Birthday).HasColumnName("dt_birthday").HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.Tel).HasColumnName("vch_tel").HasMaxLength(20).HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.Handtel).HasColumnName("vch_handtel").HasMaxLength(20).HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.Address).HasColumnName("vch_address").HasMaxLength(50).HasRequired(false).AddToEntityMapping();
			// The property name dt_Limit keeps the column's prefix and casing, and expressions
			// that use it must spell it exactly that way.
			this.Property(entity => entity.dt_Limit).HasColumnName("dt_limit").HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.State).HasColumnName("ch_state").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.Limit).HasColumnName("num_limit").HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.Cardflag).HasColumnName("ch_cardflag").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.Cardno).HasColumnName("vch_cardno").HasMaxLength(20).HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.Password).HasColumnName("vch_password").HasMaxLength(20).HasRequired(false).AddToEntityMapping();
			// OperID is limited to six characters, the same width as vch_operID in t_m_pay_hang,
			// and like Operdate it is optional.
			this.Property(entity => entity.OperID).HasColumnName("vch_operID").HasMaxLength(6).HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.Basedata).HasColumnName("int_basedata").HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.Sendtime).HasColumnName("dt_sendtime").HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.Sex).HasColumnName("vch_sex").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
			// bth_flag is the one column here without a vch_, ch_, num_, dt_ or int_ prefix, and
			// the map names it exactly.
			this.Property(entity => entity.BthFlag).HasColumnName("bth_flag").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.Linking).HasColumnName("vch_linking").HasMaxLength(50).HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.Memo1).HasColumnName("vch_memo1").HasMaxLength(50).HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.Memo2).HasColumnName("vch_memo2").HasMaxLength(50).HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.Memo3).HasColumnName("vch_memo3").HasMaxLength(50).HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.Kind).HasColumnName("ch_kind").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
			// ch_Member differs from the Member property only in prefix and casing. It maps to
			// ch_member, a required one-character column that is distinct from vch_member.
			this.Property(entity => entity.ch_Member).HasColumnName("ch_member").HasMaxLength(1).HasRequired().AddToEntityMapping();
			
			// Called after all thirty-one property lines, so the map is added with every column
			// configured.
			this.AddToEntityMapping();
		}

	}
}
