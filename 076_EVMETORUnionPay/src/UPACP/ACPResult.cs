namespace EVMETOR.UnionPay.UPACP
{
    /// <summary>
    /// status uses the same codes as the first Callback argument in ACPRequest.
    /// </summary>
    public class ACPResult
    {
        /// <summary>
        /// 交易结果，1表示交易成功，0表示等待交易，2标示交易失败
        /// </summary>
        public int status { get; set; }
        public string message { get; set; }
        /// <summary>
        /// 商户订单号 
        /// </summary>
        public string orderId { get; set; }
        /// <summary>
        /// 交易流水号
        /// </summary>
        public string queryId { get; set; }
    }
}
