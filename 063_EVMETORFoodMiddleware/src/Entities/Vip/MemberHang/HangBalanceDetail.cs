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
	/// 实体类HangBalanceDetail ，表t_m_hang_balance_detail
	/// </summary>
	[Serializable]
	public class HangBalanceDetail : BaseEntity
	{
		/// <summary>
		/// 描述:门店号
		/// 空值:False
		/// 主键:True
		/// </summary>
		public virtual string BranchNo
		{
			// Branch number is part of a four-column key together with the balance number, Id and
			// member number.
			get;
			set;
		}
		/// <summary>
		/// 描述:清账单号
		/// 空值:False
		/// 主键:True
		/// </summary>
		public virtual string BalanceNo
		{
			get;
			set;
		}
		/// <summary>
		/// 描述:收款单号
		/// 空值:False
		/// 主键:True
		/// </summary>
		public virtual int Id
		{
			// Id is a non-null key column, so line numbers must be distinct within one statement
			// and member.
			get;
			set;
		}
		/// <summary>
		/// 描述:收款单号
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual string PayNo
		{
			// The pay number is a separate nullable text field, not a key column.
			get;
			set;
		}
		/// <summary>
		/// 描述:付款金额
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual decimal? Pay
		{
			get;
			set;
		}
		/// <summary>
		/// 描述:少收金额
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual decimal? LessAmt
		{
			// The short-received amount records what was collected below the amount due.
			get;
			set;
		}
		/// <summary>
		/// 描述:会员编号
		/// 空值:False
		/// 主键:True
		/// </summary>
		public virtual string MemberNo
		{
			// Member number is part of the key, so one statement can hold lines for several
			// members.
			get;
			set;
		}
		/// <summary>
		/// 描述:会员
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual string Member
		{
			get;
			set;
		}
		/// <summary>
		/// 描述:挂账金额
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual decimal? HangAmount
		{
			get;
			set;
		}
		/// <summary>
		/// 描述:以支付金额
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual decimal? Free
		{
			// Free is described as the amount already paid.
			get;
			set;
		}
		/// <summary>
		/// 描述:实际付款金额
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual decimal? PayAmount
		{
			get;
			set;
		}
		/// <summary>
		/// 描述:未付金额
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual decimal? WaitAmount
		{
			// The unpaid remainder is stored separately rather than derived from the other
			// amounts.
			get;
			set;
		}
		/// <summary>
		/// 描述:消费金额
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual decimal? Amount
		{
			get;
			set;
		}
		/// <summary>
		/// 描述:优惠金额
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual decimal? Point
		{
			// Point is described as the discount amount here, unlike the points columns of the
			// balance tables.
			get;
			set;
		}
		/// <summary>
		/// 描述:
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual DateTime? Operdate
		{
			get;
			set;
		}
		/// <summary>
		/// 描述:挂账账单
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual int? HangFlow
		{
			// HangFlow is nullable and holds the charged bill that this line settles.
			get;
			set;
		}
		/// <summary>
		/// 初始化HangBalanceDetail类的新实例
		/// </summary>
		public HangBalanceDetail()
		{
		}
	}
}
