namespace EVMETOR.UnionPay.HENANSCANPAY {
    /// <summary>
    /// 接口ACP返回结果类
    /// </summary>
    public class ACPResult {
        /// <summary>
        /// 状态【1成功，2失败,3处理中】
        /// </summary>
        public int status { set; get; }
        /// <summary>
        /// 信息
        /// </summary>
        public string message { set; get; }
        /// <summary>
        /// 平台交易编号
        /// </summary>
        public string orderId { set; get; }
        /// <summary>
        /// 返回的消费流水号
        /// </summary>
        public string queryId { set; get; }
    }
}
