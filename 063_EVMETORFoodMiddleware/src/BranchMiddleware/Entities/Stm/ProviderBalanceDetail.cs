using System;
using EVMETOR.Food.Branch.Core.Data;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Stm
{
	/// <summary>
	/// Represents a 供应商对账明细表 table
	/// </summary>
	[Serializable]
	public class ProviderBalanceDetail : BaseEntity
	{
		/// <summary>
		/// Gets or sets the value of the branchno column
		/// </summary>
		public virtual string BranchNo { get; set; }

		/// <summary>
		/// Gets or sets the value of the balanceno column
		/// </summary>
		public virtual string BalanceNo { get; set; }

		/// <summary>
		/// Gets or sets the value of the id column
		/// </summary>
		public virtual int Id { get; set; }

		/// <summary>
		/// Gets or sets the value of the stockno column
		/// </summary>
		public virtual string StockNo { get; set; }

		/// <summary>
		/// Gets or sets the value of the payamount column
		/// </summary>
		public virtual Nullable<decimal> PayAmount { get; set; }

		/// <summary>
		/// Gets or sets the value of the Lessamt column
		/// 扣减额
		/// </summary>
		public virtual Nullable<decimal> LessAmt { get; set; }
	}
}
