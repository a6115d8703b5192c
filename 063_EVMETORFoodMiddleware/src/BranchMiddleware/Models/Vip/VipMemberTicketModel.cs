using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip
{
    /// <summary>
    /// Ticket
    /// </summary>
    [Serializable]
    public class VipMemberTicketModel
    {
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool Selected { get; set; }
        /// <summary>
        /// Fields without summaries carry the same meanings as those on VipDishTicketModel.
        /// </summary>
        public string TicketNo { get; set; }
        public string TicketName { get; set; }
        public string MemberNo { get; set; }
        /// <summary>
        /// TicketAmount is the coupon value, and LimitConsumeAmount is the spend needed before it
        /// applies.
        /// </summary>
        public decimal TicketAmount { get; set; }
        public decimal LimitConsumeAmount { get; set; }
        /// <summary>
        /// BeginDate and EndDate are non-nullable, so an unset date is DateTime.MinValue, not null.
        /// </summary>
        public DateTime BeginDate { get; set; }
        public DateTime EndDate { get; set; }
        public string PayNo { get; set; }
        public decimal Cost { get; set; }
        public string BranchNo { get; set; }

        /// <summary>
        /// 使用标志 0未使用1已使用
        /// </summary>
        public string UsedFlag { get; set; }
        /// <summary>
        /// 操作员工号
        /// </summary>
        public string OperId { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime OperDate { get; set; }

        /// <summary>
        /// 会员名
        /// </summary>
        public string MemberName { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string CardNo { get; set; }



        /// <summary>
        /// 定值,最低消费的消费总额
        /// </summary>
        public decimal Num_buyprice { set; get; }

        /// <summary>
        /// 门店限用标识  0不限  1指定部分门店 2排除指定部门
        /// </summary>
        //0 不限门店
        //1 指定门店和机台号可用 
        //2 限制门店和机台号不可用
        public string IsBranchLimit { set; get; }

        /// <summary>
        /// 券描述
        /// </summary>
        public string TicketDescription { set; get; }

        /// <summary>
        /// 指定支付门店代码
        /// </summary>
        public string UseBranchNo { set; get; }
        /// <summary>
        /// 沽清table_no专用
        /// </summary>
        public string MarkingTagNo { set; get; }

        /// <summary>
        /// Timing:优惠券用餐时段
        /// </summary>
        public virtual string use_fw { get; set; }

        /// <summary>
        /// 预留天数(优惠券预约时需使用该参数。会使用该值和dt_paydate来判断优惠券在多少天后才可使用）
        /// </summary>
        public virtual System.Nullable<int> num_preday_cnt { get; set; }

        /// <summary>
        /// 优惠券预结条数
        /// </summary>
        public virtual System.Nullable<int> num_prebill_cnt { get; set; }

        /// <summary>
        /// The week
        /// </summary>
        /// <remarks>如果为空，则不限制</remarks>
        public virtual string week { get; set; }

        /// <summary>
        /// 使用日期
        /// </summary>
        public virtual string vch_use_day { get; set; }
    }
}
