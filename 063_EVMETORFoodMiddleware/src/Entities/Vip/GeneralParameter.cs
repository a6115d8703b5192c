using System;
using System.Data.Common;
using System.Dynamic;
using System.Security.Cryptography;
using System.Linq.Expressions;
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Entities.Vip
{
	/// <summary>
	/// 实体类GeneralParameter ，表t_m_parameter
	/// </summary>
	[Serializable]
	public class GeneralParameter : BaseEntity
	{
		/// <summary>
		/// 描述:代号
		/// 空值:False
		/// 主键:True
		/// </summary>
		public virtual string Parameter
		{
			// Key of t_m_parameter, at most 20 characters, and never null.
			get;
			set;
		}
		/// <summary>
		/// 描述:参数值
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual string Value
		{
			// The value is text of up to 30 characters, so callers convert it into the type they
			// need.
			get;
			set;
		}
		/// <summary>
		/// 描述:说明
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual string Explain
		{
			// The explanation is limited to 30 characters here, shorter than the card parameter
			// table.
			get;
			set;
		}
		/// <summary>
		/// 初始化GeneralParameter类的新实例
		/// </summary>
		public GeneralParameter()
		{
		}
	}
}
