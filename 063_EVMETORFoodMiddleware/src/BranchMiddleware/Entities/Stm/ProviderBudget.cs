using System;
using EVMETOR.Food.Branch.Core.Data;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Stm
{
	/// <summary>
	/// Represents a 供应商预算表 table
	/// </summary>
	[Serializable]
	public class ProviderBudget : BaseEntity
	{
		/// <summary>
		/// Gets or sets the value of the flowid column
		/// </summary>
		public virtual string FlowId { get; set; }

		/// <summary>
		/// Gets or sets the value of the sheetno column
		/// </summary>
		public virtual string SheetNo { get; set; }

		/// <summary>
		/// Gets or sets the value of the providerno column
		/// </summary>
		public virtual string ProviderNo { get; set; }

		/// <summary>
		/// Gets or sets the value of the Amount column
		/// 额度
		/// </summary>
		public virtual decimal Amount { get; set; }

		/// <summary>
		/// Gets or sets the value of the nowamount column
		/// </summary>
		public virtual decimal NowAmount { get; set; }

		/// <summary>
		/// Gets or sets the value of the operID column
		/// </summary>
		public virtual string OperId { get; set; }

		/// <summary>
		/// Gets or sets the value of the operdate column
		/// </summary>
		public virtual Nullable<System.DateTime> OperDate { get; set; }

		/// <summary>
		/// Gets or sets the value of the relateNo column
		/// </summary>
		public virtual string RelateNo { get; set; }

		/// <summary>
		/// Gets or sets the value of the Type column
		/// 0=充值1=扣款
		/// </summary>
		public virtual string Type { get; set; }

		/// <summary>
		/// Gets or sets the value of the Memo column
		/// </summary>
		public virtual string Memo { get; set; }

		/// <summary>
		/// Gets or sets the value of the RechargeType column
		/// 1.现金充值2.转账充值
		/// </summary>
		public virtual string RechargeType { get; set; }

		/// <summary>
		/// Gets or sets the value of the Memo1 column
		/// </summary>
		public virtual string Memo1 { get; set; }
	}
}
