/*
 * Adds a table number and two separate kind codes to the inherited request fields, and all three
 * stay null until set.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push.ApiRequest.OrderClient
{
    public class GetBillNoRequest : BaseApiRequest
    {
        public GetBillNoRequest() { }

        /// <summary>
        /// 台位
        /// </summary>
        public string tableno { get; set; }

        /// <summary>
        /// 加菜用的kind
        /// </summary>
        public string kind { get; set; }

        /// <summary>
        /// 普通订单的kind
        /// </summary>
        public string billkind { get; set; }
    }
}
