using System;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    /// <summary>
    /// 优惠券 
    /// </summary>
    public class Ticket
    {
        /// <summary>
        /// 编码 
        /// </summary>
        public string ch_ticketno { get; set; }

        /// <summary>
        /// 名称 
        /// </summary>
        public string vch_ticketname { get; set; }

        /// <summary>
        /// 会员编码 
        /// </summary>
        public string vch_memberno { get; set; }

        /// <summary>
        /// 购入价格 
        /// </summary>
        public decimal num_buyprice { get; set; }

        /// <summary>
        /// 数量 
        /// </summary>
        public decimal num_ticket { get; set; }

        /// <summary>
        /// 金额 
        /// </summary>
        public decimal num_amt { get; set; }

        /// <summary>
        /// 有效起始时间 
        /// </summary>
        public DateTime dt_stime { get; set; }

        /// <summary>
        /// 有效截至时间 
        /// </summary>
        public DateTime dt_etime { get; set; }

        /// <summary>
        /// 开始日期(11时为准) 
        /// </summary>
        public DateTime dt_begin { get; set; }

        /// <summary>
        /// 截至日期(11时为准) 
        /// </summary>
        public DateTime dt_end { get; set; }

        /// <summary>
        /// 第三方支付编码 
        /// </summary>
        public string ch_payno { get; set; }

        /// <summary>
        /// 会员卡成本 
        /// </summary>
        public decimal num_cost { get; set; }

        /// <summary>
        /// 执行单位 
        /// </summary>
        public string ch_branchno { get; set; }

        /// <summary>
        /// 类型 
        /// </summary>
        public string ch_flag { get; set; }

        /// <summary>
        /// 类型 
        /// </summary>
        public string ch_type { get; set; }

        /// <summary>
        /// 详细描述 
        /// </summary>
        public string vch_explain { get; set; }

        /// <summary>
        /// 领取门店 
        /// </summary>
        public string vch_branchs { get; set; }

        /// <summary>
        /// 若劵码为二维码，约定格式为details+代金券单号+代金券总张数  （--用`分隔,`用&分隔） 
        /// </summary>
        public string dish_list { get; set; }

        /// <summary>
        /// The coupon's sk value, kept with the other coupon fields when the coupon is sent or
        /// checked.
        /// </summary>
        public string sk { get; set; }
    }
}
