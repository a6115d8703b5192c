/*
 * Record of one credit operation on a branch: amounts, overdraft fields and who made it when.
 * Every member is a plain auto-property with no defaults, so values come only from the caller.
 */
using System;
namespace EVMETOR.Food.Middleware.Models.Distribution
{
	/// <summary>
	/// CreditRecordModel
	/// </summary>
    public class CreditRecordModel
	{
		public virtual int FlowId { get; set; }
		public virtual string BranchNo { get; set; }
		public virtual string Type { get; set; }
		public virtual decimal Credit { get; set; }
		public virtual string RelateNo { get; set; }
		public virtual string Oper { get; set; }
		public virtual DateTime OperDate { get; set; }
		/// <summary>
		/// Held as an int, not a bool, so callers must agree on which integer values mean the
		/// overdraft is in use.
		/// </summary>
		public virtual int IsUseOverdraft { get; set; }
		public virtual decimal Overdraft { get; set; }
		public virtual string RechargeType { get; set; }
		public virtual string Memo { get; set; }
	    public virtual string OperName { get; set; }
	    public virtual decimal RechargeCredit { get; set; }
	}
}
