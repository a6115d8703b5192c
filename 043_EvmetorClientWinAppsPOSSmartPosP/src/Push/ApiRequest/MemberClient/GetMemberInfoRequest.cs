/*
 * Adds four ways of naming a member to the inherited request fields: openid, phone, member code
 * and sxid. Any that are left unset stay null.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push.ApiRequest.MemberClient
{
    public class GetMemberInfoRequest: BaseApiRequest
    { 
        public string openid { get; set; }
        public string phone { get; set; }
        /// <summary>
        /// 会员编码
        /// </summary>
        public string memberno { get; set; }
        public string sxid { get; set; }
            
        public GetMemberInfoRequest()
        { }
    }
}
