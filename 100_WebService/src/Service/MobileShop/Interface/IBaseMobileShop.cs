using System.ServiceModel;
using WebService.Model.Message.MobileShop.Request;

namespace WebService.Service.MobileShop.Interface
{
    /// <summary>
    /// The contract every mobile-shop service shares: the connection checks BaseMobileShop answers.
    /// </summary>
    [ServiceContract]
    public interface IBaseMobileShop
    {
        [OperationContract]
        string test();

        [OperationContract]
        string testpost(BaseMobileShopApiRequest request, BaseMobileShopApiRequest request1);

        [OperationContract]
        string testpost1(BaseMobileShopApiRequest request);

        [OperationContract]
        string testpost2(string uuid, BaseMobileShopApiRequest request);
    }
}
