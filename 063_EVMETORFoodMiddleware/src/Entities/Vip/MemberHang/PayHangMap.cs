/*
 * Maps the PayHang type onto t_m_pay_hang. Flowid is the only key column and the only column in
 * these maps marked HasIdentity. Member number is required, and the remaining thirteen columns are
 * optional.
 */
using System.Data.Common;
using System.Dynamic;
using System.Security.Cryptography;
using System.Linq.Expressions;
using EVMETOR.Core.Data.Mapping;
using System.ComponentModel.DataAnnotations;

namespace EVMETOR.Food.Middleware.Entities.Vip.MemberHang
{
	/// <summary>
	/// 表t_m_pay_hang的映射类
	/// t_m_pay_hang:会员消费记录
	/// </summary>
	public class PayHangMap : EntityMappingConfiguration<PayHang>
	{
		/// <summary>
		/// 设置该类的映射数据
		/// </summary>
		public PayHangMap()
		{
			#region 表映射
			this.Table("t_m_pay_hang");
			#endregion

			#region 列映射		
			// HasIdentity sits between HasPrimaryKey and AddToEntityMapping in the chain, so the
			// flag is set before the property is added. VipMemberPayMap omits it for its own
			// int_flowID key.
			this.Property(entity => entity.Flowid).HasColumnName("int_flowID").HasMaxLength(4).HasPrimaryKey().HasIdentity().AddToEntityMapping();
			// vch_memberno uses the 20-character width found in every member number column across
			// these maps.
			this.Property(entity => entity.Memberno).HasColumnName("vch_memberno").HasRequired(true).HasMaxLength(20).AddToEntityMapping();
			this.Property(entity => entity.Cardno).HasColumnName("vch_cardno").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
			this.Property(entity => entity.No).HasColumnName("vch_no").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
			this.Property(entity => entity.Payno).HasColumnName("ch_payno").HasRequired(false).HasMaxLength(15).AddToEntityMapping();
			this.Property(entity => entity.Paymodeno).HasColumnName("ch_paymodeno").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
			this.Property(entity => entity.Amount).HasColumnName("num_amount").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
			this.Property(entity => entity.Pay).HasColumnName("num_pay").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
			this.Property(entity => entity.Operid).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
			this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
			// ch_balanceno is 12 characters, like the balance number key of HangBalanceMap and
			// HangBalanceDetailMap, and ch_payno above is 15, like the detail map's pay number.
			this.Property(entity => entity.Balanceno).HasColumnName("ch_balanceno").HasRequired(false).HasMaxLength(12).AddToEntityMapping();
			this.Property(entity => entity.Checkflow).HasColumnName("int_checkflow").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
			// ch_payflag is one character; int_checkflow above is an int column of length 4, like
			// the other int_ columns.
			this.Property(entity => entity.Payflag).HasColumnName("ch_payflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			this.Property(entity => entity.Memo).HasColumnName("ch_memo").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
			this.Property(entity => entity.Branchno).HasColumnName("ch_branchno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
			#endregion
			this.AddToEntityMapping();
		}
	}
}
