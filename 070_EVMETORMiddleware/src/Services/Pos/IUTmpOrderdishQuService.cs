using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Stm;
using System.Collections.Generic;
using System.Data.Common;

namespace EVMETOR.Middleware.Services.Pos
{
    /// <summary>
    /// 功能描述：外卖、自提订单、扫单识别结果、订餐记录 服务
    /// </summary>
    public interface IUTmpOrderdishQuService
    {

        /// <summary>
        /// 获取堂食&包房订单列表，或者待审核的外卖订单
        /// </summary>
        /// <param name="branchNo">门店编号</param>
        /// <param name="SelectCancleOrder">是否包括退单 true:选择  false:不选择 </param>
        /// <param name="filter">查询条件值</param>
        /// <returns></returns>
        IList<UTmpOrderdishQuModel> GetUTmpOrderdishQuList(string branchNo, bool SelectCancleOrder, string filter);

        /// <summary>
        /// 获取门店打开了该服务功能的，待审核的外卖订单列表
        /// </summary>
        /// <param name="branchNo">门店编号</param>
        /// <returns></returns>
        IList<UTmpOrderdishQuModel> GetUTmpOrderdishQuAutoVerifyList(string branchNo);

        /// <summary>
        /// 根据来源过滤特色类型获取堂食/包房订单列表
        /// </summary>
        /// <param name="branchNo">门店编号</param>
        /// <param name="SelectCancleOrder">是否包括退单 true:选择  false:不选择 </param>
        /// <param name="filter">查询条件值</param>
        /// <param name="source">来源</param>
        /// <param name="isDesc">是否降序查询</param>
        /// <returns></returns>
        IList<UTmpOrderdishQuModel> SourceFilterUTmpOrderdishQuList(string branchNo, bool SelectCancleOrder, string filter, string source, bool isDesc, bool isContainsWO = false, int wmHours = -1);

        /// <summary>
        /// 根据原单编号查询订单信息
        /// </summary>
        /// <param name="billNo">原单编号</param>
        /// <param name="branchNo">门店编号</param>
        /// <returns></returns>
        UTmpOrderdishQuModel GetUTmpOrderdishQuByOldBillNo(string billNo, string branchNo);

        /// <summary>
        /// 根据原单编号获取该原单下的所有菜品，包括含子菜品的菜品
        /// </summary>
        /// <param name="billno">原单编号</param>
        /// <param name="branchNo">门店编号</param>
        /// <param name="orderno">订单号</param>
        /// <returns></returns>
        IList<OrderDishModel> GetOrderDishByBillNo(string billno, string branchNo, string orderno);

        /// <summary>
        /// 作废该订单操作
        /// </summary>
        /// <param name="orderDishQuList">外卖、自提订单列表</param>
        /// <param name="branchNo">门店编号</param>
        /// <param name="operId">操作人ID</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        bool CancleOrderDishQu(IList<UTmpOrderdishQuModel> orderDishQuList, string branchNo, string operId, ref string errMsg);

        /// <summary>
        /// 调度账号出单成功后作废订单
        /// </summary>
        /// <param name="togoList">togo单对象集合</param>
        /// <param name="branchNo">门店编号</param>
        /// <param name="operId">操作人ID</param>
        /// <param name="error">错误信息</param>
        /// <returns></returns>
        bool CancleOrderDishQuForSend(IList<UTogoModel> togoList, string branchNo, string operId, ref string error);

        /// <summary>
        /// 审核通过该订单审核操作
        /// </summary>
        /// <param name="orderdishQuModel">外卖、自提订单model</param>
        /// <param name="branchNo">门店编号</param>
        /// <returns></returns>
        bool CheckOrderDishQu(UTmpOrderdishQuModel orderdishQuModel, string branchNo);

        /// <summary>
        /// 发出订单操作
        /// </summary>
        /// <param name="oldBillNo">原单编号</param>
        /// <param name="branchNo">门店编号</param>
        /// <param name="payNo">payno</param>
        /// <returns></returns>
        bool SendOrderDishQu(string oldBillNo, string branchNo, string payNo);

        /// <summary>
        /// 人工接单操作
        /// </summary>
        /// <param name="oldBillNo">原单编号</param>
        /// <param name="branchNo">门店编号</param>
        /// <param name="payNo">payno</param>
        /// <returns></returns>
        bool ReceiptOrderDishQu(string oldBillNo, string branchNo, string payNo);

        /// <summary>
        /// 外卖订单审核通过后或手动发单后里发出外卖成功消息
        /// </summary>
        /// <param name="togoModel"></param>
        /// <param name="dishes"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        bool SendWCTTogoMessage(UTogoModel togoModel, IList<OrderDishModel> dishes, string branchNo, string togoOperID);

        /// <summary>
        /// 获取堂食&包房订单订单数量
        /// </summary>
        /// <param name="branchNo">门店编号</param>
        /// <param name="lastReminderTime">订单提示最后一次显示时间</param>
        /// <param name="curReminderTime">当前时间</param>
        /// <returns></returns>
        int QueryOrderdishQu(string branchNo, string lastReminderTime, string curReminderTime);

        /// <summary>
        /// 获取外卖订单数量
        /// </summary>
        /// <param name="branchNos">门店编号</param>
        /// <returns></returns>
        int QueryOrderdishQuForTakeAway(string branchNos);

        /// <summary>
        /// 获取门店打开了该服务功能的，待审核的外卖订单数量
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        int QueryOrderdishQuForAutoVerify(string branchNo);

        /// <summary>
        /// 查询非本机已接单的堂食包房录单数量
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        int QueryOtherClientApprovedOrderdishQu(string branchNo);

        /// <summary>
        /// 回写同步列表菜品数量
        /// </summary>
        /// <param name="orderdishQuModel"></param>
        /// <param name="branchNo"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        bool BackWriteOrderDishQuState(UTmpOrderdishQuModel orderdishQuModel, string branchNo, string state = "4");

        /// <summary>
        /// 回查同步列表菜品数量
        /// </summary>
        /// <param name="orderdishQuModel"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        bool BackCheckOrderDishQu(UTmpOrderdishQuModel orderdishQuModel, string branchNo);

        /// <summary>
        /// 子订单出单之前去判断主订单单状态，用于判断主单子单是否同时存在同一张单中
        /// </summary>
        /// <param name="orderdishQuModel"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        bool CheckMOBillQu(UTmpOrderdishQuModel orderdishQuModel, string branchNo);

        /// <summary>
        /// 校验子单合并后，已打单状态是否有一致
        /// </summary>
        /// <param name="orderdishQuModel"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        bool CheckSMBillState(UTmpOrderdishQuModel orderdishQuModel, string branchNo);

        /// <summary>
        /// 根据条件获取单头
        /// </summary>
        /// <param name="type"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        IList<UTmpOrderdishQuModel> GetUTmpOrderdishQu(string type, string branchNo);

        /// <summary>
        /// 是否存在退单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="billNos"></param>
        /// <returns></returns>
        bool IsExistsCancelOrder(string branchNo, string billNos, bool isSelectWS = true);

        /// <summary>
        /// 查询已经审核未出单信息数量
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="billNos"></param>
        /// <returns></returns>
        int QueryApprovedOrder(string branchNo, string billNos, out int approvedCnt);

        /// <summary>
        /// 根據原單號獲取用戶的退單
        /// </summary>
        /// <param name="billNo"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        UTmpOrderdishQuModel GetUserCancelOrderByBilloldNo(string branchNo, string billNo);

        /// <summary>
        /// 根據bill_oldnos，獲取用戶退單的bill_oldo集合
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="billNos"></param>
        /// <returns></returns>
        IList<UTmpOrderdishQuModel> GetUserCancelOrders(string branchNo, string billNos);

        /// <summary>
        /// 订餐记录查询
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="filter"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        IList<UTmpOrderdishQuModel> SearchCompleteUTmpOrder(string branchNo, string filter, string source, string dtDate);

        /// <summary>
        /// 扫单吧识别结果的订单上传
        /// </summary>
        /// <param name="listMaster"></param>
        /// <param name="listDetail"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool UploadScanBarCodeOrders(List<ScanCodeOrderMasterModel> listMaster, List<ScanCodeOrderDetailModel> listDetail, ref string errMsg);

        /// <summary>
        /// 获取待退配送费的外卖订单列表
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        IList<UTmpOrderdishQuModel> GetWaitReturnUTmpOrderdishQuList(string branchNo, string filter, string source, bool isDesc, int wmHours);

        /// <summary>
        /// 获取待退配送费的外卖订单数量（微生活平台）当前版本为微生活使用
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        int GetWaitReturnUTmpOrderdishQuCount(string branchNo, bool isNewCancel = false, int wmHours = -1);

        /// <summary>
        /// 更新线上订单状态
        /// </summary>
        /// <param name="togoModel"></param>
        /// <param name="branchNo"></param>
        /// <param name="orderStatus"></param>
        /// <returns></returns>
        bool UpdateOnLineOrderStatus(UTogoModel togoModel, string branchNo, string orderStatus);

        /// <summary>
        /// 通过线下门店号获取线上门店号（接单 新增权限-允许线上同步）
        /// </summary>
        /// <param name="offLineBranchNo"></param>
        /// <param name="bussinessType"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        string GetOnLineBranchNoByOffLineBranchNo(string offLineBranchNo, string bussinessType, out string source);

        /// <summary>
        /// 获取通过线上审核的待退配送费订单列表（微生活平台）当前版本为微生活使用
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        IList<UTmpOrderdishQuModel> GetUTmpOrderdishQuWMClientApprovedList(string branchNo);

        /// <summary>
        /// 线上拒绝退单接受退配送费失败时同步线上状态
        /// </summary>
        /// <param name="billNo"></param>
        /// <param name="branchNo"></param>
        /// <param name="isAgreeSuccess"></param>
        /// <returns></returns>
        bool UpdateOnLineOrderStatusForReturnFail(string billNo, string branchNo, bool isAgreeSuccess);

        /// <summary>
        /// 根据订单号查询线上该订单是否已拒绝
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="billNo"></param>
        /// <returns></returns>
        bool IsOnLineRejectedOrder(string branchNo, string billNo);

        /// <summary>
        /// 微盟/点我/饿了么线上订单是否已接单状态
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="billNo"></param>
        /// <returns></returns>
        bool IsOnLineAgreedOrder(string branchNo, string billNo);

        /// <summary>
        /// 获取线上同意的退单订单数量
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        int GetOnLineAgreeReturnOrderCnt(string branchNo);

        /// <summary>
        /// 获取线上商家同意退单的订单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        IList<UTmpOrderdishQuModel> GetOnLineAgreeReturnOrder(string branchNo);

        /// <summary>
        /// 更新同意退单的状态
        /// </summary>
        /// <param name="billNo"></param>
        /// <param name="agreeReturnStatus"></param>
        /// <param name="backReason"></param>
        /// <returns></returns>
        bool UpdateAgreeReturnStatus(string billNo, string branchNo, string agreeReturnStatus, string backReason = "");

        /// <summary>
        /// 更新外卖退单状态
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="branchNo"></param>
        /// <param name="state"></param>
        /// <param name="userCancelStatus"></param>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        bool UpdateWSReturnOrderStatus(string billno, string branchNo, string state, string userCancelStatus, ref string errorMessage);

        /// <summary>
        /// 根据菜品编号查询菜品通过编号
        /// </summary>
        /// <param name="dishNo"></param>
        /// <returns></returns>
        DishModel GetDishInfoByNo(string dishNo);

        /// <summary>
        /// 获取待微信美团自动审核的订单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        int QueryMTAutoAgreeReturnOrdersCnt(string branchNo);

        /// <summary>
        /// 微信美团微生活自动审核订单操作
        /// </summary>
        /// <param name="branchNo"></param>
        void MTAutoAgreeReturnOrdersOperation(string branchNo);

        /// <summary>
        /// 获取线上微盟/美团/饿了么退款审核订单数量
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        int GetOnLineWMRefundOrderCnt(string branchNo, out int bdRefundCnt, out int elmRefundCnt);

        /// <summary>
        /// 获取除了微米订单微信单外的功菜
        /// </summary>
        /// <param name="orderDishList"></param>
        /// <param name="billno"></param>
        /// <returns></returns>
        IList<OrderDishModel> GetMircroOrderDish(List<OrderDishModel> orderDishList, string billno);

        /// <summary>
        /// 获取作废时sql语句
        /// </summary>
        /// <param name="index"></param>
        /// <param name="item"></param>
        /// <param name="branchNo"></param>
        /// <param name="operId"></param>
        /// <param name="cmdDic"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetCancelSql(int index, UTmpOrderdishQuModel item, string branchNo, string operId,
            IDictionary<string, DbParameter[]> cmdDic, ref string errMsg);

        /// <summary>
        /// 作废时判断线上单线上是否已经拒单
        /// </summary> 
        bool IsWaitReturnForOnlineWM(string branchNo, string billNoOld);

        /// <summary>
        /// 获取电子发票对象
        /// </summary> 
        TakeAwayInvoiceModel GetTakeAwayInvoice(string branchNo, string billNoOld);

        /// <summary>
        /// 更新外卖订单发票开具状态
        /// </summary>
        /// <param name="orderList">key:branchNo_billno, value:发票url</param> 
        bool UpdateTakeAwayInvoiceStatus(string branchNo, Dictionary<string, string> orderList);

        /// <summary>
        /// 获取可以开发票的外卖订单
        /// </summary>
        IList<UTmpOrderdishQuModel> GetTakeAwayInvoiceOrderList(string branchNo, int hours, string source, bool isDesc);

        /// <summary>
        /// 获取扫码点餐订单数量
        /// </summary> 
        int QueryOrderdishQuSM(string branchNo, string lastReminderTime);

        /// <summary>
        /// 写入开吧订单接收临时队列 
        /// </summary> 
        bool KbOrderInfoCallWrite(string paraListStr);

        /// <summary>
        /// 更新外卖订单 ： 微盟是否允许部分退款
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        bool UpdateWMPartRedundInfo(string branchNo);

        /// <summary>
        /// 部分退回写订单审核表操作
        /// </summary>
        /// <param name="orderdishQuModel"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        bool WriteBackPartRefundInfo(UTmpOrderdishQuModel orderdishQuModel, string branchNo);

        /// <summary>
        /// 根据orderno得到UTmpOrderdishQu表中的信息
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="billNo"></param>
        /// <returns></returns>
        UTmpOrderdishQuModel GetUTmpOrderdishQuByBillno(string branchNo, string billNo);

        /// <summary>
        /// 同意微盟/美团/饿了么的部分退餐订单
        /// </summary>
        /// <param name="orderno"></param>
        /// <param name="branchNo"></param>
        /// <param name="agreeReturnStatus"></param>
        /// <param name="backReason"></param>
        /// <returns></returns>
        bool UpdateAgreeReturnStatusForPartRefund(string orderno, string branchNo, string agreeReturnStatus, string backReason = "");

        /// <summary>
        /// 根据branchNo和orderno查询是否牵扯到仅退菜部分退
        /// </summary>
        /// <param name="orderno"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        bool HasPartRefund(string orderno, string branchNo);

        /// <summary>
        /// Returns every row recorded under one original bill number for a store. Unlike
        /// GetUTmpOrderdishQuByOldBillNo, which gives back a single model, this gives back a list,
        /// so callers must expect more than one row for the same bill. That happens, for example,
        /// when a main order and its sub-orders share one bill, or when a part-refund row sits
        /// beside the order it refunds. Both the bill number and the store number narrow the match.
        /// A bill number alone may repeat across stores, so leaving out the store number could pick
        /// up rows from another branch. The result should be treated as possibly empty when nothing
        /// matches the given bill and store. Callers that only need the header should use the
        /// single-row lookup instead of taking the first item here, since the order of the rows is
        /// not fixed by this contract.
        /// </summary>
        IList<UTmpOrderdishQuModel> GetUTmpOrderdishDetailQuListByBillNo(string billno, string branchNo);

        /// <summary>
        /// 取得多个线下外卖单的配送状态返回状态为：0-顺利配送 1-异常配送 2-配送中
        /// </summary>
        /// <param name="orderList"></param>
        /// <param name="branchNo"></param>
        string GetCDDeliver(List<string> orderList, string branchNo);
        /// <summary>
        /// 根据订单号查询餐厅模块订单是否已经买单
        /// </summary>
        /// <param name="orderno"></param>
        /// <returns></returns>
        bool CheckUTempIsCheckout(string orderno);
        /// <summary>
        /// 根据订单号查询utemp表是否存在部分退单
        /// </summary>
        /// <param name="orderno"></param>
        /// <returns></returns>
        bool CheckUTempParRefund(string orderno);
    }
}
