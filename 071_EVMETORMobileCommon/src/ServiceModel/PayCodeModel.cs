namespace EVMETOR.Mobile.Common.ServiceModel
{
    /// <summary>
    /// Ties a payment code to an order and an operator.
    /// </summary>
    public class PayCodeModel
    {
        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderId { get; set; }
        /// <summary>
        /// 支付方式编号
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 操作员编号
        /// </summary>
        public string OperId { get; set; }
    }
}
