using System;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// One payment history record. Amounts and times are kept as strings in the formats noted on
    /// each field.
    /// </summary>
    [Serializable]
    public class ZalreNoHistoryOrderModel
    {
        /// <summary>
        /// 门店外单号
        /// </summary>
        public string out_trade_no { get; set; }

        /// <summary>
        /// 接单单号
        /// </summary>
        public string flow_no { get; set; }

        /// <summary>
        /// 交易金额
        /// </summary>
        public string total_amount { get; set; }

        /// <summary>
        /// 交易时间mmddhhmmss
        /// </summary>
        public string order_time { get; set; }

        /// <summary>
        /// 交易时间MM月dd号HH:mm:ss
        /// </summary>
        public string order_time_show { get; set; }

        /// <summary>
        /// 交易渠道
        /// </summary>
        public string pay_way { get; set; }

        /// <summary>
        /// 交易凭证单号
        /// </summary>
        public string trade_no { get; set; }

        /// <summary>
        /// 门店配置的交易方式
        /// </summary>
        public int interface_type { get; set; }
    }
}
