/*
 * Maps VipMemberCuramount onto t_hq_m_curamount, one row per member number. The first seven
 * columns repeat the layout of CuramountHangMap, and two more, num_mcount and vch_realamount,
 * follow them.
 */
using System.Data.Common;
using System.Dynamic;
using System.Security.Cryptography;
using System.Linq.Expressions;
using EVMETOR.Core.Data.Mapping;
using System.ComponentModel.DataAnnotations;

namespace EVMETOR.Food.Middleware.Entities.Vip
{
	/// <summary>
	/// 表t_hq_m_curamount的映射类
	/// t_hq_m_curamount:
	/// </summary>
	public class VipMemberCuramountMap : EntityMappingConfiguration<VipMemberCuramount>
	{
		/// <summary>
		/// 设置该类的映射数据
		/// </summary>
		public VipMemberCuramountMap()
		{
			#region 表映射
			this.Table("t_hq_m_curamount");
			#endregion

			#region 列映射		
			this.Property(entity => entity.Memberno).HasColumnName("vch_memberno").HasMaxLength(20).HasPrimaryKey().AddToEntityMapping();
			// Amount, Hangamount and RealAmount are string properties kept in 64-character text
			// columns, so their values must be converted from text before any sum.
			this.Property(entity => entity.Amount).HasColumnName("vch_amount").HasRequired(false).HasMaxLength(64).AddToEntityMapping();
			this.Property(entity => entity.Hangamount).HasColumnName("vch_hangamount").HasRequired(false).HasMaxLength(64).AddToEntityMapping();
			this.Property(entity => entity.Point).HasColumnName("num_point").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
			this.Property(entity => entity.OperID).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
			this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
			this.Property(entity => entity.Branchno).HasColumnName("ch_branchno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
			// Mcount is a nullable decimal with length 9, mapped like Point rather than as an
			// integer count.
			this.Property(entity => entity.Mcount).HasColumnName("num_mcount").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
			this.Property(entity => entity.RealAmount).HasColumnName("vch_realamount").HasRequired(false).HasMaxLength(64).AddToEntityMapping();
			#endregion
			this.AddToEntityMapping();
		}
	}
}
