/*
 * Maps the VipMemberPay type onto t_hq_m_pay, with int_flowID as its single key. The column set
 * mostly matches PayHangMap, but it adds ch_upflag and num_realamount, drops vch_no, and widens
 * vch_cardno to 25 characters. Only member number is required.
 */
using System.Data.Common;
using System.Dynamic;
using System.Security.Cryptography;
using System.Linq.Expressions;
using EVMETOR.Core.Data.Mapping;
using System.ComponentModel.DataAnnotations;

namespace EVMETOR.Food.Middleware.Entities.Vip
{
	public class VipMemberPayMap : EntityMappingConfiguration<VipMemberPay>
	{
		public VipMemberPayMap()
		{
			#region 表映射
			this.Table("t_hq_m_pay");
			#endregion

			#region 列映射		
			// int_flowID is a key without HasIdentity, unlike in t_m_pay_hang, so nothing here
			// marks the flow number as generated. As a primary key, each value can appear only
			// once.
			this.Property(entity => entity.Flowid).HasColumnName("int_flowID").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
			this.Property(entity => entity.Memberno).HasColumnName("vch_memberno").HasRequired(true).HasMaxLength(20).AddToEntityMapping();
			this.Property(entity => entity.Payno).HasColumnName("ch_payno").HasRequired(false).HasMaxLength(15).AddToEntityMapping();
			this.Property(entity => entity.Paymodeno).HasColumnName("ch_paymodeno").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
			this.Property(entity => entity.Amount).HasColumnName("num_amount").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
			this.Property(entity => entity.Pay).HasColumnName("num_pay").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
			this.Property(entity => entity.Operid).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
			this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
			this.Property(entity => entity.Balanceno).HasColumnName("ch_balanceno").HasRequired(false).HasMaxLength(12).AddToEntityMapping();
			this.Property(entity => entity.Branchno).HasColumnName("ch_branchno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
			// ch_upflag is a one-character flag column present in this map but not in PayHangMap.
			this.Property(entity => entity.Upflag).HasColumnName("ch_upflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			this.Property(entity => entity.Checkflow).HasColumnName("int_checkflow").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
			this.Property(entity => entity.Payflag).HasColumnName("ch_payflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			this.Property(entity => entity.Memo).HasColumnName("ch_memo").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
			// vch_cardno allows 25 characters here against 20 in PayHangMap, so a card number that
			// fits here may exceed the width mapped there.
			this.Property(entity => entity.Cardno).HasColumnName("vch_cardno").HasRequired(false).HasMaxLength(25).AddToEntityMapping();
			// num_realamount is a numeric column of length 9, while the RealAmount in
			// VipMemberCuramountMap is a 64-character text column.
			this.Property(entity => entity.Realamount).HasColumnName("num_realamount").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
			#endregion
			this.AddToEntityMapping();
		}
	}
}
