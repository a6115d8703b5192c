/*
 * Plain pair of an order number and an operator id, not marked Serializable.
 */
namespace EVMETOR.Mobile.Common.ServiceModel
{
    public class PayResultModel
    {
        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderId { get; set; }
        public string OperId { get; set; }
    }
}
