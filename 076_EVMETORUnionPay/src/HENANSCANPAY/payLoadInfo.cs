namespace EVMETOR.UnionPay.HENANSCANPAY {
    /// <summary>
    /// 交易返回状态信息
    /// </summary>
    public class payloadinfo {
        /// <summary>
        /// 银联交易流水号
        /// </summary>
        public string TransSeqNbr { get; set; }
        /// <summary>
        /// 交易状态
        /// 0:成功；1：交易处理中；2：异常交易；3：交易失败
        /// </summary>
        public string TransStatus { get; set; }
        /// <summary>
        /// 交易日期时间，YYYYMMDDhhmmss(银联订单时间)yyyy-mm-dd hh:mm:ss.xxx
        /// </summary>
        public string TransTime { get; set; }
        /// <summary>
        /// 交易类型
        /// 01-支付宝
        /// 04-微信
        /// 07-云闪付
        /// </summary>
        public string PayTypCd { get; set; }
    }
}
