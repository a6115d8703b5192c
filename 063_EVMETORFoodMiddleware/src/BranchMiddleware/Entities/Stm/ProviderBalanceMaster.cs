using System;
using EVMETOR.Food.Branch.Core.Data;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Stm
{
	/// <summary>
	/// Represents a 供应商对账表 table
	/// </summary>
	[Serializable]
	public class ProviderBalanceMaster : BaseEntity
	{
		/// <summary>
		/// Gets or sets the value of the branchno column
		/// </summary>
		public virtual string BranchNo { get; set; }

		/// <summary>
		/// Gets or sets the value of the balanceno column
		/// 供应商对账单号码
		/// </summary>
		public virtual string BalanceNo { get; set; }

		/// <summary>
		/// Gets or sets the value of the providerno column
		/// 供应商编号
		/// </summary>
		public virtual string ProviderNo { get; set; }

		/// <summary>
		/// Gets or sets the value of the balance column
		/// 对账日期
		/// </summary>
		public virtual System.DateTime Balance { get; set; }

		/// <summary>
		/// Gets or sets the value of the paymodeno column
		/// 付款方式
		/// </summary>
		public virtual string PaymodeNo { get; set; }

		/// <summary>
		/// Gets or sets the value of the payamount column
		/// </summary>
		public virtual decimal PayAmount { get; set; }

		/// <summary>
		/// Gets or sets the value of the balanceman column
		/// </summary>
		public virtual string BalanceMan { get; set; }

		/// <summary>
		/// Gets or sets the value of the operID column
		/// 经办人员
		/// </summary>
		public virtual string OperId { get; set; }

		/// <summary>
		/// Gets or sets the value of the operdate column
		/// </summary>
		public virtual Nullable<System.DateTime> OperDate { get; set; }

		/// <summary>
		/// Gets or sets the value of the auditing column
		/// 审核人员
		/// </summary>
		public virtual string Auditing { get; set; }

		/// <summary>
		/// Gets or sets the value of the audit column
		/// 审核日期
		/// </summary>
		public virtual Nullable<System.DateTime> Audit { get; set; }

		/// <summary>
		/// Gets or sets the value of the state column
		/// 单据状态
		/// </summary>
		public virtual string State { get; set; }

		/// <summary>
		/// Gets or sets the value of the memo column
		/// 备注
		/// </summary>
		public virtual string Memo { get; set; }

		/// <summary>
		/// Gets or sets the value of the upflag column
		/// 分部标志
		/// </summary>
		public virtual string UpFlag { get; set; }
	}
}
