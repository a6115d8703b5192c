using EVMETOR.Core.Data;
using System;
using EVMETOR.Core.Data.Query;


namespace EVMETOR.Food.Middleware.Entities.DistributionCenter
{
	/// <summary>
	/// One line of a distribution-centre voucher, keyed by voucher number and line id.
	/// </summary>
	[Serializable]
	public class DcenterDetail : BaseEntity
	{
		
		/// <summary>
		/// Quantity, price and amount start at zero. Amount is a separate column and is not
		/// computed from Qty and Price here.
		/// </summary>
		public DcenterDetail()
		{
			
			this.Qty = 0;
			this.Price = 0;
			this.Amount = 0;
		}
		/// <summary>
		/// Shares the 16-character voucher number with DcenterMaster.VoucherNo, which links the
		/// line to its voucher.
		/// </summary>
		public virtual string VoucherNo { get; set; }
		public virtual Int32 VoucherId { get; set; }
		///<summary>
		///物资编码
		///</summary>
		public virtual string MaterialNo { get; set; }
		///<summary>
		///数量
		///</summary>
		public virtual decimal Qty { get; set; }
		///<summary>
		///价格
		///</summary>
		public virtual decimal Price { get; set; }
		///<summary>
		///金额
		///</summary>
		public virtual decimal Amount { get; set; }
		///<summary>
		///关联单据类型
		///</summary>
		public virtual string ProcessState { get; set; }
		///<summary>
		///关联单据的单据号
		///</summary>
		public virtual string RelVoucherNo { get; set; }
		///<summary>
		///单位
		///</summary>
		public virtual string UnitNo { get; set; }
		///<summary>
		///辅助数量
		///</summary>
		public virtual decimal NumPresent { get; set; }
		///<summary>
		///辅助单位
		///</summary>
		public virtual string PresentUnitNo { get; set; }
		///<summary>
		///备注
		///</summary>
		public virtual string Memo { get; set; }

		///<summary>
		///辅助金额
		///</summary>
		public virtual decimal PresentAmount { get; set; }
		///<summary>
		///换算比例
		///</summary>
		public virtual decimal? UnitRate { get; set; }
		///<summary>
		///库存单位
		///</summary>
		public virtual string StockUnitNo { get; set; }

	}
}
