/*
 * Declares mobile goods operations: employee login lookup, branch lists, paged material and stock
 * reads, and order creation and goods applications. It also covers three variants of order lists
 * with counts, order details, order checking and processing, and material series and type lookups.
 * Department lists and inventory sheets, which are saved, audited and queried by date range,
 * complete the set.
 */
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;
using EVMETOR.Food.Middleware.Models.Mobile;
using EVMETOR.Food.Middleware.Models.Stock;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business
{
    public interface IMobileToGoodsManagerService
    {
        EmpInfo GetEmpInfos(string empNo, string pwd);

        IList<BranchInfo> GetBranchInfos(string empNo);

        /// <summary>
        /// Paging uses a startIndex and endIndex int pair, which the order lists and the stock read
        /// also take.
        /// </summary>
        MaterialInfoDto GetMaterialInfo(string branchNo, int startIndex, int endIndex);

        bool AddOrder(OrderInfo a);

        bool ApplyGoods(OrderInfo applyGoods);

        IList<Orders> GetAllOrders(string branchNo, int startIndex, int endIndex);

        /// <summary>
        /// Each paged order list has a count method, and it returns the record count as a string
        /// rather than an int, so callers must parse it.
        /// </summary>
        string GetAllOrdersRecordCount(string branchNo);

        IList<Orders> GetOrders2(string branchNo, int startIndex, int endIndex);

        string GetOrdersRecordCount2(string branchNo);

        IList<Orders> GetOrders3(string branchNo, int startIndex, int endIndex);

        string GetOrdersRecordCount3(string branchNo);

        IList<OrderDetails> GetOrderDetail(string OrderNo);

        OrderDetails2 GetOrderDetail2(string OrderNo);

        bool CkeckOrder(string OrderNo);

        bool ProcessOrder(ReceivingGoods a);

        /// <summary>
        /// Takes the same ReceivingGoods model as ProcessOrder and also reports only a bool.
        /// </summary>
        bool ProcessOrder_S(ReceivingGoods a);

        MaterialsStockDto GetMaterialsStock(string branchNo, string MaterialNo, int startIndex, int endIndex, string materialTypeNo);

        IList<MaterialSeries> GetMaterialSeries();

        IList<MaterialType> GetMaterialTypes(string seriesNo);

        /// <summary>
        /// Returns void, so callers get no result or error back from this contract.
        /// </summary>
        void PaymentCard(string memberNo);

        /// <summary>
        /// 获取部门列表
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        IList<SysDeptModel> GetDeptListByDcNo(string branchNo);

        IList<MaterialModel> GetBranchRawMaterial(string branchNo);
        bool SaveInventorySheet(BranchPdMasterModel model);
        /// <summary>
        /// isConfirm is passed as a string flag, and the result is a string rather than a bool.
        /// </summary>
        string AduitInvertorySheet(string branchNo, string operId, string sheetNo, string isConfirm);
        /// <summary>
        /// The date range is given as begin and end strings, so parsing is left to the
        /// implementation.
        /// </summary>
        List<BranchPdMasterModel> GetInventorySheet(string begin, string end, string branchNo);
        IList<BranchMaterialSeriesModel> GetInventoryMaterialSeries();
    }

}
