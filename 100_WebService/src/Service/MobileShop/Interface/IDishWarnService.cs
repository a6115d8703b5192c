using System.ServiceModel;
using WebService.Model.Message.MobileShop;
using WebService.Model.MobileShop.Request.DishWarn;

namespace WebService.Service.MobileShop.Interface
{
    /// <summary>
    /// Dish reminders from the mobile devices: add, cancel and query.
    /// </summary>
    [ServiceContract]
    public interface IDishWarnService : IBaseMobileShop
    {
        [OperationContract]
        APIResult Cancel(CancelRequest request);

        [OperationContract]
        APIResult Query(QueryRequest request);

        [OperationContract]
        APIResult AddWarn(AddWarnRequest request);
    }
}
