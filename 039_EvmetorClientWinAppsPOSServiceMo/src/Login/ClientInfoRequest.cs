/*
 * Client-info request: the shared ApiRequest fields plus a client GUID.
 */
namespace Evmetor.Client.WinApps.POS.ServiceMode.Login
{
    public class ClientInfoRequest : Evmetor.Client.WinApps.POS.ServiceMode.Common.ApiRequest
    {
        public string GUID { get; set; }
    }
}
