/*
 * Maps HangBalanceDetail onto t_m_hang_balance_detail. Its primary key has four parts: branch,
 * balance number, int_id and member number. One balance number can therefore hold many detail rows
 * that differ by int_id or member. The remaining twelve columns are optional amounts, dates and
 * references, and each chain ends with AddToEntityMapping before the map registers itself.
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
	/// 表t_m_hang_balance_detail的映射类
	/// t_m_hang_balance_detail:
	/// </summary>
	public class HangBalanceDetailMap : EntityMappingConfiguration<HangBalanceDetail>
	{
		/// <summary>
		/// 设置该类的映射数据
		/// </summary>
		public HangBalanceDetailMap()
		{
			#region 表映射
			this.Table("t_m_hang_balance_detail");
			#endregion

			#region 列映射		
			// ch_branchno (4) and Ch_balanceno (12) use the same names and widths as the key of
			// HangBalanceMap, so the first two key parts here can hold any key value of that
			// table.
			this.Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
			this.Property(entity => entity.BalanceNo).HasColumnName("Ch_balanceno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();
			// int_id is an int key part with no HasIdentity call, so nothing in this map marks its
			// value as generated.
			this.Property(entity => entity.Id).HasColumnName("int_id").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
			this.Property(entity => entity.PayNo).HasColumnName("ch_payno").HasRequired(false).HasMaxLength(15).AddToEntityMapping();
			this.Property(entity => entity.Pay).HasColumnName("Num_pay").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
			this.Property(entity => entity.LessAmt).HasColumnName("Num_lessamt").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
			// MemberNo is a key part here, while in HangBalanceMap the same 20-character member
			// number is only a required column.
			this.Property(entity => entity.MemberNo).HasColumnName("vch_memberno").HasMaxLength(20).HasPrimaryKey().AddToEntityMapping();
			this.Property(entity => entity.Member).HasColumnName("vch_member").HasRequired(false).HasMaxLength(40).AddToEntityMapping();
			this.Property(entity => entity.HangAmount).HasColumnName("num_hangamount").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
			this.Property(entity => entity.Free).HasColumnName("num_free").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
			this.Property(entity => entity.PayAmount).HasColumnName("num_payamount").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
			this.Property(entity => entity.WaitAmount).HasColumnName("num_waitamount").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
			this.Property(entity => entity.Amount).HasColumnName("num_amount").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
			this.Property(entity => entity.Point).HasColumnName("num_point").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
			this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
			this.Property(entity => entity.HangFlow).HasColumnName("int_hangflow").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
			#endregion
			this.AddToEntityMapping();
		}
	}
}
