/*
 * Maps the CardParameter entity onto table t_hq_m_parameter: one string key column plus two
 * optional text columns. Each column is registered through a fluent chain that ends in
 * AddToEntityMapping, and the map itself is registered last.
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
	/// 表t_hq_m_parameter的映射类
	/// t_hq_m_parameter:
	/// </summary>
	public class CardParameterMap : EntityMappingConfiguration<CardParameter>
	{
		/// <summary>
		/// 设置该类的映射数据
		/// </summary>
		public CardParameterMap()
		{
			#region 表映射
			this.Table("t_hq_m_parameter");
			#endregion

			#region 列映射		
			this.Property(entity => entity.Parameter).HasColumnName("vch_parameter").HasMaxLength(20).HasPrimaryKey().AddToEntityMapping();
			this.Property(entity => entity.Value).HasColumnName("vch_value").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
			// Explain allows up to 100 characters here, wider than the 30 used for the same column
			// name in GeneralParameterMap.
			this.Property(entity => entity.Explain).HasColumnName("vch_explain").HasRequired(false).HasMaxLength(100).AddToEntityMapping();
			#endregion
			this.AddToEntityMapping();
		}
	}
}
