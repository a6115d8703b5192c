/*
 * Adds a payment method code, a decimal amount, member data and a branch code to the inherited
 * request fields.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push.ApiRequest.OrderClient
{
    public class CheckOutPayRequest : BaseApiRequest
    {
        /// <summary> 支付方式编码 </summary>
        public string payno { get; set; }
        /// <summary>支付金额</summary>
        public decimal amt { get; set; }

        /// <summary>
        /// Member data travels as an already-serialized JSON string, not as a nested object.
        /// </summary>
        public string memberJson { get; set; }

        public string branchno { set; get; }
        public CheckOutPayRequest()
        { }

    }
}
