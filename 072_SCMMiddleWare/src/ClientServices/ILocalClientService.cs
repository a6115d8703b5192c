using System.CodeDom;
using System.Collections.Generic;
using SCM.MiddleWare.Models;
using SCM.MiddleWare.Models.ClientModel;

namespace SCM.MiddleWare.ClientServices
{
    /// <summary>
    /// 客户端本地服务，用于与客户端交换数据
    /// </summary>
    public interface ILocalClientService
    {
        /// <summary>
        /// 新增店铺
        /// </summary>
        /// <param name="shop"></param>
        /// <returns>返回新增店铺的数据库连接字符串</returns>
        EvmeTorResponse Regist(ClientJsonShop shop, bool isAccountReg = true);
        /// <summary>
        /// 下载本地服务的数据，通过LocalClientId发送到本地WCF服务，本地WCF服务再返回本地店铺数据
        /// </summary>
        /// <param name="clientId">登录账号</param>
        /// <returns></returns>
        IList<ViewShopItem> DownShopsData(string clientId);
        /// <summary>
        /// 下载账号信息
        /// </summary>
        /// <param name="clientId"></param>
        /// <returns></returns>
        EvmeTorResponse DownAccountData(string clientId);
        /// <summary>
        /// 移除Client商户
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        EvmeTorResponse RemoveShop(string shopId);
        /// <summary>
        /// 获取二维码
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        string GetQrcImage(string shopId);
        /// <summary>
        /// 更新账户
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        EvmeTorResponse UpdateShop(ClientJsonShop shop);
        /// <summary>
        /// 双向刷新WCF，把指定的最新门店信息实时更新到本地服务数据库，而非更新挂载的客户端数据库
        /// </summary>
        /// <param name="wcfAddress"></param>
        /// <param name="shopVer"></param>
        /// <param name="shops"></param>
        /// <returns></returns>
        EvmeTorResponse RefreshWCF(string wcfAddress, string shopVer, List<string> shops=null);
        /// <summary>
        /// 获取微信用户
        /// </summary>
        /// <returns></returns>
        IList<WeChatShopUser> DownUsers();
        /// <summary>
        /// 解除绑定
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="shopId"></param>
        /// <returns></returns> 
        EvmeTorResponse UpdateUser(string userId, string shopId, bool isEnable);
        /// <summary>
        /// Returns the operators for the given shop.
        /// </summary>
        IList<ProductOperator> GetOperators(string shopId);
        /// <summary>
        /// Saves the changes made to a bound WeChat user.
        /// </summary>
        EvmeTorResponse UpdateWeChatUser(WeChatShopUser user);
        /// <summary>
        /// 删除绑定的微信用户
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        EvmeTorResponse RemoveWeChatUser(WeChatShopUser user);
        /// <summary>
        /// Reports whether the remote service can be reached.
        /// </summary>
        bool CheckRemotingState();
        /// <summary>
        /// 是否支持产品
        /// </summary>
        /// <param name="productCode"></param>
        /// <returns></returns>
        bool SupportProduct(string productCode);
        /// <summary>
        /// Logs out the client for the given account.
        /// </summary>
        bool LoginOutClient(string clientId);
        /// <summary>
        /// Updates the account details from accountData.
        /// </summary>
        EvmeTorResponse UpdateAccount(AccountModel accountData);
        /// <summary>
        /// 本地登录 服务Service是否支持此客户登录
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="pwd"></param>
        /// <returns></returns>
        EvmeTorResponse Login(string userId, string pwd, bool isPwd);
        /// <summary>
        /// 判断当前WCF服务是否处于此状态中
        /// </summary>
        /// <param name="remoteService">如果为空，则混杂模式，存在就返回，不存在则重新建立连接</param>
        /// <returns></returns>
        EvmeTorResponse CheckCurrentRemotingServieState(string remoteService = "");
    }
}
