/*
 * Describes how VipMember objects are stored in t_hq_m_member. After naming the table, the
 * constructor binds all 34 entity properties to columns, each with a column name, a required flag
 * and a maximum length. Every chain ends with AddToEntityMapping, and the constructor ends with
 * one more AddToEntityMapping call. The key column vch_memberno, length 20, has the same name and
 * length that VipDepositLogMap and VipPointLogMap use for their required Memberno columns.
 */
using System.Web;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.Vip
{
	/// <summary>
	/// Maps VipMember entity to t_hq_m_member table in the underlying database.
	/// </summary>
	public class VipMemberMap : EntityMappingConfiguration<VipMember>
	{
		/// <summary>
		/// Instantiate an instance of VipMemberMap
		/// </summary>
		public VipMemberMap()
		{
			Table("t_hq_m_member");

			// Memberno is the key and the only mapping here with no HasRequired call.
			Property(entity => entity.Memberno).HasColumnName("vch_memberno").HasMaxLength(20).HasPrimaryKey().AddToEntityMapping();
			// Member is the only non-key column marked required.
			Property(entity => entity.Member).HasColumnName("vch_member").HasRequired(true).HasMaxLength(40).AddToEntityMapping();
			Property(entity => entity.Typeno).HasColumnName("ch_typeno").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
			Property(entity => entity.Id).HasColumnName("vch_id").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
			Property(entity => entity.Birthday).HasColumnName("dt_birthday").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
			Property(entity => entity.Tel).HasColumnName("vch_tel").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
			Property(entity => entity.Handtel).HasColumnName("vch_handtel").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
			Property(entity => entity.Address).HasColumnName("vch_address").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
			// dt_Limit and num_Limit keep their column-style property names; they map to dt_limit
			// and num_limit, a date of length 8 and a decimal of length 9.
			Property(entity => entity.dt_Limit).HasColumnName("dt_limit").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
			Property(entity => entity.State).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			Property(entity => entity.num_Limit).HasColumnName("num_limit").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
			Property(entity => entity.Cardflag).HasColumnName("ch_cardflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			// Cardno here allows 20 characters, while the deposit and point log maps give their
			// Cardno column 25.
			Property(entity => entity.Cardno).HasColumnName("vch_cardno").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
			Property(entity => entity.Password).HasColumnName("vch_password").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
			// OperID is spelled with a capital ID here, unlike the Operid properties of the log
			// entities, though all of them map to vch_operID of length 6.
			Property(entity => entity.OperID).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
			Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
			Property(entity => entity.Lastupdatetime).HasColumnName("dt_lastupdatetime").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
			Property(entity => entity.Basedata).HasColumnName("int_basedata").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
			Property(entity => entity.Sendtime).HasColumnName("dt_sendtime").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
			Property(entity => entity.SendBranchno).HasColumnName("ch_send_branchno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
			Property(entity => entity.Upflag).HasColumnName("ch_upflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			Property(entity => entity.Sex).HasColumnName("vch_sex").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			// Flag is bound to bth_flag, a column name that does not follow the property name, so
			// trace this value by the column string.
			Property(entity => entity.Flag).HasColumnName("bth_flag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			Property(entity => entity.Build).HasColumnName("dt_build").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
			Property(entity => entity.Guestid).HasColumnName("ch_guestid").HasRequired(false).HasMaxLength(12).AddToEntityMapping();
			Property(entity => entity.Liking).HasColumnName("vch_liking").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
			Property(entity => entity.Memo1).HasColumnName("vch_memo1").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
			Property(entity => entity.Memo2).HasColumnName("vch_memo2").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
			Property(entity => entity.Memo3).HasColumnName("vch_memo3").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
			Property(entity => entity.Kind).HasColumnName("ch_kind").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			Property(entity => entity.Email).HasColumnName("vch_email").HasRequired(false).HasMaxLength(40).AddToEntityMapping();
			Property(entity => entity.MarkId).HasColumnName("vch_markId").HasRequired(false).HasMaxLength(32).AddToEntityMapping();
			// The two wx_ properties map to columns of the same name, both of length 50.
			Property(entity => entity.wx_openid).HasColumnName("wx_openid").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
			Property(entity => entity.wx_sub_openid).HasColumnName("wx_sub_openid").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
			// This call runs on the configuration itself, after all 34 property chains.
			AddToEntityMapping();
		}
	}
}
