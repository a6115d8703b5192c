namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Push.ApiRequest.OrderClient
{
    /// <summary>
    /// memberJson is a serialized string; isDiscount defaults to false when unset.
    /// </summary>
    public class GetOrdeRequest : BaseApiRequest
    {
        /// <summary>
        /// 桌台
        /// </summary>
        public string tableno { get; set; }
        /// <summary>
        /// 账单类型(DIC_BIG17)
        /// </summary>
        public string kind { get; set; }
        /// <summary>
        /// 会员信息
        /// </summary>
        public string memberJson { get; set; }
        /// <summary>
        /// 是否优惠
        /// </summary>
        public bool isDiscount { get; set; }
        public GetOrdeRequest() { }
    }
}
