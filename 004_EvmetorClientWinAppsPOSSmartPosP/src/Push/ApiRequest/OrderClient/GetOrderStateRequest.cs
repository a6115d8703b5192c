namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Push.ApiRequest.OrderClient
{
    /// <summary>
    /// 获取单据信息
    /// </summary>
    public class GetOrderStateRequest : BaseApiRequest
    {
        /// <summary>
        /// 账单号
        /// </summary>
        public string billno { set; get; }
        /// <summary>
        /// 构造函数
        /// </summary>
        public GetOrderStateRequest() { }
    }
}
