using System.ServiceModel;
using JalviNo.Dinner.KZSocketMiddleware.Model;
using JALVINO.BCP;

namespace JalviNo.Dinner.KZSocketMiddleware.Interface
{
    /// <summary>
    /// 提供生鲜和客制化间接口
    /// </summary>
    [ServiceContract(Name = "ShopConfigService", Namespace = "http://www.posvendor.example/")]
    [ServiceCategory("ShopConfigService", Description = "客户端订单服务", Alias = "ShopConfigService")]
    public interface IShopConfigService : ISocketServiceBase
    {
        /// <summary>
        /// 重新从POS读取账套
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("shopCheck", Description = "重新从POS读取账套")]
        APIResult ShopCheck();
    }
}
