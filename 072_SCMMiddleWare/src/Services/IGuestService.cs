namespace SCM.MiddleWare.Services
{
    /// <summary>
    /// 游客服务
    /// </summary>
    public interface IGuestService
    {
        /// <summary>
        /// 关注微信公众号
        /// </summary>
        /// <param name="wxId">微信ID</param>
        /// <param name="inviteCode">邀请码</param>
        void WeiXinSubscribe(string wxId, string inviteCode);

        /// <summary>
        /// 根据 OpenID 获取邀请码
        /// </summary>
        /// <param name="openId">OpenId</param>
        /// <returns>邀请码</returns>
        string GetInviteCodeByOpenId(string openId);
    }
}
