using System;
using EVMETOR.Food.Branch.Core.Data;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Stm
{
	/// <summary>
	/// Represents a 仓库盘点表 table
	/// </summary>
	[Serializable]
	public class PdMaster : BaseEntity
	{
		/// <summary>
		/// Gets or sets the value of the branchno column
		/// 门店编号
		/// </summary>
		public virtual string Branchno { get; set; }

		/// <summary>
		/// Gets or sets the value of the checkno column
		/// 盘点单单号
		/// </summary>
		public virtual string Checkno { get; set; }

		/// <summary>
		/// Gets or sets the value of the deptno column
		/// 盘点单位
		/// </summary>
		public virtual string Deptno { get; set; }

		/// <summary>
		/// Gets or sets the value of the checkman column
		/// 盘点人
		/// </summary>
		public virtual string Checkman { get; set; }

		/// <summary>
		/// Gets or sets the value of the memo column
		/// 盘点备注
		/// </summary>
		public virtual string Memo { get; set; }

		/// <summary>
		/// Gets or sets the value of the state column
		/// 盘点状态 0.盘点状态 1.复盘状态
		/// </summary>
		public virtual string State { get; set; }

		/// <summary>
		/// Gets or sets the value of the auditing column
		/// 审核人
		/// </summary>
		public virtual string Auditing { get; set; }

		/// <summary>
		/// Gets or sets the value of the audit column
		/// 审核日期
		/// </summary>
		public virtual Nullable<System.DateTime> Audit { get; set; }

		/// <summary>
		/// Gets or sets the value of the replace column
		/// 是否转出明细帐 1已转帐
		/// </summary>
		public virtual string Replace { get; set; }

		/// <summary>
		/// Gets or sets the value of the OperID column
		/// 经办人ID
		/// </summary>
		public virtual string OperID { get; set; }

		/// <summary>
		/// Gets or sets the value of the operdate column
		/// 经办日期
		/// </summary>
		public virtual Nullable<System.DateTime> Operdate { get; set; }

		/// <summary>
		/// Gets or sets the value of the replaceman column
		/// 转账会计
		/// </summary>
		public virtual string Replaceman { get; set; }

		/// <summary>
		/// Gets or sets the value of the dateReplace column
		/// 转账日期
		/// </summary>
		public virtual Nullable<System.DateTime> dateReplace { get; set; }

		/// <summary>
		/// Gets or sets the value of the upflag column
		/// 是否经分部导入 0.否 1.是
		/// </summary>
		public virtual string Upflag { get; set; }

		/// <summary>
		/// Gets or sets the value of the month column
		/// 账期
		/// </summary>
		public virtual Nullable<System.DateTime> Month { get; set; }
	}
}
