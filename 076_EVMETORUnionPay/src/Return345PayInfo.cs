/*
 * Flat result shape of four string fields, each null until assigned.
 */
namespace EVMETOR.UnionPay
{
    public class Return345PayInfo
    {
        public string code { get; set; }
        public string message { get; set; }
        public string merchant_id { get; set; }
        public string pay_order_id { get; set; }
    }
}
