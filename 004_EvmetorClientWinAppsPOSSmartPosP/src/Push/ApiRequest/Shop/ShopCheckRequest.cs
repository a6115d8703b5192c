/*
 * Has no fields of its own and carries only what the base request class holds.
 */
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Push.ApiRequest;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Push.ApiRequest.Shop
{
    public class ShopCheckRequest : BaseApiRequest
    {
        public ShopCheckRequest() { }
    }

}
