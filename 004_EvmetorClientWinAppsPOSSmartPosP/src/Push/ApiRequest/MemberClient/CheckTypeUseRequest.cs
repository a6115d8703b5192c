/*
 * Adds a member code and a branch code to the base request fields, with no defaults or checks.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Push.ApiRequest.MemberClient
{
    public class CheckTypeUseRequest : BaseApiRequest
    {
        public string memberno { get; set; }
        public string branchno { get; set; }
    }
}
