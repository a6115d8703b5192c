/*
 * Maps GeneralParameter onto table t_m_parameter with the same three columns as the card parameter
 * map. vch_parameter is the only key, so as a primary key each parameter code can appear only once
 * in the table.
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
	/// 表t_m_parameter的映射类
	/// t_m_parameter:参数表
	/// </summary>
	public class GeneralParameterMap : EntityMappingConfiguration<GeneralParameter>
	{
		/// <summary>
		/// 设置该类的映射数据
		/// </summary>
		public GeneralParameterMap()
		{
			#region 表映射
			this.Table("t_m_parameter");
			#endregion

			#region 列映射		
			this.Property(entity => entity.Parameter).HasColumnName("vch_parameter").HasMaxLength(20).HasPrimaryKey().AddToEntityMapping();
			this.Property(entity => entity.Value).HasColumnName("vch_value").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
			// Explain is capped at 30 characters, the same width as Value, so text longer than
			// that does not fit the mapped length.
			this.Property(entity => entity.Explain).HasColumnName("vch_explain").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
			#endregion
			this.AddToEntityMapping();
		}
	}
}
