using SCM.MiddleWare.Models;
using SCM.MiddleWare.Models.ClientModel;

namespace SCM.MiddleWare.Services
{
    /// <summary>
    /// 帐户服务
    /// </summary>
    public interface IAccountService
    {
        /// <summary>
        /// 发送验证码
        /// </summary>
        /// <param name="mobile">手机号</param>
        /// <param name="inviteCode">邀请码</param>
        /// <returns>短信服务状态</returns>
        EvmeTorResponse SendValidCode(string mobile, string inviteCode);

        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <param name="weiXinId">微信ID</param>
        /// <param name="isWeiXin">是否是微信</param>
        /// <returns>用户实体</returns>
        object GetUserData(string weiXinId, bool isWeiXin = true);

        /// <summary>
        /// 获取门店服务实体
        /// </summary>
        /// <param name="code">门店编码</param>
        /// <returns>门店实体</returns>
        Shop GetShopData(string code, bool isByInviteCode = false);

        /// <summary>
        /// 绑定微信用户
        /// </summary>
        /// <param name="bindUser">绑定微信用户名称</param>
        /// <returns>绑定通知</returns>
        EvmeTorResponse BindWeiXinUser(AnonymousWeiXinUser bindUser);


        /// <summary>
        /// Checks a client id; the response carries the result, not an exception.
        /// </summary>
        EvmeTorResponse ValidClientId(string id);
    }
}
