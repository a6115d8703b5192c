using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip
{
	/// <summary>
	/// 会员领取优惠券信息
	/// </summary>	
    [Serializable]
    public class MemberTicketModel
    {
		/// <summary>
		/// 优惠券编号
		/// </summary>
		public virtual string TicketNo{get;set;}
		/// <summary>
		/// 会员卡号
		/// </summary>
		public virtual string MemberNo{get;set;}
		/// <summary>
		/// 优惠金额或折扣比率（*实际优惠金额(小单位:分)）
		/// </summary>
		public virtual decimal Ticket{get;set;}
		/// <summary>
		/// 最低消费额（*实际最低消费(小单位:分)）
		/// </summary>
		public virtual decimal Amt{get;set;}
		/// <summary>
		/// 优惠生效起始日期
		/// </summary>
		public virtual DateTime? Begin{get;set;}
		/// <summary>
		/// 优惠过期日期
		/// </summary>
		public virtual DateTime? End{get;set;}
		/// <summary>
		/// 支付方式编号
		/// </summary>
		public virtual string PayNo{get;set;}
		/// <summary>
		/// 获券成本（赠送、购买）（*实际成本金额（小单位:分）
		/// </summary>
		public virtual decimal? Cost{get;set;}
		/// <summary>
		/// 优惠门店编号
		/// </summary>
		public virtual string BranchNo{get;set;}
		/// <summary>
		/// 优惠劵使用状态（Y有效、N无效、U已使用）
		/// </summary>
		public virtual string Flag{get;set;}
		/// <summary>
		/// 营销计划编号
		/// </summary>
		public virtual string MarkingTagNo{get;set;}
		/// <summary>
		/// 实际成本(不赠抵扣)
		/// </summary>
		public virtual decimal? RealCost{get;set;}
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }
    }
}
