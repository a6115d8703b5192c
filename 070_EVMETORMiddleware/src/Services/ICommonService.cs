/*
 * Declares the common back-office operations an implementation must supply: web authorization by
 * sxid and operator, branch lookups and updates, maintenance jobs, shift and sales reports, plaza
 * refund applications, forced-logout checks and system parameters. Several members report a result
 * as a bool plus an out string message, and C# requires implementations to assign that message on
 * every normal return path. Members mostly take plain strings such as branch, bill and pay
 * numbers, so argument order is not type-checked and must match each signature exactly.
 */
namespace EVMETOR.Middleware.Services
{
    using System;
    using System.Data;
    using System.ServiceModel;
    using System.Collections.Generic;
    using EVMETOR.Middleware.Models.DataTransfer;
    using EVMETOR.Middleware.Models.Pos;
    using EVMETOR.Middleware.Models.Sys;
    using Models;

    /// <summary>
    /// 公共服务
    /// </summary>
    public interface ICommonService
    {
        /// <summary>
        /// The four members below are keyed by sxid, vch_operID or both. They return a model, a
        /// DataTable, a plain object and a success flag respectively, so callers of
        /// GetAuthrizeWebByOperID must cast the object themselves.
        /// </summary>
        OperatorModel AuthrizeWeb(string sxid);
        DataTable GetAuthrizeWeb(string vch_operID, string sxid);
        object GetAuthrizeWebByOperID(string vch_operID);
        bool UpdateAuthrizeWeb(string vch_operID, string sxid);

        /// <summary>
        /// 检查服务器连接
        /// </summary>
        bool CheckConnection();

        /// <summary>
        /// 某部门下是否有门店
        /// </summary>
        bool IsBussinessForDept(string deptNo, string branchNo);

        /// <summary>
        /// 检查用户是否有指定权限
        /// </summary>
        bool CheckUserRight(string OperId, string menuId);
        /// <summary>
        /// Three branch lookups: every branch, the branches tied to one operator id, and a single
        /// branch by its number.
        /// </summary>
        IList<SysCompanyModel> GetServiceBranchs();
        IList<SysCompanyModel> GetServiceBranchsByOperid(string operid);
        SysCompanyModel GetServiceBranchByBranchNo(string branchNo);

        /// <summary>
        /// 保存Dog号
        /// </summary>
        bool UpdateBranchDogno(string branchNo, string dogno);

        /// <summary>
        /// 保存梦思ClientID
        /// </summary>
        bool UpdateBranchMSClientID(string branchNo, string msClientId);

        /// <summary>
        /// 服务器时间
        /// </summary>
        string GetSqlServerTime();

        /// <summary>
        /// 门店Pos库密码
        /// </summary>
        string GetPosDbPwd(string branchNo);

        /// <summary>
        /// 连接字符串
        /// </summary>
        string GetConnectioString();

        /// <summary>
        /// 客设客户端上传菜品点击次数数据，上传成功后删除下发数据
        /// </summary>
        bool UploadHitCount(List<PUploadModel> list, string branchno);

        /// <summary>
        /// 修复当前门店的库存
        /// </summary>
        void RepairWarehouseInfo(string branchNO);
        
        /// <summary>
        /// 删除历史数据
        /// </summary>
        /// <returns></returns>
        bool DeleteHistoryData();

        /// <summary>
        /// 生成会员头文件印刷页数据
        /// </summary>
        /// <returns></returns>
        bool GenerateVIPHeadPageData();

        /// <summary>
        /// 推送卡券提醒通知
        /// </summary>
        /// <returns></returns>
        bool PushExpiredTicketRemind();

        /// <summary>
        /// 修正会员办卡门店，会员手机号所在门店为办卡门店
        /// </summary>
        /// <returns></returns>
        bool UpdateMemberSendCardBranch();

        /// <summary>
        /// 执行月结数据
        /// </summary>
        /// <returns>成功失败</returns>
        bool ExecAsyncMonthSettle();

        /// <summary>
        /// 获取餐厅交班表 (集团汇总)
        /// </summary>
        /// <param name="branchNo">门店编码</param>
        /// <param name="begin">开始时间</param>
        /// <param name="end">结束时间</param>
        /// <param name="IsDaySum">是否按天汇总：True--》是  False--》否</param>
        /// <returns></returns>
        IList<BusinessSheetModel> GetBusinessSheets(string branchNo, DateTime begin, DateTime end, bool IsDaySum);

        /// <summary>
        /// Returns a success flag and passes a message out. Because msg is an out parameter, it
        /// always holds a value when the method returns normally.
        /// </summary>
        bool PlazaRefundApplyAction(Models.PlazaOrderRefundApplyModel model, out string msg);

        /// <summary>
        /// The lookups below take the branch number first, then a bill number, a pay number or
        /// both, all as strings.
        /// </summary>
        OrderMasterModel GetOrderMasterModelByBillNo(string branchNo, string billNo);
        OrderMasterModel GetOrderMasterModelByPayNo(string branchNo, string billNo, string payNo);

        CheckoutMasterModel GetCheckOutMaster(string branchNo, string payNo);
        /// <summary>
        /// Returns every checkout master of one bill, whereas GetCheckOutMaster returns a single
        /// one by pay number.
        /// </summary>
        List<CheckoutMasterModel> GetAllCheckOutMaster(string branchNo, string billNo);

        UTogoModel GetTogoModel(string branchNo, string billNo);

        UTogoModel GetTogoModelByPayNo(string branchNo, string payNo);

        Models.PlazaOrderRefundApplyModel QueryPlazaRefundApplyInfoByPK(string branchNo, string payNo, out string msg);

        /// <summary>
        /// This member takes the refund status before the branch number, while
        /// QueryPlazaAgreedRefundOrderInfo takes them the other way round, so positional string
        /// arguments must follow each signature.
        /// </summary>
        IList<Models.PlazaOrderRefundApplyModel> QueryPlazaRefundApplyInfo(string refundStatus, string branchNo, out string msg);

        IList<Models.PlazaOrderRefundApplyModel> QueryPlazaAgreedRefundOrderInfo(string branchNo, string refundStatus, out string msg);

        IList<Models.PlazaOrderRefundApplyModel> QueryPlazaRefundApplyInfoByStatus(string refundStatus, string branchNo, out string msg);

        /// <summary>
        /// Takes the target status and a concrete List of refund models, and answers with one flag
        /// and one message for the whole list.
        /// </summary>
        bool PlazaRefundOrderApprove(string refundStatus, System.Collections.Generic.List<Models.PlazaOrderRefundApplyModel> orderList, out string msg);

        bool UpdatePlazaApplyRefundOrderNote(Models.PlazaOrderRefundApplyModel model);

        bool UpdatePlazaApplyRefundOrderInfoForJiaoBan(string noteStr, string branchNo);

        string GetPlazaBranchRefundOrderStatus(string plazaNo);

        bool CancelPlazaRefundApplyAction(Models.PlazaOrderRefundApplyModel model, out string msg);

        /// <summary>
        /// This and the following parameterless jobs report only success or failure.
        /// </summary>
        bool UpdateFoodPlazaContractStatus();

        bool GetPlazaBranchExpirationMsg(string branchNo, out string msg);

        bool PlusrenewalReminder();

        bool report001Daily();

        /// <summary>
        /// Start and end dates arrive as strings, so their format is whatever the implementation
        /// parses.
        /// </summary>
        DataTable GetHistorySaleAmtAndSaleCount(string startDate, string endDate);

        /// <summary>
        /// 判断特定接口是否需要强制退出
        /// </summary>
        /// <param name="operid"></param>
        /// <param name="branchno"></param>
        /// <param name="showmsg">返回信息</param>
        /// <returns></returns>
        bool IsForceLogoutCurOperId(string operid, string branchno, out string showmsg);

        /// <summary>
        /// 更新某店下某个操作员为已强制退出 (endlastlogdate强制退出原因)
        /// </summary>
        /// <param name="operid"></param>
        /// <param name="branchno"></param>
        /// <returns></returns>
        bool UpdateForceLogoutActionResult(string operid, string branchno);

        /// <summary>
        /// Reads one system parameter value by name; SaveSysParms writes such a value and reports
        /// whether it succeeded.
        /// </summary>
        string GetSysParmsValue(string parmsName);

        bool SaveSysParms(string parmsName, string value);

    }
}
