namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Push.ApiRequest.OrderClient
{
    /// <summary>
    /// 账单卷支付请求
    /// </summary>
    public class CheckOutTicketRequest : BaseApiRequest
    {
        /// <summary>
        /// 账单号
        /// </summary>
        public string payno { get; set; }
        /// <summary>
        /// 会员编码
        /// </summary>
        public string memberno { get; set; }
        /// <summary>
        /// 账单卷编码
        /// </summary>
        public string ticketno { get; set; }
        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal amt { get; set; }
        /// <summary>
        /// 机构编码
        /// </summary>
        public string ch_branchno { get; set; }

        /// <summary>
        /// 会员优惠券ID获取会员活动的金额到离线平台参与会员活动优惠
        /// </summary>
        public string membercouponId { get; set; }

        /// <summary>
        /// 优惠券的金额
        /// </summary>
        public decimal couponamt { get; set; }
    }
}
