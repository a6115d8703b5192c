/*
 * Maps HangBalance onto t_m_hang_balance, keyed by branch number plus balance number. Member
 * number and type are the only non-key columns marked required, and every other column calls
 * HasRequired(false). Numeric amounts use length 9 and dates use length 8, matching the detail
 * map.
 */
using System;
using System.Data.Common;
using System.Dynamic;
using System.Security.Cryptography;
using System.Linq.Expressions;
using EVMETOR.Core.Data.Mapping;
using System.ComponentModel.DataAnnotations;

namespace EVMETOR.Food.Middleware.Entities.Vip.MemberHang
{
	/// <summary>
	/// 表t_m_hang_balance的映射类
	/// t_m_hang_balance:挂账清账表
	/// </summary>
	public class HangBalanceMap : EntityMappingConfiguration<HangBalance>
	{
		/// <summary>
		/// 设置该类的映射数据
		/// </summary>
		public HangBalanceMap()
		{
			#region 表映射
			this.Table("t_m_hang_balance");
			#endregion

			#region 列映射		
			this.Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
			this.Property(entity => entity.BalanceNo).HasColumnName("Ch_balanceno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();
			// Vch_memberno is required but not part of the key, so several balances can name the
			// same member as long as branch or balance number differ.
			this.Property(entity => entity.MemberNo).HasColumnName("Vch_memberno").HasRequired(true).HasMaxLength(20).AddToEntityMapping();
			this.Property(entity => entity.Date).HasColumnName("Dt_date").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
			this.Property(entity => entity.Remain).HasColumnName("Num_remain").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
			// ch_paymodeno is two characters wide, the same width as the pay mode column in both
			// pay maps.
			this.Property(entity => entity.PayModeNo).HasColumnName("ch_paymodeno").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
			this.Property(entity => entity.Pay).HasColumnName("Num_pay").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
			this.Property(entity => entity.Amount).HasColumnName("Num_amount").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
			this.Property(entity => entity.Balance).HasColumnName("Vch_balance").HasRequired(false).HasMaxLength(16).AddToEntityMapping();
			// Vch_operID allows 16 characters here, while the operator column in every other map
			// shown allows 6.
			this.Property(entity => entity.OperId).HasColumnName("Vch_operID").HasRequired(false).HasMaxLength(16).AddToEntityMapping();
			this.Property(entity => entity.OperDate).HasColumnName("Dt_operdate").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
			this.Property(entity => entity.Auditing).HasColumnName("vch_auditing").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
			this.Property(entity => entity.Audit).HasColumnName("dt_audit").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
			// ch_state is a single character, so any state code stored here must be one character
			// long.
			this.Property(entity => entity.State).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			this.Property(entity => entity.Memo).HasColumnName("Vch_memo").HasRequired(false).HasMaxLength(60).AddToEntityMapping();
			this.Property(entity => entity.Type).HasColumnName("ch_type").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
			#endregion
			this.AddToEntityMapping();
		}
	}
}
