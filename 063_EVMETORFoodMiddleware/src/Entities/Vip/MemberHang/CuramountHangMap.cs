/*
 * Maps CuramountHang onto t_m_curamount_hang, one row per member, keyed by vch_memberno. All other
 * columns are optional, and the final AddToEntityMapping runs after the seven property
 * registrations.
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
	/// 表t_m_curamount_hang的映射类
	/// t_m_curamount_hang:
	/// </summary>
	public class CuramountHangMap : EntityMappingConfiguration<CuramountHang>
	{
		/// <summary>
		/// 设置该类的映射数据
		/// </summary>
		public CuramountHangMap()
		{
			#region 表映射
			this.Table("t_m_curamount_hang");
			#endregion

			#region 列映射		
			this.Property(entity => entity.MemberNo).HasColumnName("vch_memberno").HasMaxLength(20).HasPrimaryKey().AddToEntityMapping();
			// Amount and HangAmount are string properties held in 64-character text columns rather
			// than numeric ones, so any arithmetic on them must first convert the stored text.
			this.Property(entity => entity.Amount).HasColumnName("vch_amount").HasRequired(false).HasMaxLength(64).AddToEntityMapping();
			this.Property(entity => entity.HangAmount).HasColumnName("vch_hangamount").HasRequired(false).HasMaxLength(64).AddToEntityMapping();
			// Point is a nullable decimal, and the length 9 given here matches the other num_
			// columns in these maps.
			this.Property(entity => entity.Point).HasColumnName("num_point").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
			this.Property(entity => entity.OperId).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
			this.Property(entity => entity.OperDate).HasColumnName("dt_operdate").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
			this.Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
			#endregion
			this.AddToEntityMapping();
		}
	}
}
