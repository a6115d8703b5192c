using System;

namespace EVMETOR.Food.Middleware.Models
{
    /// <summary>
    /// pay_amt is decimal, so amounts keep exact cents. pay_state is a plain int, and the codes for
    /// unknown and paid are not defined in this class. oper_date is non-nullable and reads
    /// DateTime.MinValue when unset.
    /// </summary>
    public class MobliePayModel
    {
        /// <summary>
        /// 门店编码
        /// </summary>		
        public string branch_no { get; set; }
        /// <summary>
        /// 结算单号
        /// </summary>		
        public string flow_no { get; set; }
        /// <summary>
        /// 付款码
        /// </summary>		
        public string pay_code { get; set; }
        /// <summary>
        /// 支付方式编码
        /// </summary>		
        public string paymode_no { get; set; }
        /// <summary>
        /// 支付金额
        /// </summary>		
        public decimal pay_amt { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>		
        public string oper_id { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>		
        public DateTime oper_date { get; set; }
        /// <summary>
        /// 商户订单号
        /// </summary>
        public string out_trade_no { get; set; }
        /// <summary>
        /// 交易订单号
        /// </summary>		
        public string trade_no { get; set; }
        /// <summary>
        /// 交易订单状态（未知、已支付）
        /// </summary>		
        public int pay_state { get; set; }
        /// <summary>
        /// 微信订单号
        /// </summary>		
        public string bill_no { get; set; }
        /// <summary>
        /// 订单类型
        /// </summary>		
        public string bill_type { get; set; }
        /// <summary>
        /// 备注
        /// </summary>		
        public string memo { get; set; }
    }
}
