/*
 * Adds a table number and a bill number to the inherited request fields.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push.ApiRequest.OrderClient
{
    public class GetOrderIntIdRequest:BaseApiRequest
    {
        public GetOrderIntIdRequest()
        { }

        public string tableno { get; set; }
        public string billno { get; set; }
    }
}
