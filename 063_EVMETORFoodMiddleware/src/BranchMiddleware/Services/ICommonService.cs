using Newtonsoft.Json;
using EVMETOR.Food.Middleware.BranchMiddleware.Models;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.DataTransfer;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Pur;
using System;
using System.Collections.Generic;
using System.Data;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services
{
    /// <summary>
    /// Shared services: web authorisation, branch data, scheduled clean-ups, reports, plaza refunds
    /// and contracts.
    /// </summary>
    public interface ICommonService
    {
        #region POS WEB APP 认证信息管理
        /// <summary>
        /// 从Token来源变知道操作人ID
        /// </summary>
        /// <param name="sxid"></param>
        /// <returns></returns>
        OperatorModel AuthrizeWeb(string sxid);
        /// <summary>
        /// 读取当前web端操作人的后台登录认证情况
        /// </summary>
        /// <param name="vch_operID"></param>
        /// <param name="sxid"></param>
        /// <returns></returns>
        DataTable GetAuthrizeWeb(string vch_operID, string sxid);

        /// <summary>
        /// Returns an untyped object; callers must know the concrete shape.
        /// </summary>
        Object GetAuthrizeWebByOperID(string vch_operID);

        /// <summary>
        /// Stores the session id against the operator and reports whether the update succeeded.
        /// </summary>
        bool UpdateAuthrizeWeb(string vch_operID, string sxid);
        #endregion

        #region 公共性的基础数据服务
        /// <summary>
        /// Reports whether the data connection works, as true or false.
        /// </summary>
        bool CheckConnection();

        /// <summary>
        /// 判断是门店还是加盟商门店
        /// </summary>
        /// <param name="deptNo"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        bool IsBussinessForDept(string deptNo, string branchNo);

        /// <summary>
        /// 检查用户是否拥有menuId管理权限
        /// </summary>
        /// <param name="OperId">用户OperId</param>
        /// <param name="menuId">菜单Id</param>
        /// <returns></returns>
        bool CheckUserRight(string OperId, string menuId);
        /// <summary>
        /// 获取所有门店信息
        /// </summary>
        /// <returns></returns>
        IList<SysCompanyModel> GetServiceBranchs();
        /// <summary>
        /// 根据用户获取门店信息
        /// </summary>
        /// <returns></returns>
        IList<SysCompanyModel> GetServiceBranchsByOperid(string operid);

        /// <summary>
        /// 根据门店号，获取门店信息
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        SysCompanyModel GetServiceBranchByBranchNo(string branchNo);

        /// <summary>
        /// 保存门店加密狗序列号
        /// </summary>
        /// <returns></returns>
        bool UpdateBranchDogno(string branchNo, string dogno);

        /// <summary>
        /// 更新门店的微软组件NLV号
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="msClientId"></param>
        /// <returns></returns>
        bool UpdateBranchMSClientID(string branchNo, string msClientId);

        /// <summary>
        /// 获取SqlServer时间
        /// </summary>
        /// <returns></returns>
        string GetSqlServerTime();

        /// <summary>
        /// [1.1.7] 匹配中间件登录门店数据库的Hash算法
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        string GetPosDbPwd(string branchNo);

        /// <summary>
        /// 获取云端连接字符串
        /// </summary>
        /// <returns></returns>
        string GetConnectioString();
        /// <summary>
        /// 报表统计上送到门店
        /// </summary>
        /// <param name="list"></param>
        /// <param name="branchno"></param>
        /// <returns></returns>
        bool UploadHitCount(List<PUploadModel> list, string branchno);
        /// <summary>
        /// 修复门店数据库的仓库信息(适用于修复没有部门的仓库在门店显示不了的问题)
        /// </summary>
        /// <param name="branchNO"></param>
        void RepairWarehouseInfo(string branchNO);

        /// <summary>
        /// 清理数据库历史数据任务方法
        /// 清理过300天的历史数据
        /// </summary>
        /// <returns></returns>
        bool DeleteHistoryData();
        /// <summary>
        /// 清理上送数据库历史数据任务方法
        /// 清理过30天的历史数据
        /// </summary>
        /// <returns></returns>
        bool DeleteLocalLogData();

        /// <summary>
        /// 生成VIPHeadpage数据
        /// </summary>
        /// <returns></returns>
        bool GenerateVIPHeadPageData();

        /// <summary>
        /// 推送即将到期的优惠券
        /// </summary>
        /// <returns></returns>
        bool PushExpiredTicketRemind();
        /// <summary>
        /// 自动更新会员、生日会员表送卡副店
        /// </summary>
        /// <returns></returns>
        bool UpdateMemberSendCardBranch();

        /// <summary>
        /// 手工执行月结
        /// </summary>
        /// <param name="date"></param>
        /// <param name="oper"></param>
        /// <param name="memo"></param>
        /// <returns></returns>
        bool ExecAsyncMonthSettle(string date, string oper,string memo);

        #endregion

        #region 报表类方法
        /// <summary>
        /// 获取交业务账报表
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <param name="IsDaySum">是否按天汇总</param>
        /// <returns></returns>
        IList<BusinessSheetModel> GetBusinessSheets(string branchNo, DateTime begin, DateTime end, bool IsDaySum);

        #endregion

        #region 广场退单相关
        /// <summary>
        /// 申请退单
        /// </summary>
        /// <param name="model"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        bool PlazaRefundApplyAction(PlazaOrderRefundApplyModel model, out string msg);

        /// <summary>
        /// 根据账单号查询主账单信息
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="billNo"></param>
        /// <returns></returns>
        OrderMasterModel GetOrderMasterModelByBillNo(string branchNo, string billNo);

        /// <summary>
        /// 根据账单号和流水号查询主账单信息
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="billNo"></param>
        /// <param name="payNo"></param>
        /// <returns></returns>
        OrderMasterModel GetOrderMasterModelByPayNo(string branchNo, string billNo, string payNo);

      

        /// <summary>
        /// Looks up the checkout master by payment number within one branch.
        /// </summary>
        CheckoutMasterModel GetCheckOutMaster(string branchNo, string payNo);
        /// <summary>
        /// 根据主账单号查询该主账单下的所有子账单的结账主账单。
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="billNo"></param>
        /// <returns></returns>
        List<CheckoutMasterModel> GetAllCheckOutMaster(string branchNo, string billNo);

        /// <summary>
        /// Reads the takeaway record by bill number; the next method reads it by pay number.
        /// </summary>
        UTogoModel GetTogoModel(string branchNo, string billNo);

        UTogoModel GetTogoModelByPayNo(string branchNo, string payNo);
        /// <summary>
        /// 根据账单号和流水号查询申请退单的信息单条记录
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="payNo"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        PlazaOrderRefundApplyModel QueryPlazaRefundApplyInfoByPK(string branchNo, string payNo, out string msg);

        /// <summary>
        /// 查询门店申请退单的广场订单
        /// </summary>
        /// <param name="refundStatus"></param>
        /// <param name="branchNo"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        IList<PlazaOrderRefundApplyModel> QueryPlazaRefundApplyInfo(string refundStatus, string branchNo, out string msg);

        /// <summary>
        /// 查询门店已同意或者拒绝退单的广场订单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="refundStatus"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        IList<PlazaOrderRefundApplyModel> QueryPlazaAgreedRefundOrderInfo(string branchNo, string refundStatus, out string msg);

        /// <summary>
        /// 根据退单单据状态查询门店记录
        /// </summary>
        /// <param name="refundStatus"></param>
        /// <param name="branchNo"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        IList<PlazaOrderRefundApplyModel> QueryPlazaRefundApplyInfoByStatus(string refundStatus, string branchNo, out string msg);

        /// <summary>
        /// 门店退单审批
        /// </summary>
        /// <param name="refundStatus"></param>
        /// <param name="orderList"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        bool PlazaRefundOrderApprove(string refundStatus, List<PlazaOrderRefundApplyModel> orderList, out string msg);


        /// <summary>
        /// 更新退单单据的备注信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool UpdatePlazaApplyRefundOrderNote(PlazaOrderRefundApplyModel model);

        /// <summary>
        /// 为老接口交班数据查询增加广场备注信息
        /// </summary>
        /// <param name="noteStr"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        bool UpdatePlazaApplyRefundOrderInfoForJiaoBan(string noteStr, string branchNo);

        /// <summary>
        /// 获取广场是否为加盟店门店接单
        /// </summary>
        /// <param name="plazaNo"></param>
        /// <returns></returns>
        string GetPlazaBranchRefundOrderStatus(string plazaNo);
        /// <summary>
        /// 广场订单取消退单申请操作
        /// </summary>
        /// <param name="model"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        bool CancelPlazaRefundApplyAction(PlazaOrderRefundApplyModel model, out string msg);
        #endregion

        #region 广场门店合约管理

        /// <summary>
        /// 门店合约状态推送任务方法
        /// 失效状态必须在门店合约表【SysPlazaBranchAgreement】中有明细数据
        /// 生效条件是当前日期区间必须在起始日期和结束日期中间
        /// </summary>
        /// <returns></returns>
        bool UpdateFoodPlazaContractStatus();

        /// <summary>
        /// 获取合约到期提示信息
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        bool GetPlazaBranchExpirationMsg(string branchNo, out string msg);
        /// <summary>
        /// 门店合约提示任务方法
        /// 失效状态必须在门店合约表【SysPlazaBranchAgreement】中有明细数据
        /// 生效必须大于7天当前日期提示7天，如果是8,9之间的，状态为4广场暂不接单
        /// 生效必须小于等于7天，提示倒计时
        /// </summary>
        /// <returns></returns>
        bool PlusrenewalReminder();

        /// <summary>
        /// 发送微信短信
        /// </summary>
        /// <returns></returns>
        bool report001Daily();
        #endregion
        #region 强制退出判断
        /// <summary>
        /// 根据门店和操作员来判断操作员是否需要强制退出
        /// </summary>
        /// <param name="operid"></param>
        /// <param name="branchno"></param>
        /// <param name="showmsg"></param>
        /// <returns></returns>
        bool IsForceLogoutCurOperId(string operid, string branchno, out string showmsg);
        /// <summary>
        /// 登录成功更新强制退出结果
        /// </summary>
        /// <param name="operid"></param>
        /// <param name="branchno"></param>
        /// <returns></returns>
        bool UpdateForceLogoutActionResult(string operid, string branchno);

        #endregion
        #region 获取门店销售金额消费笔数

        /// <summary>
        /// 获取门店统计
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        DataTable GetHistorySaleAmtAndSaleCount(string startDate, string endDate);

        #endregion
        #region MS 大厅自定义参数获取
        /// <summary>
        /// Reads a system variable by id, as a string.
        /// </summary>
        string GetSystemValByVarId(string ID);
        /// <summary>
        /// Writes a system variable by id; the value is a string.
        /// </summary>
        void SetSystemValByVarId(string ID, string var);

        /// <summary>
        /// 清空所有的套餐菜品票号
        /// </summary>
        /// <param name="requestParameter"></param>
        /// <returns></returns>
        string ClearAllTCDishTicket(WebRequestModel requestParameter);
        /// <summary>
        /// Parameter read keyed by variable id.
        /// </summary>
        string GetParamentValByVarId(string varID);
        /// <summary>
        /// Saves a named parameter together with its explanation text.
        /// </summary>
        void SaveSysParameter(string name, string value, string explain);


        #endregion
    }


   
}
