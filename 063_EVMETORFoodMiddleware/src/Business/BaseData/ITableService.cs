/*
 * Declares the table base-data service for a branch. Table areas, ways and table types each have a
 * list query that takes a branch number and a filter, plus add, modify and delete methods that
 * take one model. The table list query also takes type and area numbers, and tables can be deleted
 * in a batch. Writes return a WebResponseModel. The dish-card methods take WebRequestModel,
 * DataTable and plain string keys, and the tea-fee methods take an array of table numbers.
 */
using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;
using System.Collections.Generic;
using System.Data;

namespace EVMETOR.Food.Middleware.Business.BaseData
{
    public interface ITableService
    {
        // 区域
        IList<TableArea_BranchBackendModel> GetAllTableArea(string branchno, string filter);
        /// <summary>
        /// The add, modify and delete methods for areas, ways, types and tables carry
        /// [LogAttribute]. The list queries, SaveTableTypeDishRange, SaveMultAdd and the dish-card
        /// and tea-fee methods do not.
        /// </summary>
        [LogAttribute]
        WebResponseModel DeleteTableArea(TableArea_BranchBackendModel model);
        [LogAttribute]
        WebResponseModel AddTableArea(TableArea_BranchBackendModel model);
        [LogAttribute]
        WebResponseModel ModifyTableArea(TableArea_BranchBackendModel model);

        // 通道
        IList<TableWay_BranchBackendModel> GetAllTableWay(string branchno, string filter);
        [LogAttribute]
        WebResponseModel DeleteTableWay(TableWay_BranchBackendModel model);
        [LogAttribute]
        WebResponseModel AddTableWay(TableWay_BranchBackendModel model);
        [LogAttribute]
        WebResponseModel ModifyTableWay(TableWay_BranchBackendModel model);

        // 餐桌类型
        IList<TableType_BranchBackendModel> GetAllTableType(string branchno, string filter);
        [LogAttribute]
        WebResponseModel DeleteTableType(TableType_BranchBackendModel model);
        [LogAttribute]
        WebResponseModel AddTableType(TableType_BranchBackendModel model);
        [LogAttribute]
        WebResponseModel ModifyTableType(TableType_BranchBackendModel model);
        
        // 专柜的菜品设置关系表
        WebResponseModel SaveTableTypeDishRange(TableTypeDishRangeParamModel paramModel);

        // 餐台

        IList<TableInfo_BranchBackendModel> GetAllTableInfo(string branchno, string typeno, string areano, string filter);

        // 查询专柜已经绑定的菜品（客户端）
        IList<TableType_DishRangeModel> QueryTableTypeBindDishes(string branch_no, string table_typeno);

        [LogAttribute]
        WebResponseModel DeleteTableInfo(TableInfo_BranchBackendModel model);

        /// <summary>
        /// Takes a list of table models, so several tables are deleted in one call that returns one
        /// response.
        /// </summary>
        [LogAttribute]
        WebResponseModel BatchDelTableInfo(List<TableInfo_BranchBackendModel> list);

        [LogAttribute]
        WebResponseModel AddTableInfo(TableInfo_BranchBackendModel model);
        [LogAttribute]
        WebResponseModel ModifyTableInfo(TableInfo_BranchBackendModel model);

        /// <summary>
        /// The branch number comes as its own argument here, not inside the model.
        /// </summary>
        WebResponseModel SaveMultAdd(string branchno, TableMultAddModel model);

        #region 新版

        WebResponseModel GetDishCardsType(WebRequestModel parameter);        

        DataTable GetAllDishCardsType();

        /// <summary>
        /// The model type comes from EVMETOR.Middleware.Models.BaseData, a different namespace from
        /// the Food models used elsewhere in this interface.
        /// </summary>
        WebResponseModel SaveDishCardType(EVMETOR.Middleware.Models.BaseData.DishCardModel model);

        WebResponseModel DeleteDishCardType(string branchno, string cardno);

        WebResponseModel GetDishCards(WebRequestModel parameter);

        /// <summary>
        /// The dishes for a card arrive as a DataTable, together with the branch, card and operator
        /// ids.
        /// </summary>
        WebResponseModel SaveDishForCard(string branchno, string cardno, string operid, DataTable lst);
        /// <summary>
        /// A single dish on a card is identified by its branch, card, dish number and spec
        /// together.
        /// </summary>
        WebResponseModel DeleteDishForCard(string branchno, string cardno, string dishno, string spec);

        #endregion

        #region 茶位费

        List<TableAreaAndWay_BranchBackendModel> GetAllTableAreaAndWay(string branchno, string filter, string showType);
        IList<Models.SaoMa.ScanCodeParamModel> GetTeawatercharges(string branchno, string tableno);
        /// <summary>
        /// Takes two dish-and-spec strings along with the branch and the array of tables.
        /// </summary>
        WebResponseModel SaveOrUpdateTableTeaFee(string branchno, string[] tableArry, string dishNoAndSpec,string dishNoAndSpec2);
        WebResponseModel ClearTableTeaFee(string branchno, string[] tableArry);        

        #endregion
    }
}
