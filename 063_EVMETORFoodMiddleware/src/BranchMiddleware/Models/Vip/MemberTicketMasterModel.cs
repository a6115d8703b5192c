using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip
{
	/// <summary>
	/// 会员优惠券使用记录的model
	/// </summary>	
    [Serializable]
    public class MemberTicketMasterModel
    {
		/// <summary>
		/// 优惠券号码
		/// </summary>
		public virtual string TicketNo{get;set;}
		/// <summary>
		/// 优惠券中文名称
		/// </summary>
		public virtual string TicketName{get;set;}
		/// <summary>
		/// 操作员ID
		/// </summary>
		public virtual string OperId{get;set;}
		/// <summary>
		/// 操作日期
		/// </summary>
		public virtual DateTime? OperDate{get;set;}
		/// <summary>
		/// 操作门店编号
		/// </summary>
		public virtual string BranchNo{get;set;}
		/// <summary>
		/// 支付方式编号
		/// </summary>
		public virtual string PayNo{get;set;}
    }
}
