/*
 * Carries the result of a payment application: success flag, message, data strings, verification,
 * out-merchant id and serial number.
 */
namespace EVMETOR.Food.Middleware.Models
{
    /// <summary>
    /// 支付申请回传结果
    /// </summary>
    public class PayApplyResultModel
    {
        public bool success { get; set; }
        public string message { get; set; }
        public string data { get; set; }
        public string DataVerification { get; set; }
        public string OutMerchantId { get; set; }
        public string data2 { get; set; }
        public string serialno { get; set; }
    }
}
