/*
 * Declares the contract for orders held against an open table before checkout: opening and closing
 * tables, moving, merging and splitting them, saving dishes, and collecting sheets waiting for
 * kitchen, delivery or label printing. Most calls that change state return a bool and hand an
 * error text back through a ref string. Parameters passed by ref, such as the table model in
 * OpenTable or the master model in SaveTempOrder, let an implementation give updated objects back
 * to the caller. The sheet queries come as a combined call, a header query by minutes, and a
 * detail step that fills a list passed by ref.
 */
using EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using EVMETOR.Core;


namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Pos
{
    public interface IOrderTempService
    {
        //开台
        bool OpenBanquetTables(List<OrderTempTableModel> tmpTableList, ref List<DiningTableModel> diningTableList, ref string strError);
        /// <summary>
        /// tableModel is passed by ref, so an implementation may replace the whole object and not
        /// just change its fields. Code that still holds the old reference elsewhere would then not
        /// see the new table.
        /// </summary>
        bool OpenTable(OrderTempTableModel orderTableModel, bool isSpilt, ref DiningTableModel tableModel, ref string strError);

        /// <summary>
        /// 手机POS开台
        /// </summary>
        /// <param name="orderTableModel"></param>
        /// <param name="isSpilt"></param>
        /// <param name="tableModel"></param>
        /// <param name="strError"></param>
        /// <returns></returns>
        bool OpenTableMoblileShop(OrderTempTableModel orderTableModel, bool isSpilt, ref DiningTableModel tableModel, ref string strError);

        //关台
        bool CloseTable(ref DiningTableModel tableModel, ref string strError);

        //加载暂存主单信息
        OrderTempMasterModel GetOrderTempMasterByBillNo(DiningTableModel table);

        //菜品下单检查
        bool CheckBeforeSaveTempOrder(DiningTableModel tableModel, ref string msg);

        // 判断没保存之前要不要提示开赠送茶位水菜
        bool CheckBeforeSave(string wayNo,string tableNo,string billno,List<OrderDishModel> listOldDish, ref string msg);

        //保存暂存菜品信息
        List<OrderDishModel> GetTeaWaterChargeDishes(OrderTempTableModel orderTableModel);
        /// <summary>
        /// masterModel is passed by ref, so the caller should read the variable after the call
        /// rather than any copy of the reference taken before it. Any message comes back through
        /// the ref msg.
        /// </summary>
        bool SaveTempOrder(ref OrderTempMasterModel masterModel, DiningTableModel tableModel, bool IsMultAdd, ref string msg);

        //转台
        bool ChangeTable(DiningTableModel formTableModel, DiningTableModel toTableModel, string powerId, ref string strError);

        //厅台锁定
        bool ChangeLockTable(DiningTableModel TableModel, string strType, ref string strError);
        //预结单打印
        bool PreTablePrint(OrderTempMasterModel masterModel);
        //添加位数
        bool AddTable(OrderTempTableModel orderTableModel, DiningTableModel fromTableModel, DiningTableModel toTableModel, ref string strError);
        //修改人数
        bool UpdateOpenTable(OrderTempTableModel orderTableModel, DiningTableModel fromTableModel, DiningTableModel toTableModel, ref IList<OrderDishModel> OrderDishes, ref string strError);
        //账单级别的赠送茶位水菜时，判断是否存在不存在时，固定为赠送的菜进行赠送
        bool GetTeaWaterChargeSet();
        //并台
        bool MergeTable(List<DiningTableModel> ListTable, ref string strError);
        //重算台位的餐台费
        void ReCalcTableCost(string billNo);
        /// <summary>
        /// 更新订单菜品信息
        /// </summary>
        /// <param name="orderDish"></param>
        /// <returns></returns>
        bool SaveOrderDish(List<OrderDishModel> orderDish);
        /// <summary>
        /// 修改已点菜品
        /// </summary>
        /// <param name="oldDish"></param>
        /// <param name="newDish"></param>
        /// <returns></returns>
        bool SaveChangeDish(OrderDishModel oldDish, OrderDishModel newDish);
        /// <summary>
        /// 分单
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        bool SplitBillTable(DiningTableModel table, ref string strError);
        /// <summary>
        /// 获取待打印或传送的单据
        /// </summary>
        /// <param name="minutes"></param>
        /// <param name="queryType">1：厨打 2：外送 3：标签打印</param>
        /// <param name="listAllProject"></param>
        /// <returns></returns>
        IList<TmpBusinessSheetModel> GetTmpBusinessSheets(int minutes, string queryType, List<CpProjectModel> listAllProject);
        /// <summary>
        /// Unlike GetTmpBusinessSheets, it receives no queryType or project list, so it cannot
        /// filter by them. Its result type matches the list that GetTmpBusinessSheetDetails takes
        /// by ref.
        /// </summary>
        IList<TmpBusinessSheetModel> GetTmpBusinessSheetModels(int minutes);
        /// <summary>
        /// listSheet is a ref IList, so an implementation may both fill in the sheets and swap in a
        /// new list. queryType uses the codes documented on GetTmpBusinessSheets: 1 kitchen, 2
        /// delivery, 3 label.
        /// </summary>
        void GetTmpBusinessSheetDetails(string queryType, List<CpProjectModel> listAllProject, ref IList<TmpBusinessSheetModel> listSheet);

        /// <summary>
        /// Label-print counterpart of GetTmpBusinessSheets. It takes only the minutes window, with
        /// no queryType or project list.
        /// </summary>
        IList<TmpBusinessSheetModel> GetTmpBusinessSheetsForLabel(int minutes);
        /// <summary>
        /// Header query for the label path, with the same parameter list as
        /// GetTmpBusinessSheetModels.
        /// </summary>
        IList<TmpBusinessSheetModel> GetTmpBusinessSheetModelsForLabel(int minutes);
        /// <summary>
        /// Takes only the ref list, with no type code or project list, unlike
        /// GetTmpBusinessSheetDetails.
        /// </summary>
        void GetTmpBusinessSheetDetailsForLabel(ref IList<TmpBusinessSheetModel> listSheet);
        //获取做废的厨打或外送
        IList<TmpBusinessSheetModel> GetTmpBusinessSheetsForMakeOut(int minutes, List<CpProjectModel> listAllProject);
        /// <summary>
        /// 返回该单是否为退单
        /// </summary>
        /// <param name="billno"></param>
        /// <returns></returns>
        bool IsCancelTakeaway(string billno);
        /// <summary>
        ///  是否存在需要做菜品做菜的
        /// </summary>
        /// <param name="minutes">进队时间</param>
        /// <param name="listAllProject">厨打外送单方案明细</param>
        /// <param name="requireKitchenPrintCnt">厨打单数</param>
        /// <returns></returns>
        bool CheckExistsRequireKitchenPrint(int minutes, List<CpProjectModel> listAllProject, out int requireKitchenPrintCnt);
        /// <summary>
        /// 判断账单是否为微信点餐
        /// </summary>
        /// <param name="billNo"></param>
        /// <returns></returns>
        bool IsTableMode(string billNo);
        /// <summary>
        /// 通过原菜号得到对应的赠送的菜品编号
        /// </summary>
        /// <param name="dishNo"></param>
        /// <returns></returns>
        DataTable GetPresentDishNoByOrginDishNo(string dishNo);
        /// <summary>
        /// Keyed by bill number alone. GetTmpOrderDishesInfoByBillno below also takes a table
        /// number.
        /// </summary>
        List<OrderDishModel> GetOrderDishesInfoByBillno(string billNo);
        /// <summary>
        /// 微信和饿了么点菜后自动结账
        /// </summary>
        /// <param name="billNo"></param>
        /// <returns></returns>
        OrderTempMasterModel GetWCTOrderTempByBillNo(string billNo);
        /// <summary>
        /// 获取当前台位的菜品
        /// </summary>
        /// <param name="billNo"></param>
        /// <returns></returns>
        List<OrderDishModel> GetCurrentTableOrderDish(string billNo);
        /// <summary>
        /// 更新订单菜品信息HungFlag
        /// </summary>
        /// <param name="needCallDishList"></param>
        /// <returns></returns>
        bool UpdateHungFlag(IList<OrderDishModel> needCallDishList);
        /// <summary>
        /// Table-level counterpart of UpdateHungFlag: it takes OrderTempTableModel rows rather than
        /// individual dish rows.
        /// </summary>
        bool UpdateHungFlagByTableno(IList<OrderTempTableModel> needCallTableList);
        /// <summary>
        /// Adds a table number to the bill number used by GetOrderDishesInfoByBillno.
        /// </summary>
        List<OrderDishModel> GetTmpOrderDishesInfoByBillno(string billNo,string tableno);
        /// <summary>
        /// Returns a plain int, not a nullable one, so the contract gives no separate signal for a
        /// bill with no rows.
        /// </summary>
        int GetMaxIntIdByBillno(string billno);
        /// <summary>
        /// 获取点菜错误的菜品
        /// </summary>
        /// <returns></returns>
        TmpBusinessSheetModel GetTmpCpError(int minutes, string billNo, List<string> intids);
        /// <summary>
        /// Takes an OrderMasterModel rather than the OrderTempMasterModel used elsewhere here. It
        /// reports only a bool, with no error text.
        /// </summary>
        bool Reminder(OrderMasterModel masterModel);
        /// <summary>
        /// 转菜操作
        /// </summary>
        /// <param name="fromMasterModel"></param>
        /// <param name="toMasterModel"></param>
        /// <param name="turnDishList"></param>
        /// <param name="frmTable"></param>
        /// <param name="toTable"></param>
        /// <returns>false 未开台 true开台成功</returns>
        bool TurnDishOperation(OrderTempMasterModel fromMasterModel,
            OrderTempMasterModel toMasterModel,
            List<OrderDishModel> turnDishList,
            DiningTableModel frmTable, DiningTableModel toTable);
        /// <summary>
        /// Takes the whole DiningTableModel rather than a table number string.
        /// </summary>
        OrderTempTableModel GetOrderTempTableInfoByTableNo(DiningTableModel diningTable);
    }
}
