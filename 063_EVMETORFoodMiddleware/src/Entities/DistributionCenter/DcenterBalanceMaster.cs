using EVMETOR.Core.Data;
using System;
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Core.Data.Query;


namespace EVMETOR.Food.Middleware.Entities.DistributionCenter
{
	///<summary>
	///配送中心结算单主表
	///</summary>
	[Serializable]
	public class DcenterBalanceMaster : BaseEntity
	{
		
		/// <summary>
		/// Only PayAmount gets an explicit start value. BalanceDateTime and OperDate are
		/// non-nullable, so they stay DateTime.MinValue until set. AuditDate stays null until the
		/// bill is audited.
		/// </summary>
		public DcenterBalanceMaster()
		{
			this.PayAmount=0;
		}
		///<summary>
		///结算单号
		///</summary>
		public virtual string BalanceNo { get; set; }
		///<summary>
		///配送中心号
		///</summary>
		public virtual string DcNo { get; set; }
		///<summary>
		///结算日期
		///</summary>
		public virtual DateTime BalanceDateTime { get; set; }
		///<summary>
		///付款方式
		///</summary>
		public virtual string PayModelNo { get; set; }
		///<summary>
		///实付金额
		///</summary>
		public virtual decimal PayAmount { get; set; }
		///<summary>
		///结单人
		///</summary>
		public virtual string BalanceMan { get; set; }
		///<summary>
		///操作员号
		///</summary>
		public virtual string OperId { get; set; }
		///<summary>
		///操作日期
		///</summary>
		public virtual DateTime OperDate { get; set; }
		///<summary>
		///审核人
		///</summary>
		public virtual string AuditorId { get; set; }
		///<summary>
		///审核日期
		///</summary>
		public virtual DateTime? AuditDate { get; set; }
		///<summary>
		///备注
		///</summary>
		public virtual string Memo { get; set; }
		///<summary>
		///状态
		///</summary>
		public virtual string State { get; set; }
	}
}
