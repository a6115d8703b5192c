namespace EVMETOR.UnionPay.HENANSCANPAY {
    /// <summary>
    /// 接口ACP参数类
    /// </summary>
    public class ACPParam {
        /// <summary>
        /// 付款码/商户支付二维码
        /// </summary>
        public string qrcode { set; get; }
        /// <summary>
        /// 收银机终端号
        /// </summary>
        public string termId { set; get; }
        /// <summary>
        /// 消费交易时传
        /// 格式为：YYYYMMDDhhmmss
        /// </summary>
        public string txnTime { set; get; }
        /// <summary>
        /// 商品价格,举例：1元，则为1.00
        /// </summary>
        public decimal txnAmt { set; get; }
        /// <summary>
        /// 我方订单号
        /// </summary>
        public string orderId { set; get; }
        /// <summary>
        /// 对方返回的退款(支付)流水号
        /// </summary>
        public string queryId { set; get; }
        /// <summary>
        /// 交易查询原支付订单号或原退款订单号
        /// </summary>
        public string origQryId { set; get; }
        /// <summary>
        /// 退款原订单号，查询原商户订单号
        /// </summary>
        public string origOrderId { set; get; }
        /// <summary>
        /// 退款原支付交易时间
        /// </summary>
        public string origTxnTime { set; get; }
    }
}
