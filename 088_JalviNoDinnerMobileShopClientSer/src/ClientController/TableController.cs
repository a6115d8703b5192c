using System.Web.Http;

using EVMETOR.Mobile.Common;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.SocketInterface;
using JalviNo.SocketBase;

namespace JalviNo.Dinner.MobileShop.ClientService.ClientController
{
    /// <summary>
    /// 餐台：开台、换台、并台、催菜、叫起、称重等，交给餐台服务
    /// </summary>
    public class TableController : ApiController, ISocketTable, ISocketServiceBase
    {
        IDinnerTableService tableService = null;

        public TableController()
        {
            this.tableService = ServiceFactory.CreateService<IDinnerTableService>();
        }

        public APIResult GetClientData(string strParam)
        {
            return new APIResult { State = true, Data = "ServerDate:" + strParam + " and ClientDate:" + System.DateTime.Now.ToString() };
        }

        [HttpGet]
        public APIResult OpenTable(string uuid, string billno, string tableNo, int personNum, string remark, string operId, string original)
        {
            return this.tableService.OpenTable(uuid, billno, tableNo, personNum, remark, operId, false, original);
        }

        [HttpGet]
        public APIResult OpenShareTable(string uuid, string billno, string tableNo, string wayNo, int personNum, string remark, string operId, string original)
        {
            return this.tableService.OpenShareTable(uuid, billno, tableNo, wayNo, personNum, remark, operId, false, original);
        }

        [HttpGet]
        public APIResult ModifyTable(string uuid, string tableNo, int personNum, string remark, string operId)
        {
            return this.tableService.ModifyOpenedTable(uuid, tableNo, personNum, "", operId, "", "", remark);
        }

        [HttpGet]
        public APIResult ModifyShareTable(string uuid, string tableNo, string wayNo, string billNo, int personNum, string remark, string operId, string manualBillNo)
        {
            return this.tableService.ModifyShareOpenedTable(uuid, tableNo, wayNo, billNo, personNum, "", operId, "", "", remark, manualBillNo);
        }

        [HttpGet]
        public APIResult CancelTable(string uuid, string tableNo, string billno, string operId)
        {
            return this.tableService.CancelOpenedTable(uuid, tableNo, billno, operId);
        }

        [HttpGet]
        public APIResult CancelShareTable(string uuid, string tableNo, string wayNo, string billno, string operId)
        {
            return this.tableService.CancelOpenedShareTable(uuid, tableNo, wayNo, billno, operId);
        }

        [HttpGet]
        public APIResult ChangeTable(string uuid, string tableNo, string targetTableNo, string operId)
        {
            return this.tableService.ChangeTable(uuid, tableNo, targetTableNo, operId);
        }

        [HttpGet]
        public APIResult ChangeShareTable(string uuid, string tableNo, string wayNo, string billNo, string targetTableNo, string operId)
        {
            return this.tableService.ChangeShareTable(uuid, tableNo, wayNo, billNo, targetTableNo, operId);
        }

        [HttpGet]
        public APIResult MergeTable(string uuid, string mainTableNo, string subTableNo, string operId)
        {
            return this.tableService.MergeTable(uuid, mainTableNo, subTableNo, operId);
        }

        [HttpGet]
        public APIResult MergeShareTable(string uuid, string mainTableNo, string mainWayNo, string mainBillNo, string subTableNo, string subWayNo, string subBillNo, string operId)
        {
            return this.tableService.MergeShareTable(uuid, mainTableNo, mainWayNo, mainBillNo, subTableNo, subWayNo, subBillNo, operId);
        }

        [HttpGet]
        public APIResult UrgeOneDish(string uuid, string tableNo, string operId, string dishno, string dishIntId)
        {
            return this.tableService.UrgeOneDish(uuid, tableNo, operId, dishno, dishIntId);
        }

        [HttpGet]
        public APIResult ShareUrgeOneDish(string uuid, string tableNo, string wayNo, string billNo, string operId, string dishno, string dishIntId)
        {
            return this.tableService.ShareUrgeOneDish(uuid, tableNo, wayNo, billNo, operId, dishno, dishIntId);
        }

        [HttpGet]
        public APIResult UrgeDishes(string uuid, string tableNo, string operId)
        {
            return this.tableService.UrgeDishes(uuid, tableNo, operId);
        }

        [HttpGet]
        public APIResult ShareUrgeDishes(string uuid, string tableNo, string wayNo, string billNo, string operId)
        {
            return this.tableService.ShareUrgeDishes(uuid, tableNo, wayNo, billNo, operId);
        }

        [HttpGet]
        public APIResult CallAllDishes(string uuid, string tableNo, string operId)
        {
            return this.tableService.CallAllDishes(uuid, tableNo, operId);
        }

        [HttpGet]
        public APIResult ShareCallAllDishes(string uuid, string tableNo, string wayNo, string billNo, string operId)
        {
            return this.tableService.ShareCallAllDishes(uuid, tableNo, wayNo, billNo, operId);
        }

        [HttpGet]
        public APIResult CallDish(string uuid, string tableNo, string dishInitId, string dishNo, string operId)
        {
            return this.tableService.CallDish(uuid, tableNo, dishInitId, dishNo, operId);
        }

        [HttpGet]
        public APIResult ShareCallDish(string uuid, string tableNo, string wayNo, string billNo, string dishInitId, string dishNo, string operId)
        {
            return this.tableService.ShareCallDish(uuid, tableNo, wayNo, billNo, dishInitId, dishNo, operId);
        }

        [HttpGet]
        public APIResult CallDishesByTypes(string uuid, string operId, string tableNo, string types)
        {
            return this.tableService.CallDishesByTypes(uuid, operId, tableNo, types);
        }

        [HttpGet]
        public APIResult ShareCallDishesByTypes(string uuid, string operId, string tableNo, string wayNo, string billNo, string types)
        {
            return this.tableService.ShareCallDishesByTypes(uuid, operId, tableNo, wayNo, billNo, types);
        }

        [HttpGet]
        public APIResult ConfirmWeight(string uuid, string tableNo, string dishInitId, string dishNo, string operId, decimal weight)
        {
            return this.tableService.ConfirmWeight(uuid, tableNo, dishInitId, dishNo, operId, weight);
        }

        [HttpGet]
        public APIResult ShareConfirmWeight(string uuid, string tableNo, string wayNo, string billNo, string dishInitId, string dishNo, string operId, decimal weight)
        {
            return this.tableService.ShareConfirmWeight(uuid, tableNo, wayNo, billNo, dishInitId, dishNo, operId, weight);
        }

        [HttpGet]
        public APIResult ConfirmWeightAndPrice(string uuid, string tableNo, string wayNo, string billNo, string dishInitId, string dishNo, string operId, decimal weight, decimal price)
        {
            return this.tableService.ConfirmWeightAndPrice(uuid, tableNo, wayNo, billNo, dishInitId, dishNo, operId, weight, price);
        }

        [HttpGet]
        public APIResult GetTableDishs(string uuid, string tableNo, bool isAfter)
        {
            return this.tableService.GetTableDishs(uuid, tableNo, isAfter);
        }

        [HttpGet]
        public APIResult GetShareTableDishs(string uuid, string tableNo, string wayNo, string billNo, bool isAfter)
        {
            return this.tableService.GetShareTableDishs(uuid, tableNo, wayNo, billNo, isAfter);
        }

        [HttpGet]
        public APIResult GetTableReadyDishs(string uuid, string tableNo, bool isAfter)
        {
            return this.tableService.GetTableReadyDishs(uuid, tableNo, isAfter);
        }

        [HttpGet]
        public APIResult GetShareTableReadyDishs(string uuid, string tableNo, string wayNo, string billNo, bool isAfter)
        {
            return this.tableService.GetShareTableReadyDishs(uuid, tableNo, wayNo, billNo, isAfter);
        }

        [HttpGet]
        public APIResult GetTableDishTypes(string uuid, string tableNo, bool isAfter)
        {
            return this.tableService.GetTableDishTypes(uuid, tableNo, isAfter);
        }

        [HttpGet]
        public APIResult GetShareTableDishTypes(string uuid, string tableNo, string wayNo, string billNo, bool isAfter)
        {
            return this.tableService.GetShareTableDishTypes(uuid, tableNo, wayNo, billNo, isAfter);
        }

        [HttpGet]
        public APIResult GetTablesByCondition(string uuid, string tableType, string tableState, string filterValue, int pageIndex)
        {
            return this.tableService.GetTablesByCondition(uuid, tableType, tableState, filterValue, pageIndex);
        }

        [HttpGet]
        public APIResult GetTableInfoByNo(string uuid, string tableno)
        {
            return this.tableService.GetTableInfoByNo(uuid, tableno);
        }

        [HttpGet]
        public APIResult GetShareTableInfoByNo(string uuid, string tableno, string billNo, string wayNo)
        {
            return this.tableService.GetShareTableInfoByNo(uuid, tableno, billNo, wayNo);
        }

        [HttpGet]
        public APIResult GetTableStateByNo(string uuid, string tableNo, bool isAfter)
        {
            return this.tableService.GetTableStateByNo(uuid, tableNo, isAfter);
        }

        [HttpGet]
        public APIResult GetShareTableStateByNo(string uuid, string tableNo, string wayNo, string billNo, bool isAfter)
        {
            return this.tableService.GetShareTableStateByNo(uuid, tableNo, wayNo, billNo, isAfter);
        }

        [HttpGet]
        public APIResult ReleaseTableLock(string tableNo)
        {
            return this.tableService.ReleaseTableLock(tableNo);
        }

        [HttpGet]
        public APIResult QueryTableLockState(string operId, string tableNo)
        {
            return this.tableService.QueryTableLockState(operId, tableNo);
        }
    }
}
