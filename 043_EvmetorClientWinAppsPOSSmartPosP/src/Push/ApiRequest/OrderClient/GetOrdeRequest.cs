/*
 * Adds a table, a kind, member data as a JSON string and a discount flag to the inherited request
 * fields. The flag is false unless set.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push.ApiRequest.OrderClient
{
    public class GetOrdeRequest: BaseApiRequest
    {
        public string tableno { get; set; }
        public string kind { get; set; }

        public string memberJson { get; set; }
        public bool isDiscount { get; set; }

        public GetOrdeRequest()
        { }
        
    }
}
