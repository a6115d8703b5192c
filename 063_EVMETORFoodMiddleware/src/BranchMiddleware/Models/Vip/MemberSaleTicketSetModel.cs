using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip
{
	/// <summary>
	/// 赠券计划
	/// </summary>	
    [Serializable]
    public class MemberSaleTicketSetModel
    {
        /// <summary>
        /// FlowId and Id are both integers and are kept as separate fields.
        /// </summary>
        public virtual int FlowId{get;set;}
        public virtual int Id{get;set;}
        /// <summary>
        /// 方式
        /// </summary>
        public virtual string Way{get;set;}
        /// <summary>
        /// 优惠券
        /// </summary>
        public virtual string TicketNo{get;set;}
        /// <summary>
        /// 优惠券名称
        /// </summary>
        public virtual string TicketName{get;set;}
        /// <summary>
        /// 类型：代金券、折扣券
        /// </summary>
        public virtual string FavType{get;set;}
        /// <summary>
        /// Ticket is nullable, so unset is kept distinct from zero.
        /// </summary>
        public virtual int? Ticket{get;set;}
        /// <summary>
        /// 发放数量
        /// </summary>
        public virtual int? Day{get;set;}
        /// <summary>
        /// Operator and time of the last change to the plan.
        /// </summary>
        public virtual string OperId{get;set;}
        public virtual DateTime OperDate{get;set;}
        /// <summary>
        /// 使用门槛(消费满)
        /// </summary>
        public virtual decimal Amt{get;set;}
        /// <summary>
        /// 优惠金额
        /// </summary>
        public virtual decimal TicketAmt{get;set;}
        /// <summary>
        /// 送券信息
        /// </summary>
        public virtual string Message{get;set;}
        /// <summary>
        /// Date range of the plan. Both ends are nullable, so either one may be left open.
        /// </summary>
        public virtual DateTime? DBegin{get;set;}
        public virtual DateTime? DEnd{get;set;}
        /// <summary>
        /// 开始小时
        /// </summary>
        public virtual DateTime? DBeginTime{get;set;}
        /// <summary>
        /// 结束小时
        /// </summary>
        public virtual DateTime? DEndTime{get;set;}
        /// <summary>
        /// 是否启用门店限制使用，Y为限制
        /// </summary>
        public virtual string IsBranchLimit{get;set;}
        /// <summary>
        /// 优惠券描述
        /// </summary>
        public virtual string TicketDescription { get; set; }
    }
}
