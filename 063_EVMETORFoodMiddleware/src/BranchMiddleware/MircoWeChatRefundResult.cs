namespace EVMETOR.Food.Middleware.BranchMiddleware
{
    /// <summary>
    /// 微信退款数据
    /// </summary>
    public class MircoWeChatRefundResult<T>
        where T :class
    {
        /// <summary>
        /// Envelope for a refund call: isok is the outcome, data the payload, message the text
        /// returned with it.
        /// </summary>
        public bool isok { get; set; }


        public T data { get; set; }


        /// <summary>
        /// 消息
        /// </summary>
        public string message { get; set; }

    }
    /// <summary>
    /// 微信退款数据
    /// </summary>
    public class MircoWeChatRefundInfo
    {
        /// <summary>
        /// 编号
        /// </summary>
        public string No { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public int Fee { get; set; }

        /// <summary>
        /// Kept alongside the integer Fee and the string TotalFee; nothing here converts between
        /// them.
        /// </summary>
        public decimal Amount { get; set; }


        public string AppId { get; set; }

        /// <summary>
        /// 查询状态
        /// </summary>
        public bool QueryState { get; set; }

        /// <summary>
        /// 查询消息
        /// </summary>
        public string QueryMessage { get; set; }

        /// <summary>
        /// 退款状态
        /// </summary>
        public bool RefundState { get; set; }

        /// <summary>
        /// 退款消息
        /// </summary>
        public string RefundMessage { get; set; }

        /// <summary>
        /// Lower-case name, unlike its siblings; a serializer matching names exactly depends on
        /// this spelling.
        /// </summary>
        public string transactionId { get; set; }

        /// <summary>
        /// 退款id
        /// </summary>
        public string RefundId { get; set; }

        /// <summary>
        /// 总金额
        /// </summary>
        public string TotalFee { get; set; }

    }
}
