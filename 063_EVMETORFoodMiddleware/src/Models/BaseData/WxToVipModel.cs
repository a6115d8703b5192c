using System;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
	/// 财付通转VIP日结
	/// </summary>
	public class WxToVipModel : BaseViewModel
	{
		/// <summary>
		/// Starts every row as a summary row rather than a subtotal; a grid that shows per-store
		/// subtotals must set both flags itself.
		/// </summary>
		public WxToVipModel()
		{
			// Subtotal and summary flags are ints rather than bools, so a row can carry both or
			// neither; only the values set here are fixed.
			this.IsSubtotalRow = 0;
			this.IsSummaryRow = 1;
            // PayTime stays null until set, so rows without a receipt time show blank instead of a
            // default date.
            this.PayTime = null;
		}

		/// <summary>
        /// 支付流水
		/// </summary>
		public virtual string PayNo {get;set;}
		/// <summary>
        /// 门店号
		/// </summary>
		public virtual string BranchNo {get;set;}

        /// <summary>
        /// 门店号加名称
        /// </summary>
        public virtual string BranchNoAndName { get; set; }


		/// <summary>
        /// 支付方式
		/// </summary>
		public virtual string PayModeName {get;set;}
		/// <summary>
        /// 支付金额
		/// </summary>
		public virtual decimal PayAmt {get;set;}
		/// <summary>
        /// 订单/回执时间
		/// </summary>
		public virtual DateTime? PayTime {get;set;}
		/// <summary>
        /// 微信支付宝流水号
		/// </summary>
		public virtual string TradeNo {get;set;}
		/// <summary>
        /// 会员号
		/// </summary>
		public virtual string MemberNo {get;set;}
		/// <summary>
        /// 会员名
		/// </summary>
		public virtual string MemberName {get;set;}
		/// <summary>
        /// 微信子商户用户标识
		/// </summary>
		public virtual string wx_sub_openid {get;set;}

        /// <summary>
        /// 1 marks a subtotal row in the daily report; 0 is an ordinary or summary row.
        /// </summary>
        public int IsSubtotalRow { get; set; }

        /// <summary>
        /// 1 marks the grand-total row; the constructor sets it, so an unchanged instance counts as
        /// a total row.
        /// </summary>
        public int IsSummaryRow { get; set; }

       
	}
}
