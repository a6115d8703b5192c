/*
 * Adds a member code and a branch code to the inherited request fields, and both stay null until
 * set.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push.ApiRequest.MemberClient
{
    public class CheckTypeUseRequest : BaseApiRequest
    {
        /// <summary>
        /// 会员编码
        /// </summary>
        public string memberno { get; set; }

        public string branchno { get; set; }

        public CheckTypeUseRequest()
        { }
    }
}
