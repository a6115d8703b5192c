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
	/// 实体类VipMemberCuramount ，表t_hq_m_curamount
	/// </summary>
	[Serializable]
	public class VipMemberCuramount : BaseEntity
	{
		/// <summary>
		/// 描述:会员编号
		/// 空值:False
		/// 主键:True
		/// </summary>
		public virtual string Memberno
		{
			// Member number is the sole key, so each member has at most one balance row.
			get;
			set;
		}
		/// <summary>
		/// 描述:解密金额
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual string Amount
		{
			// The balance is held as a string of up to 64 characters, not as a number, so it must
			// be converted before any arithmetic.
			get;
			set;
		}
		/// <summary>
		/// 描述:解密挂账金额
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual string Hangamount
		{
			// The charged amount is also a string of up to 64 characters and needs the same
			// conversion as Amount.
			get;
			set;
		}
		/// <summary>
		/// 描述:
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual decimal? Point
		{
			// Points are numeric, unlike the two amount fields above.
			get;
			set;
		}
		/// <summary>
		/// 描述:操作人
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual string OperID
		{
			get;
			set;
		}
		/// <summary>
		/// 描述:操作日
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual DateTime? Operdate
		{
			get;
			set;
		}
		/// <summary>
		/// 描述:门店号
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual string Branchno
		{
			get;
			set;
		}
		/// <summary>
		/// 描述:会员次数
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual decimal? Mcount
		{
			// The member count is numeric and nullable, so treat null as no recorded count.
			get;
			set;
		}
		/// <summary>
		/// 描述:实卡金额
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual string RealAmount
		{
			// The real card amount is a string of up to 64 characters like the other amount
			// fields.
			get;
			set;
		}
		/// <summary>
		/// 初始化VipMemberCuramount类的新实例
		/// </summary>
		public VipMemberCuramount()
		{
		}
	}
}
