/*
 * Adds only a bill number to the inherited request fields.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push.ApiRequest.OrderClient
{
    public class GetOrderStateRequest : BaseApiRequest
    {
        public string billno { get; set; }

        public GetOrderStateRequest()
        { }
    }
}
