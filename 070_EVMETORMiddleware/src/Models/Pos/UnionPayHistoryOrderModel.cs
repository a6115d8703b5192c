using System;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// One union payment history record. The amount and time are strings, with the time in
    /// yyyyMMddHHmmss format.
    /// </summary>
    [Serializable]
    public class UnionPayHistoryOrderModel
    {
        /// <summary>
        /// 门店外单号
        /// </summary>
        public string request_orderno { get; set; }


        /// <summary>
        /// 交易金额
        /// </summary>
        public string pay_amt { get; set; }

        /// <summary>
        /// 交易时间yyyyMMddHHmmss
        /// </summary>
        public string order_time { get; set; }

        /// <summary>
        /// 交易时间MM月dd号HH:mm:ss
        /// </summary>
        public string order_time_show { get; set; }

        /// <summary>
        /// 交易渠道
        /// </summary>
        public string pay_code { get; set; }
    }
}
