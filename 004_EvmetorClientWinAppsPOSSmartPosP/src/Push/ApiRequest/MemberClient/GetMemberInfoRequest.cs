using System;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Push.ApiRequest.MemberClient
{
    /// <summary>
    /// A member can be looked up by openid, phone or member number, and any of them may be left
    /// null.
    /// </summary>
    public class GetMemberInfoRequest : BaseApiRequest
    {
        /// <summary>
        /// 会员卡专属二维码标识
        /// </summary>
        public String openid { get; set; }

        /// <summary>
        /// 会员卡号
        /// </summary>
        public String phone { get; set; }

        ///<summary>       
        ///会员编码
        ///</summary>        
        public String memberno { get; set; }

        /// <summary>
        /// 微信小程序相关参数:
        /// 优惠券推荐 对应优惠券设计编号
        /// </summary>        
        public String sxid { get; set; }

    }
}
