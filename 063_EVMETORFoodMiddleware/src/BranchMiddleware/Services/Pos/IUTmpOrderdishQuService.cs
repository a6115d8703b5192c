using EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Pos
{
    /// <summary>
    /// 点菜单变更服务接口
    /// </summary>
    public interface IUTmpOrderdishQuService
    {
        /// <summary>
        /// 查询分店所有的点菜单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        IList<UTmpOrderdishQuModel> GetUTmpOrderdishQuList(string branchNo, bool SelectCancleOrder, string filter);
        /// <summary>
        /// 查询分店所有的自动复核点菜单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        IList<UTmpOrderdishQuModel> GetUTmpOrderdishQuAutoVerifyList(string branchNo);

        /// <summary>
        /// isContainsWO defaults to false and wmHours to -1. Callers must pass explicit values to
        /// change either filter.
        /// </summary>
        IList<UTmpOrderdishQuModel> SourceFilterUTmpOrderdishQuList(string branchNo, bool SelectCancleOrder, string filter, string source, bool isDesc, bool isContainsWO = false, int wmHours = -1);
        /// <summary>
        /// 根据原账单号查询点菜变更单
        /// </summary>
        /// <param name="billNo"></param>
        /// <returns></returns>
        UTmpOrderdishQuModel GetUTmpOrderdishQuByOldBillNo(string billNo, string branchNo);
        /// <summary>
        /// 查询菜品
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        IList<OrderDishModel> GetOrderDishByBillNo(string billno, string branchNo, string orderno, ref decimal has_retdisamt);
        /// <summary>
        /// 撤销变更单
        /// </summary>
        /// <param name="orderDishQuList"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        bool CancleOrderDishQu(IList<UTmpOrderdishQuModel> orderDishQuList, string branchNo, string operId, ref string errMsg);

        /// <summary>
        /// 撤单（外送）
        /// </summary>
        /// <param name="togoList"></param>
        /// <param name="branchNo"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        bool CancleOrderDishQuForSend(IList<UTogoModel> togoList, string branchNo,string operId, ref string error);

        /// <summary>
        /// 审核单据
        /// </summary>
        /// <param name="orderdishQuModel"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        bool CheckOrderDishQu(UTmpOrderdishQuModel orderdishQuModel, string branchNo);

        /// <summary>
        /// 发送结账单（暂未启用）
        /// </summary>
        /// <param name="oldBillNo"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        bool SendOrderDishQu(String oldBillNo, string branchNo, string payNo);

        /// <summary>
        /// 回单（暂未启用）
        /// </summary>
        /// <param name="oldBillNo"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        bool ReceiptOrderDishQu(String oldBillNo, string branchNo, string payNo);

        /// <summary>
        /// Sends the takeaway record together with its dishes. togoOperID names the operator
        /// handling the delivery.
        /// </summary>
        bool SendWCTTogoMessage(UTogoModel togoModel, IList<OrderDishModel> dishes, string branchNo,string togoOperID);

        /// <summary>
        /// 查询可审核菜品订单数量
        /// </summary>
        /// <param name="branchNo">分店ID</param>
        /// <param name="lastReminderTime">上一次查询时间</param>
        /// <param name="curReminderTime">当前查询时间</param>
        /// <returns>需提醒菜品订单数量</returns>
        int QueryOrderdishQu(string branchNo, string lastReminderTime, string curReminderTime);

        /// <summary>
        /// 查询可复核微信点餐订单数量
        /// </summary>
        /// <param name="branchNos">分店ID</param>
        /// <returns>需提醒菜品订单数量</returns>
        int QueryOrderdishQuForTakeAway(string branchNos);
        /// <summary>
        /// 查询可自动复核订单数量
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        int QueryOrderdishQuForAutoVerify(string branchNo);
        /// <summary>
        /// 查询其他客户端已复核订单数量
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        int QueryOtherClientApprovedOrderdishQu(String branchNo);

        /// <summary>
        /// 回写已复核取消订单为已取消订单（已复核->已回单；已取消->取消订单已退）
        /// </summary>
        /// <param name="orderdishQuModel"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        bool BackWriteOrderDishQuState(UTmpOrderdishQuModel orderdishQuModel, string branchNo,string state="4");

        /// <summary>
        /// 饿了么取消菜品审核
        /// </summary>
        /// <param name="orderdishQuModel"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        bool BackCheckOrderDishQu(UTmpOrderdishQuModel orderdishQuModel, string branchNo);

        /// <summary>
        /// 点菜单（重新下单）
        /// </summary>
        /// <param name="orderdishQuModel"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        bool CheckMOBillQu(UTmpOrderdishQuModel orderdishQuModel, string branchNo);

        /// <summary>
        /// 扫码点餐等待厨房打印按钮点击状态
        /// </summary>
        /// <param name="orderdishQuModel"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        bool CheckSMBillState(UTmpOrderdishQuModel orderdishQuModel, string branchNo);

        /// <summary>
        /// 查询点菜变更单
        /// </summary>
        /// <param name="type"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        IList<UTmpOrderdishQuModel> GetUTmpOrderdishQu(string type, string branchNo);

        /// <summary>
        /// 查询存在的取消订单数量
        /// 微信点餐下单菜品需要和xx状态联合查询，即ut_tmp_togo的order_type和order_status相等
        /// </summary>
        /// <param name="branchNo">客户端门店ID</param>
        /// <returns>需提醒菜品订单数量</returns>
        bool IsExistsCancelOrder(string branchNo, string billNos, bool isSelectWS = true);

        /// <summary>
        /// 查询已复核订单有没有
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="billNos"></param>
        /// <param name="approvedCnt"></param>
        /// <returns></returns>
        int QueryApprovedOrder(string branchNo, string billNos, out int approvedCnt);

        /// <summary>
        /// 根据原账单号查询点菜变更单
        /// </summary>
        /// <param name="billNo"></param>
        /// <returns></returns>
        UTmpOrderdishQuModel GetUserCancelOrderByBilloldNo(string branchNo, string billNo);

        /// <summary>
       /// 一个台位多个用户取消订单
        /// </summary>
       /// <param name="branchNo"></param>
       /// <param name="billNos"></param>
       /// <returns></returns>
        IList<UTmpOrderdishQuModel> GetUserCancelOrders(string branchNo, string billNos);

        /// <summary>
        /// 查询复核完成的订单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="filter"></param>
        /// <param name="source"></param>
        /// <param name="dtDate"></param>
        /// <returns></returns>
        IList<UTmpOrderdishQuModel> SearchCompleteUTmpOrder(String branchNo, String filter, string source, string dtDate);

        /// <summary>
        /// 上传中间件扫描二维码结账订单信息
        /// </summary>
        /// <param name="listMaster"></param>
        /// <param name="listDetail"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool UploadScanBarCodeOrders(List<ScanCodeOrderMasterModel> listMaster, List<ScanCodeOrderDetailModel> listDetail, ref string errMsg);

        /// <summary>
        /// 查询等待退单和已退单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="filter"></param>
        /// <param name="source"></param>
        /// <param name="isDesc"></param>
        /// <returns></returns>
        IList<UTmpOrderdishQuModel> GetWaitReturnUTmpOrderdishQuList(String branchNo, String filter, string source, bool isDesc, int wmHours);
        /// <summary>
        /// wmHours defaults to -1, the same default as SourceFilterUTmpOrderdishQuList. isNewCancel
        /// defaults to false.
        /// </summary>
        int GetWaitReturnUTmpOrderdishQuCount(string branchNo, bool isNewCancel = false, int wmHours = -1);

        /// <summary>
        /// 更新外卖平台来的未处理的在线支付订单状态
        /// </summary>
        /// <param name="togoModel">取消订单的togo表中相关记录</param>
        /// <param name="branchNo"></param>
        /// <param name="orderStatus">1:退单 2:受理 3:失败--已退款</param>
        bool UpdateOnLineOrderStatus(UTogoModel togoModel, string branchNo, string orderStatus);

        /// <summary>
        /// 根据线下门店号获取外卖平台门店号
        /// </summary>
        /// <param name="offLineBranchNo"></param>
        /// <param name="bussinessType"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        string GetOnLineBranchNoByOffLineBranchNo(string offLineBranchNo, string bussinessType, out string source);

        /// <summary>
        /// 获取外卖平台取消订单但门店已回单订单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        IList<UTmpOrderdishQuModel> GetUTmpOrderdishQuWMClientApprovedList(string branchNo);
        /// <summary>
        /// 取消订单回单外卖发送在线退款结果
        /// </summary>
        /// <param name="billNo"></param>
        /// <param name="branchNo"></param>
        /// <param name="isAgreeSuccess"></param>
        /// <returns></returns>
        bool UpdateOnLineOrderStatusForReturnFail(string billNo, string branchNo, bool isAgreeSuccess);

        /// <summary>
        /// 是否外卖平台来的拒绝退款订单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="billNo"></param>
        /// <returns></returns>
        bool IsOnLineRejectedOrder(string branchNo, string billNo);

        /// <summary>
        /// 是否是平台已退款的单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="billNo"></param>
        /// <returns></returns>
        bool IsOnLineAgreedOrder(string branchNo, string billNo);

        /// <summary>
        /// 获取平台取消单的个数
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        int GetOnLineAgreeReturnOrderCnt(string branchNo);
        /// <summary>
        /// 平台取消单列表
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        IList<UTmpOrderdishQuModel> GetOnLineAgreeReturnOrder(string branchNo);
        /// <summary>
        /// 平台取消单状态控制
        /// </summary>
        /// <param name="billNo"></param>
        /// <param name="branchNo"></param>
        /// <param name="agreeReturnStatus"></param>
        /// <returns></returns>
        bool UpdateAgreeReturnStatus(string billNo, string branchNo, string agreeReturnStatus,string backReason="");
        /// <summary>
        /// 更新外卖状态为取消中
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="branchNo"></param>
        bool UpdateWSReturnOrderStatus(string billno, String branchNo,string state,string userCancelStatus, ref string errorMessage);
        /// <summary>
        /// 根据菜号查找是否存在此菜，返回菜品名称
        /// </summary>
        /// <param name="dishNo"></param>
        /// <returns></returns>
        DishModel GetDishInfoByNo(String dishNo);


        /// <summary>
        /// 查询美团外卖取消单个数需要自己操作的订单个数 
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        int QueryMTAutoAgreeReturnOrdersCnt(String branchNo);
        /// <summary>
        /// 查询美团外卖需要自动同意的订单
        /// </summary>
        /// <param name="branchNo"></param>
        void MTAutoAgreeReturnOrdersOperation(string branchNo);

        /// <summary>
        /// 获取点菜变更微信客户端专有用户取消还未退款的订单数
        /// </summary>
        /// <param name="branchNo">门店ID</param>
        /// <returns>订单数</returns>
        int GetOnLineWMRefundOrderCnt(string branchNo, out int bdRefundCnt, out int elmRefundCnt);

        /// <summary>
        /// 美微订单菜品
        /// </summary>
        /// <param name="orderDishList"></param>
        /// <param name="billno"></param>
        /// <returns></returns>
        IList<OrderDishModel> GetMircroOrderDish(List<OrderDishModel> orderDishList, string billno);
        /// <summary>
        /// 点击取消订单操作
        /// </summary>
        /// <param name="index"></param>
        /// <param name="item"></param>
        /// <param name="branchNo"></param>
        /// <param name="operId"></param>
        /// <param name="cmdDic"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetCancelSql(int index, UTmpOrderdishQuModel item, string branchNo, string operId, IDictionary<string, DbParameter[]> cmdDic, ref string errMsg);
        /// <summary>
        /// 是否正在退单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="billNoOld"></param>
        /// <returns></returns>
        bool IsWaitReturnForOnlineWM(string branchNo, string billNoOld);

        /// <summary>
        /// 根据账单号查询发票信息
        /// </summary>
        /// <param name="billNoOld"></param>
        /// <returns></returns>
        TakeAwayInvoiceModel GetTakeAwayInvoice(string branchNo, string billNoOld);

        /// <summary>
        /// 更新发票状态
        /// </summary>
        /// <param name="orderList"></param>
        /// <returns></returns>
        bool UpdateTakeAwayInvoiceStatus(string branchNo, Dictionary<string, string> orderList);

        /// <summary>
        /// 获取外卖开发票订单列表
        /// </summary>
        /// <param name="hours"></param>
        /// <returns></returns>
        
        IList<UTmpOrderdishQuModel> GetTakeAwayInvoiceOrderList(string branchNo, int hours, string source, bool isDesc);
        /// <summary>
        /// 查询等待厨房打印订单数
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="lastReminderTime"></param>
        /// <returns></returns>
        int QueryOrderdishQuSM(string branchNo, string lastReminderTime);
        /// <summary>
        /// 客显吧是否呼腕成功
        /// </summary>
        /// <param name="paraListStr"></param>
        /// <returns></returns>
        bool KbOrderInfoCallWrite(string paraListStr);
        /// <summary>
        /// Takes only a branch number, so the update applies across that branch's takeaway orders.
        /// </summary>
        bool UpdateWMPartRedundInfo(string branchNo);

        /// <summary>
        /// Writes partial-refund details back for one change order.
        /// </summary>
        bool WriteBackPartRefundInfo(UTmpOrderdishQuModel orderdishQuModel, String branchNo);

        /// <summary>
        /// Looks up by bill number, while GetUTmpOrderdishQuByOldBillNo looks up by the old bill
        /// number.
        /// </summary>
        UTmpOrderdishQuModel GetUTmpOrderdishQuByBillno(string branchNo, string billNo);
        /// <summary>
        /// Partial-refund form of UpdateAgreeReturnStatus. It is keyed by order number rather than
        /// bill number, and backReason defaults to an empty string.
        /// </summary>
        bool UpdateAgreeReturnStatusForPartRefund(string orderno, string branchNo, string agreeReturnStatus, string backReason = "");
        /// <summary>
        /// Keyed by order number together with the branch, the same key used by
        /// UpdateAgreeReturnStatusForPartRefund.
        /// </summary>
        bool HasPartRefund(string orderno, string branchNo);
        /// <summary>
        /// 查询临时账单的变更单明细
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        IList<UTmpOrderdishQuModel> GetUTmpOrderdishDetailQuListByBillNo(string billno, string branchNo);

        /// <summary>
        /// 美团外卖部分退菜接口
        /// </summary>
        /// <param name="orderList"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        string GetCDDeliver(List<string> orderList, string branchNo);
        /// <summary>
        /// 查询外卖订单是否已经结账
        /// </summary>
        /// <param name="orderno"></param>
        /// <returns></returns>
        bool CheckUTempIsCheckout(string orderno);
        /// <summary>
        /// 查询外卖订单是否已经部分退菜
        /// </summary>
        /// <param name="orderno"></param>
        /// <returns></returns>
        bool CheckUTempParRefund(string orderno);
    }
}
