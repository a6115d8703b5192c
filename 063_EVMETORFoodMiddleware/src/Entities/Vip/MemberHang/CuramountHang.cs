using System;
using System.Data.Common;
using System.Dynamic;
using System.Security.Cryptography;
using System.Linq.Expressions;
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Entities.Vip.MemberHang
{
	/// <summary>
	/// 实体类CuramountHang ，表t_m_curamount_hang
	/// </summary>
	[Serializable]
	public class CuramountHang : BaseEntity
	{
		/// <summary>
		/// 描述:会员编号
		/// 空值:False
		/// 主键:True
		/// </summary>
		public virtual string MemberNo
		{
			// Member number is the sole key, so each member has one running charge balance row.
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
			// The amount is stored as text of up to 64 characters and needs conversion before
			// arithmetic.
			get;
			set;
		}
		/// <summary>
		/// 描述:解密挂账金额
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual string HangAmount
		{
			// The charged amount is also text of up to 64 characters.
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
			// Points are numeric, unlike the two amount fields.
			get;
			set;
		}
		/// <summary>
		/// 描述:操作人
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual string OperId
		{
			get;
			set;
		}
		/// <summary>
		/// 描述:操作日
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual DateTime? OperDate
		{
			get;
			set;
		}
		/// <summary>
		/// 描述:门店号
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual string BranchNo
		{
			get;
			set;
		}
		/// <summary>
		/// 初始化CuramountHang类的新实例
		/// </summary>
		public CuramountHang()
		{
		}
	}
}
