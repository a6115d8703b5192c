using System.ServiceModel;
using WebService.Model.Message.MobileShop;
using WebService.Model.MobileShop.Request.DinnerTable;

namespace WebService.Service.MobileShop.Interface
{
    /// <summary>
    /// Table calls of the mobile devices: open, check, lock, merge, change, modify and cancel a
    /// table, read its dishes, urge and call up dishes.
    /// </summary>
    [ServiceContract]
    public interface IDinnerTableService : IBaseMobileShop
    {
        [OperationContract]
        APIResult OpenTable(OpenTableRequest request);

        [OperationContract]
        APIResult OpenTableCheck(OpenTableCheckRequest request);

        [OperationContract]
        APIResult TableLock(TableLockRequest request);

        [OperationContract]
        APIResult MergeTable(MergeTableRequest request);

        [OperationContract]
        APIResult ChangeTable(ChangeTableRequest request);

        [OperationContract]
        APIResult ModifyOpenedTable(ModifyOpenedTableRequest request);

        [OperationContract]
        APIResult CancelOpenedTable(CancelOpenedTableRequest request);

        [OperationContract]
        APIResult GetTableDishs(GetTableDishsRequest request);

        [OperationContract]
        APIResult UrgeDishes(UrgeDishesRequest request);

        [OperationContract]
        APIResult CallDish(CallDishRequest request);

        [OperationContract]
        APIResult CallAllDishes(CallAllDishesRequest request);
    }
}
