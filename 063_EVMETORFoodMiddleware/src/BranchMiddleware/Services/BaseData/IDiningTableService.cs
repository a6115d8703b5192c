using EVMETOR.Food.Middleware.BranchMiddleware.Models;
using System.Collections.Generic;
using System.Data;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.BaseData
{
    /// <summary>
    /// Dining table, area, seating type and dining way administration.
    /// </summary>
    public interface IDiningTableService
    {
        /// <summary>
        /// A bill can span several tables, so a list is returned.
        /// </summary>
        List<Models.BaseData.DiningTableModel> GetTableByBillno(string billno);

        /// <summary>
        ///获取台位资料
        /// </summary>  
        /// <returns></returns>
        List<Models.BaseData.DiningTableModel> GetTables();
        /// <summary>
        /// Separate from GetTables, which returns the tables' basic data.
        /// </summary>
        List<Models.BaseData.DiningTableModel> GetAllTables();

        /// <summary>
        /// 根据台号获取台位资料
        /// </summary>
        /// <returns></returns>
        Models.BaseData.DiningTableModel GetTableByNo(string tableNo, string wayno = "");

        /// <summary>
        /// 保存台位资料
        /// </summary>
        bool SaveTableInfo(Models.BaseData.DiningTableModel model, bool isNew, ref string strError);

        /// <summary>
        /// 删除台位
        /// </summary>
        bool DeleteTableInfo(Models.BaseData.DiningTableModel model, ref string strError);

        /// <summary>
        /// 批量新增
        /// </summary>
        bool SaveMultAdd(Models.BaseData.TableMultAddModel model, ref string strError);



        /// <summary>
        /// 获取所有台位区域
        /// </summary>
        /// <returns></returns>
        IList<Models.BaseData.TableAreaModel> GetAllTableArea();

        /// <summary>
        /// 获取所有餐位
        /// </summary>
        /// <returns></returns>
        IList<Models.BaseData.TableTypeModel> GetAllTableType();

        /// <summary>
        /// 保存餐位
        /// </summary>
        /// <returns></returns>
        bool SaveTableType(Models.BaseData.TableTypeModel model, bool isNew, ref string strError);

        /// <summary>
        /// 删除餐位
        /// </summary>
        /// <returns></returns>
        bool DeleteTableType(Models.BaseData.TableTypeModel model, ref string strError);

        /// <summary>
        /// 保存台位区域
        /// </summary>
        /// <returns></returns>
        bool SaveTableArea(Models.BaseData.TableAreaModel model, bool isNew, ref string strError);



        /// <summary>
        /// 删除台位区域
        /// </summary>
        /// <returns></returns>
        bool DeleteTableArea(string tableNo, ref string strError);



        /// <summary>
        /// 获取所有就餐方式信息
        /// </summary>
        /// <returns></returns>
        IList<Models.BaseData.TableWayModel> GetAllTableWay();
        /// <summary>
        /// 点菜员对象列表
        /// </summary>
        /// <returns></returns>
        IList<Models.Sys.OperatorModel> GetMarks();
        /// <summary>
        /// 服务员对象列表
        /// </summary>
        /// <returns></returns>
        IList<Models.Sys.OperatorModel> GetWaiters();

        /// <summary>
        /// Operator lookup by id.
        /// </summary>
        Models.Sys.OperatorModel GetName(string id);


        /// <summary>
        /// 保存就餐方式
        /// </summary> 
        bool SaveTableWay(Models.BaseData.TableWayModel model, bool isNew, ref string strError);

        /// <summary>
        /// 删除就餐方式
        /// </summary>
        /// <returns></returns>
        bool DeleteTableWay(string tableNo, ref string strError);

        /// <summary>
        /// 根据台位号获取台位信息
        /// </summary>
        /// <returns></returns>
        List<Models.BaseData.DiningTableModel> GetTableList(List<string> tableNoAndWayNoList);

        /// <summary>
        /// 获取已开台的台位信息
        /// </summary>
        /// <returns></returns>
        Models.BaseData.DiningTableModel GetOpenTableByNo(string tableNo, string wayno = "");

        /// <summary>
        /// 批量修改台位
        /// </summary>
        /// <param name="ListSource"></param>
        /// <param name="strError"></param>
        bool SaveMultTableCardID(List<Models.BaseData.DiningTableModel> ListSource, ref string strError);
        /// <summary>
        /// 批量修改打印套菜
        /// </summary>
        /// <param name="tableList"></param>
        /// <returns></returns>
        bool SaveTablePrintProject(List<Models.BaseData.DiningTableModel> tableList);
        
        /// <summary>
        /// Banquet type lookup.
        /// </summary>
        IList<Models.BaseData.BanquetTypeModel> GetBanquetTypeList();

        /// <summary>
        /// tableList is one string holding several table numbers, not a collection.
        /// </summary>
        DataTable GetWaterConfirmOrderData(string tableList, string operid);

        /// <summary>
        /// 获取餐台出品固定位置信息
        /// </summary>
        /// <returns></returns>
        IList<Models.BaseData.TableFixedPositionModel> GetAllFixedPositionInfo();

        /// <summary>
        /// 根据设备获取餐台出品固定位置信息
        /// </summary>
        /// <returns></returns>
        Models.BaseData.TableFixedPositionModel GetFixedPositionInfoByKey(string deviceId);

        /// <summary>
        /// 保存餐台位置信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool SaveFixedPositionInfo(Models.BaseData.TableFixedPositionModel model);
    }
}
