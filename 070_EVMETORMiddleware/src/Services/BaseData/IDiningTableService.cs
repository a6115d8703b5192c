/*
 * Declares the contract for dining tables and the data around them: tables, areas, types and ways,
 * reservations and their log, waiters, fixed ordering devices, banquet types and coupon use per
 * table. Most write methods return bool and pass a message back through a ref string strError.
 * Callers must therefore hand in an assignable string and read it when the result is false. The
 * save methods for tables, types, areas and ways take an isNew flag alongside the model.
 */
using System.Collections.Generic;
using System.Data;
using EVMETOR.Middleware.Entities.BaseData;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;

namespace EVMETOR.Middleware.Services.BaseData
{
    /// <summary>
    /// 桌位餐台相关
    /// </summary>
    public interface IDiningTableService
    {
        List<DiningTableModel> GetTableByBillno(string billno);
        List<DiningTableModel> GetTables();
        List<DiningTableModel> GetAllTables();
        /// <summary>
        /// 查询当前预约餐台信息
        /// </summary>
        List<ReservationModel> GetNeedSendRR(int RRTime);
        /// <summary>
        /// 写入预订相关日志
        /// </summary>
        /// <param name="rm">预订餐台信息</param>
        void WriteRRLog(ReservationModel rm);
        /// <summary>
        /// wayno defaults to an empty string, so callers can look up by table number alone;
        /// GetOpenTableByNo uses the same default.
        /// </summary>
        DiningTableModel GetTableByNo(string tableNo, string wayno = "");
        bool SaveTableInfo(DiningTableModel model, bool isNew, ref string strError);
        bool DeleteTableInfo(DiningTableModel model, ref string strError);
        /// <summary>
        /// Adds in bulk from one TableMultAddModel and reports failure through the same ref
        /// strError pattern.
        /// </summary>
        bool SaveMultAdd(TableMultAddModel model, ref string strError);
        IList<TableAreaModel> GetAllTableArea();
        IList<TableTypeModel> GetAllTableType();
        bool SaveTableType(TableTypeModel model, bool isNew, ref string strError);
        bool DeleteTableType(TableTypeModel model, ref string strError);

        bool SaveTableArea(TableAreaModel model, bool isNew, ref string strError);
        /// <summary>
        /// DeleteTableArea and DeleteTableWay take a string key named tableNo, while
        /// DeleteTableType and DeleteTableInfo take a whole model.
        /// </summary>
        bool DeleteTableArea(string tableNo, ref string strError);

        IList<TableWayModel> GetAllTableWay();
        /// <summary>
        /// 获得订台服务员userlist
        /// </summary>
        /// <returns></returns>
        IList<OperatorModel> GetMarks();
        /// <summary>
        /// 获得订台服务员userlist
        /// </summary>
        /// <returns></returns>
        IList<OperatorModel> GetWaiters();
        /// <summary>
        /// 获得订台服务员名称
        /// </summary>
        /// <param name="id">编号</param>
        /// <returns></returns>
        OperatorModel GetName(string id);
        bool SaveTableWay(TableWayModel model, bool isNew, ref string strError);
        bool DeleteTableWay(string tableNo, ref string strError);

        /// <summary>
        /// Accepts one string per entry, so any table and way pair travels inside a single string.
        /// </summary>
        List<DiningTableModel> GetTableList(List<string> tableNoAndWayNoList);
        DiningTableModel GetOpenTableByNo(string tableNo, string wayno= "");
        bool SaveMultTableCardID(List<DiningTableModel> ListSource, ref string strError);
        /// <summary>
        /// Unlike the other save methods here, it has no ref error message, so only the bool result
        /// reports failure.
        /// </summary>
        bool SaveTablePrintProject(List<DiningTableModel> tableList);

        /// <summary>
        /// 根据宴会类型获取名称
        /// </summary>
        /// <returns></returns>
        IList<BanquetTypeModel> GetBanquetTypeList();
        /// <summary>
        /// 养生馆功能
        /// </summary>
        /// <param name="tableList">餐台编号</param>
        /// <param name="operid">操作员</param>
        /// <returns></returns>
        DataTable GetWaterConfirmOrderData(string tableList, string operid);
        /// <summary>
        /// 获取所有固定点菜器设备Id
        /// </summary>
        /// <returns></returns>
        IList<TableFixedPositionModel> GetAllFixedPositionInfo();
        /// <summary>
        /// 根据键获取固定点菜器设备Id
        /// </summary>
        /// <param name="deviceId">键</param>
        /// <returns></returns>
        TableFixedPositionModel GetFixedPositionInfoByKey(string deviceId);
        /// <summary>
        /// 保存固定点菜器设备Id
        /// </summary>
        /// <param name="model">model</param>
        /// <returns></returns>
        bool SaveFixedPositionInfo(TableFixedPositionModel model);

        /// <summary>
        /// Looks up the table type through a table number rather than through a type key.
        /// </summary>
        TableTypeModel GetTableTypeByTableno(string tableno);

        #region 电子水牌展示用

        /// <summary>
        /// 获取所有餐台已点效果券的消费情况
        /// </summary>
        /// <returns></returns>
        IList<OrderDishModel> GetUsedCouponsDishInfoForAllTables();

        #endregion
    }
}
