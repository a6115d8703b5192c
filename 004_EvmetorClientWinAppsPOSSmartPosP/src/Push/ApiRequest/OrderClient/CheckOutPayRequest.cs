namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Push.ApiRequest.OrderClient
{
    /// <summary>
    /// 结算方式子表支付请求
    /// </summary>
    public class CheckOutPayRequest : BaseApiRequest
    {
        /// <summary>
        /// 账单号
        /// </summary>
        public string payno { get; set; }
        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal amt { get; set; }
        /// <summary>
        /// 会员JSON
        /// </summary>
        public string memberJson { get; set; }
        /// <summary>
        /// 机构编码
        /// </summary>
        public string branchno { get; set; }
    }
}
