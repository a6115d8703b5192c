/*
 * Sends only the inherited base request fields, because it declares no members of its own.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push.ApiRequest.Shop
{
    public class ShopCheckRequest : BaseApiRequest
    {
        public ShopCheckRequest()
        {
            
        }
    }
}
