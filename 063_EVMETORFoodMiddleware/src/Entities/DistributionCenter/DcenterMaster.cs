using EVMETOR.Core.Data;
using System;
using EVMETOR.Core.Data.Query;


namespace EVMETOR.Food.Middleware.Entities.DistributionCenter
{
	/// <summary>
	/// Voucher header for distribution-centre stock movements. Its lines are DcenterDetail rows
	/// with the same voucher number.
	/// </summary>
	[Serializable]
	public class DcenterMaster : BaseEntity
	{
		
		/// <summary>
		/// Only Amount is preset. The nullable dates and PrintNum stay null until they are
		/// assigned.
		/// </summary>
		public DcenterMaster()
		{
			this.Amount=0;
		}
		///<summary>
		///凭证号
		///</summary>
		public virtual string VoucherNo { get; set; }
		///<summary>
		///配送中心号
		///</summary>
		public virtual string DcenterNo { get; set; }
		///<summary>
		///第二配送中心
		///</summary>
		public virtual string DcenterNo2 { get; set; }
		///<summary>
		///库房号
		///</summary>
		public virtual string StorageNo { get; set; }
		///<summary>
		///入库库房
		///</summary>
		public virtual string StorageNo2 { get; set; }
		///<summary>
		///经手人
		///</summary>
		public virtual string Principal { get; set; }
		///<summary>
		///关联单号
		///</summary>
		public virtual string RelVoucherNo { get; set; }
		///<summary>
		///状态
		///</summary>
		[Readonly]
		public virtual string State { get; set; }
		///<summary>
		///单据类型
		///</summary>
		public virtual string Type { get; set; }
		///<summary>
		///月份
		///</summary>
		public virtual DateTime? Month { get; set; }
		///<summary>
		///金额
		///</summary>
		public virtual decimal Amount { get; set; }
		///<summary>
		///金额状态
		///</summary>
		public virtual string AmountState { get; set; }
		///<summary>
		///操作员
		///</summary>
		public virtual string OperId { get; set; }
		///<summary>
		///操作日期
		///</summary>
		public virtual DateTime? OperDate { get; set; }
		///<summary>
		///审核人
		///</summary>
		public virtual string AuditId { get; set; }
		///<summary>
		///审核日
		///</summary>
		public virtual DateTime? AuditDate { get; set; }
		///<summary>
		///备注
		///</summary>
		public virtual string Memo { get; set; }
		///<summary>
		///是否自动单据
		///</summary>
		public virtual string IsAuto { get; set; }
		///<summary>
		///申请单标记
		///</summary>
		public virtual string ApplyFlg { get; set; }
		///<summary>
		///打印次数
		///</summary>
		public virtual Int32? PrintNum { get; set; }
	}
}
