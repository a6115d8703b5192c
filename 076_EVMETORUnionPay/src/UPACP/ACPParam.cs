namespace EVMETOR.UnionPay.UPACP
{
    /// <summary>
    /// Shared input for every request. Each method reads only its own fields. txnAmt is in whole
    /// currency units and is sent as hundredths.
    /// </summary>
    public class ACPParam
    {
        /// <summary>
        /// 二维码码串 
        /// </summary>
        public string qrcode { get; set; }
        /// <summary>
        /// 终端号
        /// </summary>
        public string termId { get; set; }
        /// <summary>
        /// 交易时间
        /// </summary>
        public string txnTime { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public decimal txnAmt { get; set; }
        /// <summary>
        /// 商户订单号 
        /// </summary>
        public string orderId { get; set; }
        /// <summary>
        /// 交易流水号
        /// </summary>
        public string queryId { get; set; }
        /// <summary>
        /// 原始交易流水号
        /// </summary>
        public string origQryId { get; set; }
        /// <summary>
        /// 原支付交易的商户订单号
        /// </summary>
        public string origOrderId { get; set; }
        /// <summary>
        /// 原支付交易的交易发送时间
        /// </summary>
        public string origTxnTime { get; set; }
    }
}
