using EVMETOR.Mobile.Common.ServiceModel;

namespace EVMETOR.Mobile.Common.Services
{
    /// <summary>
    /// 桌台接口
    /// </summary>
    public interface IDinnerTableService
    {
        /// <summary>
        /// 桌台开台
        /// </summary>
        /// <param name="table">桌台编号</param>
        /// <returns></returns>
        ReturnModel OpenTable(TableManageOpenTable table);

        ReturnModel BookOpenTable(TableManageOpenTable table);

        /// <summary>
        /// 桌台转台
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        ReturnModel ChangeTable(TableManageChangeTable table);

        /// <summary>
        /// 已开台修改
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        ReturnModel ModifyOpenedTable(TableManageModifyOpenedTable table);

        /// <summary>
        /// 桌台并台
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        ReturnModel MergeTable(TableManageMergeTable table);

        /// <summary>
        /// 取消开台
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        ReturnModel CancelOpenedTable(TableManageTable table);

        /// <summary>
        /// 查询桌台是否可用（通过桌台编号)
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        ReturnModel SearchFreeTableByTable(TableManageTable table);

        /// <summary>
        /// 查询桌台是否可用（通过包厢类型)
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        ReturnModel SearchFreeTablesByType(TableManageType type);

        /// <summary>
        /// 查询订房信息(通过桌台编号)
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        ReturnModel SearchBookingByTable(TableManageTable table);

        /// <summary>
        /// 查询订房信息
        /// </summary>
        /// <returns></returns>
        ReturnModel SearchBookingTables(string operId);

        /// <summary>
        /// 查询所有有效桌台
        /// </summary>
        /// <returns></returns>
        ReturnModel SearchFreeTables(string operId);

        /// <summary>
        /// 取得桌台信息
        /// </summary>
        /// <returns></returns>
        ReturnModel GetTableInfos();

        /// <summary>
        /// 台位结算
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        ReturnModel TableCheckOut(TableManageTable table);
    }
}
