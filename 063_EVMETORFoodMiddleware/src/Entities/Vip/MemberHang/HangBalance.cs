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
	/// 实体类HangBalance ，表t_m_hang_balance
	/// </summary>
	[Serializable]
	public class HangBalance : BaseEntity
	{
		/// <summary>
		/// 描述:门店号
		/// 空值:False
		/// 主键:True
		/// </summary>
		public virtual string BranchNo
		{
			// Branch number is half of the composite key, so balance numbers only need to be
			// unique within one branch.
			get;
			set;
		}
		/// <summary>
		/// 描述:结算编号
		/// 空值:False
		/// 主键:True
		/// </summary>
		public virtual string BalanceNo
		{
			// The balance number pairs with the branch number to form the key, and matches the
			// detail rows through the same pair.
			get;
			set;
		}
		/// <summary>
		/// 描述:会员编号
		/// 空值:False
		/// 主键:False
		/// </summary>
		public virtual string MemberNo
		{
			// Member number is required but not part of the key, so one member may own many
			// statements.
			get;
			set;
		}
		/// <summary>
		/// 描述:清账单日期
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual DateTime? Date
		{
			get;
			set;
		}
		/// <summary>
		/// 描述:余额
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual decimal? Remain
		{
			// The remaining balance is nullable, so a missing value must not be read as zero
			// without checking.
			get;
			set;
		}
		/// <summary>
		/// 描述:付款方式
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual string PayModeNo
		{
			get;
			set;
		}
		/// <summary>
		/// 描述:结账金额
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual decimal? Pay
		{
			// The settled pay is stored apart from the consumed amount, so the two may differ on
			// the same statement.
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
		/// 描述:发票与清账单关联号
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual string Balance
		{
			// The invoice link is kept as text of up to 16 characters.
			get;
			set;
		}
		/// <summary>
		/// 描述:操作员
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
		/// 描述:审核操作符
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual string Auditing
		{
			get;
			set;
		}
		/// <summary>
		/// 描述:审核日期
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual DateTime? Audit
		{
			// Audit holds the audit date, while Auditing holds the auditor.
			get;
			set;
		}
		/// <summary>
		/// 描述:状态
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual string State
		{
			// State is a single character.
			get;
			set;
		}
		/// <summary>
		/// 描述:备注
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual string Memo
		{
			get;
			set;
		}
		/// <summary>
		/// 描述:类型1：商户，2：个人
		/// 空值:False
		/// 主键:False
		/// </summary>
		public virtual string Type
		{
			// Type is required, with 1 for a merchant and 2 for a person, and it is a
			// single-character string rather than a number.
			get;
			set;
		}
		/// <summary>
		/// 初始化HangBalance类的新实例
		/// </summary>
		public HangBalance()
		{
		}
	}
}
