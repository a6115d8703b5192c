using EVMETOR.Core.Data;
using System;
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Core.Data.Query;


namespace EVMETOR.Food.Middleware.Entities.DistributionCenter
{
	[Serializable]
	public class DcenterBalanceDetail : BaseEntity
	{
		
		/// <summary>
		/// Sets the three amounts to zero so that a new line has no sheet, deduction or paid amount
		/// until it is filled in.
		/// </summary>
		public DcenterBalanceDetail()
		{
			
			this.SheetAmt = 0;
			this.LessAmt = 0;
			this.PayAmount = 0;
		}
		///<summary>
		///结算单号
		///</summary>
		public virtual string BalanceNo { get; set; }
		/// <summary>
		/// The line id within a balance bill. The mapping makes it part of the key together with
		/// BalanceNo and DcNo.
		/// </summary>
		public virtual Int32 Id { get; set; }
		///<summary>
		///配送中心号
		///</summary>
		public virtual string DcNo { get; set; }
		///<summary>
		///单据类型
		///</summary>
		public virtual string Type { get; set; }
		///<summary>
		///原始结算金额
		///</summary>
		public virtual decimal SheetAmt { get; set; }
		///<summary>
		///已付金额
		///</summary>
		public virtual decimal PayAmount { get; set; }
		///<summary>
		///扣减金额
		///</summary>
		public virtual decimal LessAmt { get; set; }
		///<summary>
		///退单方付款清单号
		///</summary>
		public virtual string VoucherNo { get; set; }
		///<summary>
		///备注
		///</summary>
		public virtual string Memo { get; set; }
	}
}
