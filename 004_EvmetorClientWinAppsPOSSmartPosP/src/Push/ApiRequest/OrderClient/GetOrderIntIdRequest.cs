/*
 * Adds a table number and a bill number to the base fields; both are plain auto-properties that
 * stay null until set.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Push.ApiRequest.OrderClient
{
    public class GetOrderIntIdRequest: BaseApiRequest
    {
        public GetOrderIntIdRequest() { }

        /// <summary>
        /// 桌号
        /// </summary>
        public string tableno { set; get; }

        /// <summary>
        /// 账单号
        /// </summary>
        public string billno { set; get; }
    }
}
