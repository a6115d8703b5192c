using System.Collections.Generic;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Sys;
using System.Data;

namespace EVMETOR.Middleware.Services.Pos
{
    /// <summary>
    /// 订单临时主档服务接口
    /// </summary>
    public interface IOrderTempService
    {
        /// <summary>
        /// 开台
        /// </summary>
        /// <param name="tmpTableList">临时订单台位表模型</param>
        /// <param name="diningTableList">转成开台后的台位</param>
        /// <param name="strError">错误信息</param>
        /// <returns></returns>
        bool OpenBanquetTables(List<OrderTempTableModel> tmpTableList, ref List<DiningTableModel> diningTableList, ref string strError);
        /// <summary>
        /// 开台
        /// </summary>
        /// <param name="orderTableModel">临时订单台位表模型</param>
        /// <param name="isSpilt">由拆台转开台</param>
        /// <param name="tableModel">转成开台后的台位</param>
        /// <param name="strError">错误信息</param>
        /// <returns></returns>
        bool OpenTable(OrderTempTableModel orderTableModel, bool isSpilt, ref DiningTableModel tableModel, ref string strError);

        /// <summary>
        /// 开台-零售摆摊
        /// </summary>
        /// <param name="orderTableModel">临时订单台位表模型</param>
        /// <param name="isSpilt">由拆台转开台</param>
        /// <param name="tableModel">转成开台后的台位</param>
        /// <param name="strError">错误信息</param>
        /// <returns></returns>
        bool OpenTableMoblileShop(OrderTempTableModel orderTableModel, bool isSpilt, ref DiningTableModel tableModel, ref string strError);
        /// <summary>
        /// 关台
        /// </summary>
        /// <param name="tableModel">台位</param>
        /// <param name="strError">错误信息</param>
        /// <returns></returns>
        bool CloseTable(ref DiningTableModel tableModel, ref string strError);

        /// <summary>
        /// 取得临时订单备注
        /// </summary>
        /// <param name="table">选中的台</param>
        /// <returns>临时订单对象</returns>
        OrderTempMasterModel GetOrderTempMasterByBillNo(DiningTableModel table);

        /// <summary>
        /// 保存订单之前的检查
        /// </summary>
        /// <param name="tableModel"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        bool CheckBeforeSaveTempOrder(DiningTableModel tableModel, ref string msg);

        /// <summary>
        /// 保存临时订单前检查
        /// </summary>
        /// <param name="wayNo">外卖平台编号</param>
        /// <param name="tableNo">台位号</param>
        /// <param name="billno">帐单号</param>
        /// <param name="listOldDish">之前的菜品列表</param>
        /// <returns></returns>
        bool CheckBeforeSave(string wayNo, string tableNo, string billno, List<OrderDishModel> listOldDish,ref string msg);
        /// <summary>
        /// 计算菜品茶位费、服务费、不可免去房费
        /// </summary>
        /// <param name="orderTableModel">临时台位订单表模型</param>
        /// <param name="feetype">计算类型 0:标砖算法 1：不足标准人数一律按1位算</param>
        /// <returns></returns>
        List<OrderDishModel> GetTeaWaterChargeDishes(OrderTempTableModel orderTableModel, string feetype = "0");

        /// <summary>
        /// 保存临时订单
        /// </summary>
        /// <param name="masterModel">临时订单</param>
        /// <param name="tableModel">台位</param>
        /// <param name="IsMultAdd">是否要加自选的菜品</param>
        /// <returns></returns>
        bool SaveTempOrder(ref OrderTempMasterModel masterModel, DiningTableModel tableModel, bool IsMultAdd, ref string msg);

        /// <summary>
        /// 转台
        /// </summary>
        /// <param name="formTableModel">源台位</param>
        /// <param name="toTableModel">目的台位</param>
        /// <param name="strError">错误信息</param>
        /// <returns></returns>
        bool ChangeTable(DiningTableModel formTableModel, DiningTableModel toTableModel,string powerId, ref string strError);
        /// <summary>
        /// 锁台
        /// </summary>
        /// <param name="TableModel">临时订单</param>
        /// <param name="strType">1锁台2解锁</param>
        /// <param name="strError">错误信息</param>
        /// <returns></returns>
        bool ChangeLockTable(DiningTableModel TableModel, string strType, ref string strError);

        /// <summary>
        /// 预结账单处理
        /// </summary>
        /// <param name="masterModel">临时订单</param>
        /// <returns></returns>
        bool PreTablePrint(OrderTempMasterModel masterModel);

        /// <summary>
        /// 添台
        /// </summary>
        /// <param name="orderTableModel">临时订单台位表模型</param>
        /// <param name="toTableModel">添加到的台位</param>
        /// <param name="strError">错误信息</param>
        /// <returns></returns>
        bool AddTable(OrderTempTableModel orderTableModel, DiningTableModel fromTableModel,DiningTableModel toTableModel, ref string strError);

        /// <summary>
        /// 开并台
        /// </summary>
        /// <param name="orderTableModel">临时订单台位表模型</param>
        /// <param name="toTableModel">添加到的台位</param>
        /// <param name="OrderDishes">菜品集合</param>
        /// <param name="strError">错误信息</param>
        /// <returns></returns>
        bool UpdateOpenTable(OrderTempTableModel orderTableModel, DiningTableModel fromTableModel,DiningTableModel toTableModel, ref IList<OrderDishModel> OrderDishes, ref string strError);

        /// <summary>
        /// 是否计算茶位费
        /// </summary>
        /// <param name="tableno"></param>
        /// <returns></returns>
        bool GetTeaWaterChargeSet(string tableno);

        /// <summary>
        /// 并台
        /// </summary>
        /// <param name="ListTable">所并台集合</param>
        /// <param name="strError">错误信息</param>
        /// <returns></returns>
        bool MergeTable(List<DiningTableModel> ListTable, ref string strError);

        /// <summary>
        /// 重计算台位菜品费用
        /// </summary>
        /// <param name="billNo"></param>
        void ReCalcTableCost(string billNo);

        /// <summary>
        /// 保存台位加菜
        /// </summary>
        /// <param name="orderDish"></param>
        /// <returns></returns>
        bool SaveOrderDish(List<OrderDishModel> orderDish);

        /// <summary>
        /// 保存菜品
        /// </summary>
        /// <param name="oldDish"></param>
        /// <param name="newDish"></param>
        /// <returns></returns>
        bool SaveChangeDish(OrderDishModel oldDish, OrderDishModel newDish);
       
        /// <summary>
        /// 拆台 
        /// </summary>
        /// <param name="table">传入要被拆分的台位之前带有账单号的台位，被拆分后账拿账单号置为空，然后设为不占用；拆分到新台，新台设为占用；</param>
        /// <param name="strError">错误信息</param>
        /// <returns></returns>
        bool SplitBillTable(DiningTableModel table, ref string strError);
        #region 取得已下单状态菜品

        /// <summary>
        /// 取得指定时间内的已下单菜品
        /// </summary>
        /// <param name="minutes">最近下单的时间</param>
        /// <param name="queryType">后厨外卖根据查询条件，读sql的不同</param>
        /// <param name="listAllProject">已基础数据上传的MoblieShop连接的服务器组件</param>
        /// <returns></returns>
        IList<TmpBusinessSheetModel> GetTmpBusinessSheets(int minutes, string queryType, List<CpProjectModel> listAllProject);

        /// <summary>
        /// 取值基础方法
        /// </summary>
        /// <param name="minutes">最近下单的时间</param>
        /// <returns></returns>
        IList<TmpBusinessSheetModel> GetTmpBusinessSheetModels(int minutes);

        /// <summary>
        /// 此方法和GetOrderDishesInfoByBillno 一起使用 
        /// GetTmpBusinessSheets 方法用来取菜品数据，   
        /// GetOrderDishesInfoByBillno 方法用来备注橙子信息
        /// </summary>
        void GetTmpBusinessSheetDetails(string queryType, List<CpProjectModel> listAllProject, ref IList<TmpBusinessSheetModel> listSheet);

        /// <summary>
        /// 取得指定时间内的已下单菜品（外卖打标签）
        /// </summary>
        /// <param name="minutes"></param>
        /// <returns></returns>
        IList<TmpBusinessSheetModel> GetTmpBusinessSheetsForLabel(int minutes);

        /// <summary>
        /// 取得指定时间内的已下单菜品（外卖打标签）
        /// </summary>
        /// <param name="minutes"></param>
        /// <returns></returns>
        IList<TmpBusinessSheetModel> GetTmpBusinessSheetModelsForLabel(int minutes);

        /// <summary>
        /// 取得指定时间内的已下单菜品（外卖打标签）
        /// </summary>
        /// <param name="listSheet"></param>
        void GetTmpBusinessSheetDetailsForLabel(ref IList<TmpBusinessSheetModel> listSheet);

        /// <summary>
        /// 取得指定时间内的已下单菜品（出餐屏查询）
        /// </summary>
        /// <param name="minutes"></param>
        /// <returns></returns>
        IList<TmpBusinessSheetModel> GetTmpBusinessSheetsForMakeOut(int minutes, List<CpProjectModel> listAllProject);
        /// <summary>
        /// Reports whether a takeaway bill has been cancelled, so it can be left out of kitchen and
        /// pick-up screens.
        /// </summary>
        bool IsCancelTakeaway(string billno);

        /// <summary>
        /// 检查是否有需要打印的菜品
        /// </summary>
        /// <param name="minutes"></param>
        /// <param name="listAllProject"></param>
        /// <param name="requireKitchenPrintCnt"></param>
        /// <returns></returns>
        bool CheckExistsRequireKitchenPrint(int minutes, List<CpProjectModel> listAllProject, out int requireKitchenPrintCnt);
        #endregion

        /// <summary>
        /// 根据主单号查是否存在子账单（结过账的账单 存在真正的账单 OrderMaster表中）
        /// </summary>
        /// <param name="billNo"></param>
        /// <returns></returns>
        bool IsTableMode(string billNo);

        /// <summary>
        /// Returns the gift dishes linked to an original dish number, as a DataTable.
        /// </summary>
        DataTable GetPresentDishNoByOrginDishNo(string dishNo);

        /// <summary>
        /// Returns the dishes of a bill. GetTmpBusinessSheetDetails relies on this method for its
        /// memo data.
        /// </summary>
        List<OrderDishModel> GetOrderDishesInfoByBillno(string billNo);

        /// <summary>
        /// Loads the temporary order for a bill number. The WCT prefix is used as it stands.
        /// </summary>
        OrderTempMasterModel GetWCTOrderTempByBillNo(string billNo);
        /// <summary>
        /// 当前台位的菜品详情
        /// </summary>
        /// <param name="billNo"></param>
        /// <param name="tableno"></param>
        /// <returns></returns>
        List<OrderDishModel> GetCurrentTableOrderDish(string billNo,string tableno);

        /// <summary>
        /// 修改赠菜可叫起标识
        /// </summary>
        /// <param name="needCallDishList"></param>
        bool UpdateHungFlag(IList<OrderDishModel> needCallDishList);

        /// <summary>
        /// Per-table counterpart of UpdateHungFlag. It marks the held dishes on the given tables as
        /// ready to be called up.
        /// </summary>
        bool UpdateHungFlagByTableno(IList<OrderTempTableModel> needCallTableList);

        /// <summary>
        /// 根据账单号获取订单详情（取得包括橙子菜品）
        /// </summary>
        /// <param name="billNo"></param>
        /// <returns></returns>
        List<OrderDishModel> GetTmpOrderDishesInfoByBillno(string billNo,string tableno);

        /// <summary>
        /// 根据账单获取intid最大值
        /// </summary>
        /// <param name="billno"></param>
        /// <returns></returns>
        int GetMaxIntIdByBillno(string billno);
        /// <summary>
        /// Like GetMaxIntIdByBillno but limited to one table of the bill. A new dish's intid should
        /// be greater than this value.
        /// </summary>
        int GetMaxIntIdByBillnoAndTableno(string billno, string tableno);

        /// <summary>
        /// 查询是否存在响应时间未能满足预期的单子
        /// 专为检测出餐屏通讯不正常而定
        /// </summary>
        /// <param name="minutes"></param>
        /// <param name="billNo"></param>
        /// <param name="intids"></param>
        /// <returns></returns>
        TmpBusinessSheetModel GetTmpCpError(int minutes, string billNo, List<string> intids);

        /// <summary>
        /// 催菜
        /// </summary>
        /// <param name="masterModel"></param>
        /// <returns></returns>
        bool Reminder(OrderMasterModel masterModel);

        /// <summary>
        /// 转菜操作
        /// </summary>
        /// <returns></returns>
        bool TurnDishOperation(OrderTempMasterModel fromMasterModel, OrderTempMasterModel toMasterModel, List<OrderDishModel> turnDishList, DiningTableModel frmTable, DiningTableModel toTable);
        /// <summary>
        /// 根据台位号取得台位信息
        /// </summary>
        /// <param name="diningTable"></param>
        /// <returns></returns>
        OrderTempTableModel GetOrderTempTableInfoByTableNo(Models.BaseData.DiningTableModel diningTable);

        /// <summary>
        /// 获取台位押金
        /// </summary>
        /// <param name="tableno"></param>
        /// <param name="billno"></param>
        /// <returns></returns>
        List<TableDepositModel> GetTableDepositModel(string tableno, string billno);
        
        /// <summary>
        /// 查询台位押金合计金额
        /// </summary>
        /// <param name="tableno"></param>
        /// <param name="billno"></param>
        /// <returns></returns>
        decimal GetTableDepositTotalAmt(string tableno, string billno);

        /// <summary>
        /// 台位押金预收
        /// </summary>
        /// <param name="model"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        bool AddTableDeposit(TableDepositModel model, ref string error);

        /// <summary>
        /// 更新台位押金
        /// </summary>
        /// <param name="model"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        bool UpdateTableDeposit(TableDepositModel model, ref string error);

        /// <summary>
        /// 根据billno,tableno,押金未完成状态查询台位押金
        /// </summary>
        /// <param name="tableno"></param>
        /// <param name="billno"></param>
        /// <returns></returns>
        List<TableDepositModel> GetCurrentOpenTableDepositModel(string tableno, string billno, string filter);
        /// <summary>
        /// 在赠送菜中找出临时账单未叫起的数据
        /// </summary>
        /// <param name="billNo"></param>
        /// <returns></returns>
        List<OrderDishModel> GetOrderDishesInfoByBillnoAndTableno(string billNo, string tableno);

        /// <summary>
        /// 查询所有待称重的明细 根据billno  tableno
        /// </summary>
        /// <returns></returns>
        IList<WeightConfirmDishInfoModel> GetWeightConfirmDishes();

        /// <summary>
        /// 称重确认
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <param name="flow_id"></param>
        /// <param name="qty"></param>
        /// <returns></returns>
        bool ConfirmScaleDishQty(string billno,string tableno,long flow_id,decimal qty);
    }
}
