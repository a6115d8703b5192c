namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Push.ApiRequest.OrderClient
{
    /// <summary>
    /// kind and billkind share the same value list; both are sent, and which one is read is outside
    /// this class.
    /// </summary>
    public class GetBillNoRequest : BaseApiRequest
    {
        public GetBillNoRequest() { }
        /// <summary>
        /// 桌号
        /// </summary>
        public string tableno { get; set; }

        /// <summary>
        /// 账单类型
        /// 0 堂食
        /// 1 外卖
        /// 2 陪聊
        /// </summary>
        public string kind { get; set; }

        /// <summary>
        /// 账单类型
        /// 0 堂食
        /// 1 外卖
        /// 2 陪聊
        /// </summary>
        public string billkind { get; set; }
    }
}
