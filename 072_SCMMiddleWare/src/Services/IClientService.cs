using System.Collections.Generic;
using SCM.MiddleWare.Models;
using SCM.MiddleWare.Models.ClientModel;

namespace SCM.MiddleWare.Services
{
    /// <summary>
    /// 自动订货客户端服务
    /// </summary>
    public interface IClientService
    {
        #region 本地门店相关

        /// <summary>
        /// 获取帐户及授权信息
        /// </summary>
        /// <param name="mobile">手机号</param>
        /// <param name="pwd">密码</param>
        /// <param name="ver">版本号</param>
        /// <param name="isDirect">是否仅拨号</param>
        /// <returns>响应报文</returns>
        EvmeTorResponse GetAccountOauthInfo(string mobile,string pwd,string ver,bool isDirect = false);

        /// <summary>
        /// 注册门店
        /// </summary>
        /// <param name="merchant">门店</param>
        /// <returns>响应报文</returns>
        EvmeTorResponse RegistShop(ClientJsonShop merchant);

        /// <summary>
        /// 一体机注册门店
        /// </summary>
        /// <param name="shopRegData">门店注册实体</param>
        /// <returns>响应报文</returns>
        EvmeTorResponse AllInOneRegistShop(ClientJsonShop shopRegData);

        /// <summary>
        /// 注册帐户
        /// </summary>
        /// <param name="accountData">帐户</param>
        /// <returns>响应报文</returns>
        EvmeTorResponse RegistAccount(AccountModel accountData);

        /// <summary>
        /// 更新门店配置信息
        /// </summary>
        /// <param name="ralvibexId">帐户ID</param>
        /// <param name="wcf">配置内容</param>
        /// <returns>响应报文</returns>
        EvmeTorResponse UpdateShopRemotingAddress(string ralvibexId, string wcf);

        /// <summary>
        /// 更新门店数据
        /// </summary>
        /// <param name="merchant">门店</param>
        /// <returns>响应报文</returns>
        EvmeTorResponse UpdateShop(ClientJsonShop merchant);

        /// <summary>
        /// 下载授权的门店
        /// </summary>
        /// <param name="clientId">客户端ID</param>
        /// <returns>响应报文</returns>
        EvmeTorResponse DownLoadShops(string clientId);

        /// <summary>
        /// 下载门店下的菜品
        /// </summary>
        /// <param name="shopIds">门店ID集合</param>
        /// <returns>响应报文</returns>
        EvmeTorResponse DownLoadShopItems(IList<string> shopIds);

        /// <summary>
        /// 下载门店下的业态服务，桌台服务，菜品类别服务数据
        /// </summary>
        /// <param name="shopId">门店ID</param>
        /// <returns>响应报文</returns>
        EvmeTorResponse DownLoadShopData(string shopId);

        /// <summary>
        /// 删除门店
        /// </summary>
        /// <param name="shopId">门店ID</param>
        /// <param name="ralvibexId">帐户ID</param>
        /// <returns>响应报文</returns>
        EvmeTorResponse RemoveShop(string shopId, string ralvibexId);

        /// <summary>
        /// 获取更新后的账户信息
        /// </summary>
        /// <param name="clientId">客户端Id</param>
        /// <param name="version">登陆的版本</param>
        /// <returns>响应报文</returns>
        EvmeTorResponse DownloadAccount(string clientId, string version);


        /// <summary>
        /// 下载微信相关账户
        /// </summary>
        /// <param name="clientId">客户端Id</param>
        /// <returns></returns>
        EvmeTorResponse DwonloadWeixin(string clientId);

        /// <summary>
        /// 获取微信账户信息
        /// </summary>
        /// <param name="shopIds">门店Id集合</param>
        /// <returns></returns>
        EvmeTorResponse DwonloadWeixin(IList<string> shopIds);

        /// <summary>
        /// 根据门店Id获取Qrc票据
        /// </summary>
        /// <param name="merchantId">门店Id</param>
        /// <returns></returns>
        EvmeTorResponse GetQrcToken(string merchantId);

        /// <summary>
        /// 刷新门店信息
        /// </summary>
        /// <param name="remotingData"></param>
        /// <returns></returns>
        EvmeTorResponse RefreshShops(RemotingAccountModel remotingData);

        /// <summary>
        /// 修改门店微信注册暗号
        /// </summary>
        /// <param name="user">微信用户</param>
        /// <returns>响应报文</returns>
        EvmeTorResponse UpdateWechatOperateCode(WeChatShopUser user);

        /// <summary>
        /// 更新微信用户状态
        /// </summary>
        /// <param name="userId">微信用户ID</param>
        /// <param name="shopId">门店ID</param>
        /// <param name="isEnable">状态</param>
        /// <returns>响应报文</returns>
        EvmeTorResponse UpdateWeiXinUser(string userId, string shopId, bool isEnable);

        /// <summary>
        /// 删除门店暗号对应微信用户ID
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        EvmeTorResponse RemoveWechatUserCode(WeChatShopUser user);

        /// <summary>
        /// 修改账户基础数据
        /// </summary>
        /// <param name="updateRalvibexData"></param>
        /// <returns></returns>
        EvmeTorResponse UpdateAccount(AccountModel updateRalvibexData);
        #endregion
    }
}
