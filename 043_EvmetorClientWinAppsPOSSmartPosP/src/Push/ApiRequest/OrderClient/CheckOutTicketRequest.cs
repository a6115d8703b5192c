/*
 * Adds a payment code, a member code, a ticket number, an amount, a branch code and a member
 * coupon id to the inherited request fields, plus a separate coupon amount.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push.ApiRequest.OrderClient
{
    public class CheckOutTicketRequest: BaseApiRequest
    {
        public string payno { get; set; }
        public string memberno { get; set; }
        public string ticketno { get; set; }
        public decimal amt { get; set; }
        public string ch_branchno { get; set; }
        public string membercouponId { get; set; }

        /// <summary>
        /// 礼品券核销金额
        /// </summary>
        public decimal couponamt { get; set; }

        public CheckOutTicketRequest()
        { }
    }
}
