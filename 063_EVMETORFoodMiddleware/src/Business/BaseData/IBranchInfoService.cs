using EVMETOR.Core.Data;
using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.Business.BaseData
{
    /// <summary>
    /// Contract for branch data, branch groups, mall leases and their fees, mobile-ordering
    /// settings and branch payment settings. Methods marked [Log] carry the Log attribute, so any
    /// interception keyed on that attribute applies only to them.
    /// </summary>
    public interface IBranchInfoService
    {
        /// <summary>
        /// 获取所有门店信息
        /// </summary>
        /// <returns></returns>
        IList<BranchInfoModel> GetAllBranchInfo(bool IsFilterBranchData = false);
        /// <summary>
        /// Returns the edit permissions of the given operator as a list of integer codes.
        /// </summary>
        List<int> GetCurrUserEditPermission(string operid);
        /// <summary>
        /// AddBranchGroup, EditBranchGroup, AddBranchGroupInfo and DeleteBranchGroup all take the
        /// same BranchGroup model and report their outcome through WebResponseModel rather than by
        /// throwing.
        /// </summary>
        WebResponseModel AddBranchGroup(BranchGroup request);
        WebResponseModel EditBranchGroup(BranchGroup request);
        WebResponseModel AddBranchGroupInfo(BranchGroup request);
        WebResponseModel DeleteBranchGroup(BranchGroup request);

        /// <summary>
        /// 获取当前用户门店数据
        /// </summary>
        /// <returns>数据集合</returns>
        IList<BranchInfoModel> GetCurrentUserBranchData(bool isStop=false);

        /// <summary>
        /// Same optional isStop flag as GetCurrentUserBranchData, with false as the default.
        /// </summary>
        IList<BranchInfoModel> GetCurrentUserBranchDataIsDc(bool isStop = false);

        /// <summary>
        /// Takes the request model along with the isStop flag, which defaults to false.
        /// </summary>
        IList<BranchInfoModel> GetCurrentUsertoDCenterBranchData(WebRequestModel request, bool isStop = false);
        /// <summary>
        /// Takes the same parameters as GetCurrentUsertoDCenterBranchData.
        /// </summary>
        IList<BranchInfoModel> GetCurrentUsertoDCenterBranchData2(WebRequestModel request, bool isStop = false);

        /// <summary>
        /// 创建门店
        /// </summary>
        /// <param name="model">门店model</param>
        /// <returns></returns>
        [Log]
        WebResponseModel SaveBranchInfo(BranchInfoModel model);

        /// <summary>
        /// 修改门店
        /// </summary>
        /// <param name="model">门店model</param>
        /// <returns></returns>
        [Log]
        WebResponseModel ModifyBranchInfo(BranchInfoModel model);
        /// <summary>
        /// 删除门店
        /// </summary>
        /// <param name="model">门店model</param>
        /// <returns></returns>
        [Log]
        WebResponseModel DeleteBranchInfo(BranchInfoModel model);

        /// <summary>
        /// 获取操作人员的对应门店的权限
        /// </summary>
        /// <param name="operID"></param>
        /// <param name="isContain"></param>
        /// <returns></returns>
        DataTable GetOperBranch(string operID, bool isContain);
        /// <summary>
        /// 获取门店树节点目录
        /// </summary>
        /// <returns></returns>
        object GetBranchTreeData(string dcNo = "", bool isFilter = false);
        /// <summary>
        /// 门店区域树
        /// </summary>
        /// <returns></returns>
        object GetBranchAreaTreeData(string dcNo = "", bool isFilter = false);
        /// <summary>
        /// 门店分组树
        /// </summary>
        /// <returns></returns>
        object GetBranchGroupTreeData();

        /// <summary>
        /// 标记外送/自提/微点餐
        /// </summary>
        /// <param name="model">门店model</param>
        /// <returns></returns>
        [Log]
        WebResponseModel MarkSetingSave(List<BranchInfoModel> markList);

        /// <summary>
        /// 设置余量
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel LimitSeriesSetingSave(List<BranchInfoModel> markList);


        /// <summary>
        /// 获取门店账户相关信息
        /// </summary>
        /// <param name="search"></param>
        /// <returns></returns>
        IList<BranchInfoModel> GetCreditBranchList(string search);
        /// <summary>
        /// 门店账户信息保存
        /// </summary>
        /// <param name="creditList"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel CreditSetingSave(List<BranchInfoModel> creditList);


        /// <summary>
        /// Takes a branch number; calculateOverdraft defaults to false, so callers that need the
        /// overdraft figure must pass true.
        /// </summary>
        BranchInfoModel GetModelById(string branchNo, bool calculateOverdraft = false);
        /// <summary>
        /// 获取门店信息
        /// <para>不包含DC</para>
        /// </summary>
        /// <returns></returns>
        IList<BranchInfoModel> GetBranchInfo();

        /// <summary>
        /// 获取所有门店和DC
        /// <para>与网页上获取门店方法不同</para>
        /// </summary>
        /// <returns></returns>
        DataTable GetBranchAndDC();

        /// <summary>
        /// 获取当前用户门店供允许叫货的门店选择
        /// </summary>
        /// <returns></returns>
        IList<BranchInfoModel> GetBranchInfoCurrentUser();

        /// <summary>
        /// 获取门店信息 
        /// </summary>
        /// <returns></returns>
        IList<BranchInfoModel> GetBranchInfoType();

        /// <summary>
        /// Returns BranchInfoModel items, like the other branch lookups.
        /// </summary>
        IList<BranchInfoModel> GetPaymentCodeBranchInfo();

        /// <summary>
        /// 获取所有代理门店信息
        /// </summary>
        /// <returns></returns>
        IList<BranchInfoModel> GetBranchAgentInfo();
        /// <summary>
        /// 获取所有直营门店的信息,包括已停用和未停用的门店
        /// </summary>
        /// <returns></returns>
        IList<BranchInfoModel> GetBranchInfo_Micro();
        /// <summary>
        /// 通过操作人和查询条件获取相关门店
        /// </summary>
        /// <param name="search">查询条件(为空则获取操作人所包含的所有门店)</param>
        /// <param name="operId">操作人Id</param>
        /// <returns></returns>
        IList<BranchInfoModel> GetBranchByOper(WebRequestModel request, string operId, string search, string brand, string area, string changeMode);

        /// <summary>
        /// 通过门店编号获取门店名称
        /// </summary>
        /// <param name="nos">门店编号</param>
        /// <returns></returns>
        string GetBranchNames(string nos);
        /// <summary>
        /// Takes the same nos string as GetBranchNames but returns a dictionary from string to
        /// string instead of one joined string.
        /// </summary>
        Dictionary<string, string> GetBranchNameByNos(string nos);
        /// <summary>
        /// 获取门店数据
        /// <para>包括须知、通知、告警、收入、成本</para>
        /// </summary>
        /// <param name="bussnessDate">营业日</param>
        /// <param name="branchNo">门店</param>
        /// <returns></returns>
        object GetBranchIndexData(DateTime bussnessDate, string branchNo);

        /// <summary>
        /// 通过时间段、门店获取图表数据
        /// </summary>
        /// <param name="bussnessDate">营业日</param>
        /// <param name="dayLength">长度天</param>
        /// <param name="branchNo">门店编号</param>
        /// <returns></returns>
        DataTable BranchIndexChartData(DateTime bussnessDate, int dayLength, string branchNo);
        /// <summary>
        /// 门店清机
        /// </summary>
        /// <returns></returns>
        object GetBranchForCheck();

        /// <summary>
        /// isOpen chooses which of the two check operations runs on the given branch.
        /// </summary>
        WebResponseModel BranchCheckOper(string branchNo, bool isOpen);

        /// <summary>
        /// 加盟店欠款账户提醒
        /// </summary>
        /// <returns></returns>
        object FranchiseDueToRemind();

        #region 商圈专区接口服务
        /// <summary>
        /// 创建报价信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        WebResponseModel SavePlazaInfo(PlazaInfoModel model);
        /// <summary>
        /// 修改报价信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        WebResponseModel ModifyPlazaInfo(PlazaInfoModel model);
        /// <summary>
        /// 删除报价信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        WebResponseModel DeletePlazaInfo(PlazaInfoModel model);

        /// <summary>
        /// 查询商圈清单
        /// </summary>
        /// <param name="requestModel"></param>
        /// <returns></returns>
        IList<PlazaInfoModel> GetPlazaInfo(WebRequestModel requestModel);

        /// <summary>
        /// Takes the same request model as GetPlazaInfo but returns BranchInfoModel items.
        /// </summary>
        IList<BranchInfoModel> GetPlazaBranchInfo(WebRequestModel requestModel);

        /// <summary>
        /// The single string parameter is named requestModel.
        /// </summary>
        PlazaInfoModel GetPlazaInfoByNo(string requestModel);


        /// <summary>
        /// 创建合同
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        WebResponseModel SavePlazaContract(PlazaLeaseContractInfoModel model);
        /// <summary>
        /// 修改合同
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        WebResponseModel ModifyPlazaContract(PlazaLeaseContractInfoModel model);

        /// <summary>
        /// Both contract number and status are passed as strings.
        /// </summary>
        WebResponseModel UpdatePlazaContractSatus(string contractNo, string status);
        /// <summary>
        /// 查询合同信息
        /// </summary>
        /// <param name="requestModel"></param>
        /// <returns></returns>
        IList<PlazaLeaseContractInfoModel> GetPlazaContractInfoByBranchNo(WebRequestModel requestModel);
        /// <summary>
        /// Looks up a single contract by its contract number.
        /// </summary>
        PlazaLeaseContractInfoModel GetPlazaContractInfoByContractNo(string contractNo);


        /// <summary>
        /// 保存合同佣金结算信息
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        WebResponseModel SaveContractCommissionDetail(IList<PlazaCommissionDetailInfoModel> list);
        /// <summary>
        /// A commission detail row is identified by contract number together with flowID; neither
        /// alone is enough.
        /// </summary>
        WebResponseModel DeleteContractCommissionDetailByPK(string contractNo, int flowID);


        /// <summary>
        /// 保存合同附属信息
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        WebResponseModel SaveContractAppendices(IList<PlazaLeaseContractAppendicesModel> list);
        /// <summary>
        /// An appendix row is identified by contract number together with flowID.
        /// </summary>
        WebResponseModel DeleteContractAppendicesByPK(string contractNo, int flowID);


        /// <summary>
        /// 查询合同信息以及合同结算信息
        /// </summary>
        /// <param name="requestModel"></param>
        /// <returns></returns>
        IList<BranchInfoModel> GetPlazaBranchInfoContainsContractNo(WebRequestModel requestModel);
        /// <summary>
        /// 获取门店的结算周期信息
        /// </summary>
        /// <param name="requestModel"></param>
        /// <returns></returns>
        IList<PlazaBranchContractSettlementModel> QueryPlazaBranchCheckoutCycleInfoByBranchNo(WebRequestModel requestModel);

        /// <summary>
        /// 保存/修改门店费用表
        /// flowid=-1或者费用单号为空保存
        /// 都不是0:修改
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        WebResponseModel SaveBranchExpenses(PlazaBranchExpensesModel model);


        /// <summary>
        /// 作废对应的门店费用表记录
        /// </summary>
        /// <param name="expensesNo"></param>
        /// <returns></returns>
        WebResponseModel InvalidExpensesRecordByPk(string expensesNo, string contractNo, string branchNo, decimal amt);


        /// <summary>
        /// 查询门店待支付费用表的信息
        /// </summary>
        /// <param name="requestModel"></param>
        /// <returns></returns>
        IList<PlazaBranchExpensesModel> GetPlazaBranchExpensesInfo(WebRequestModel requestModel);

        /// <summary>
        /// 依合同编号查询对应的佣金信息
        /// </summary>
        /// <param name="contractNo"></param>
        /// <returns></returns>
        IList<PlazaCommissionDetailInfoModel> QueryContractCommissionDetailByContractNo(string contractNo);

        /// <summary>
        /// 查询门店指定合同的指定结算周期的经营数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        IList<PlazaBranchBusinessDataModel> QueryPlazaBranchBussinessDetail(PlazaBranchContractSettlementModel model);

        /// <summary>
        /// 保存支付共享费用信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        WebResponseModel SaveContractSettlementInfo(PlazaBranchContractSettlementModel model);

        /// <summary>
        /// Takes status first, then settlement pay number, then contract number; all three are
        /// strings, so the compiler will not catch a swapped argument.
        /// </summary>
        WebResponseModel UpdateContractSettlementInfoStatus(string status, string settlementPayno, string contractNo);


        /// <summary>
        /// 查询门店的对账信息
        /// </summary>
        /// <param name="requestModel"></param>
        /// <returns></returns>
        IList<PlazaBranchAccountManagementModel> QueryPlazaBranchAccountManagePayInfo(string branchNo, DateTime dtBegin, DateTime dtEnd);

        /// <summary>
        /// 查询门店账户管理所需的费用明细和结算信息汇总
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="dtBegin"></param>
        /// <param name="dtEnd"></param>
        /// <returns></returns>
        IList<PlazaBranchAccountExpensesModel> GetPlazaBranchExpensesDetailAndContractCheckoutInfo(string branchNo, DateTime dtBegin, DateTime dtEnd);

        /// <summary>
        /// 保存商家支付记录
        /// </summary>
        /// <param name="objModel"></param>
        /// <returns></returns>
        WebResponseModel SaveBranchAccountPayInfo(PlazaBranchAccountManagementModel objModel);


        /// <summary>
        /// SavePlazaExpensesInfo, UpdatePlazaExpensesRecordStatus and QueryPlazaExpensesInfo handle
        /// the expense records of a mall.
        /// </summary>
        WebResponseModel SavePlazaExpensesInfo(PlazaExpensesInfoModel objModel);

        /// <summary>
        /// The record to update is chosen by flowid alone.
        /// </summary>
        WebResponseModel UpdatePlazaExpensesRecordStatus(int flowid);

        /// <summary>
        /// Filters by mall number and by the dtBegin to dtEnd date range.
        /// </summary>
        IList<PlazaExpensesInfoModel> QueryPlazaExpensesInfo(string plazaNo,DateTime dtBegin,DateTime dtEnd);

        /// <summary>
        /// Uses the same mall number and date range parameters as QueryPlazaExpensesInfo.
        /// </summary>
        IList<PlazaProfitInfoModel> GetPlazaProfitStatisticsInfo(string plazaNo,DateTime dtBegin, DateTime dtEnd);

        /// <summary>
        /// 门店财务统计-门店支付费用明细
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="dtBegin"></param>
        /// <param name="dtEnd"></param>
        /// <returns></returns>
        IList<PlazaBranchFinancialDetailInfoModel> GetPlazaBranchFinancialDetailInfo(string branchNo, DateTime dtBegin, DateTime dtEnd);

        /// <summary>
        /// Takes a mall number, whereas GetPlazaBranchFinancialDetailInfo takes a branch number.
        /// </summary>
        IList<PlazaBranchFinancialTotalInfoModel> GetPlazaBranchFinancialTotalInfo(string plazaNo, DateTime dtBegin, DateTime dtEnd);
        #endregion
        /// <summary>
        /// 微餐厅门店点餐访问地址
        /// </summary>
        /// <param name="branchno"></param>
        /// <returns></returns>
        string GetWctBranchUrl(string branchno, ref string err);

        /// <summary>
        /// 微餐厅门店配置信息
        /// </summary>
        /// <param name="branchno"></param>
        /// <returns></returns>
        WCTBranchModel GetWCTBranchMode(string branchno, ref string err);

        /// <summary>
        /// 保存微餐厅配置信息
        /// </summary>
        /// <param name="branch_no"></param>
        /// <param name="wct_shopmode"></param>
        /// <param name="wct_paymode"></param>
        /// <param name="wct_fastmode"></param>
        /// <param name="wct_qucantip"></param>
        /// <param name="wct_isempcheck"></param>
        /// <param name="is_stop_accept_order"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        bool SaveWctBranchMode(string branch_no, string wct_shopmode, string wct_paymode, string wct_fastmode, string wct_qucantip, string wct_isempcheck, string is_stop_accept_order, out string msg);

        /// <summary>
        /// Errors come back through the ref err parameter instead of an exception, so callers must
        /// check err as well as the result.
        /// </summary>
        string CreateWCTBranchQrSj(string branch_no, string dic_path, ref string err);

        /// <summary>
        /// Errors come back through ref err. baseurl is given by the caller.
        /// </summary>
        string CreateWCTBranchQr(string branch_no,string baseurl,ref string err);

        /// <summary>
        /// DownWCTBranchQr and DownWCTBranchQrSj pair with CreateWCTBranchQr and
        /// CreateWCTBranchQrSj and take the same base URL or path argument, but report through
        /// WebResponseModel.
        /// </summary>
        WebResponseModel DownWCTBranchQr(string branch_no,string baseurl);
        WebResponseModel DownWCTBranchQrSj(string branch_no, string dic_path);

        /// <summary>
        /// Scoped to one branch and one table number.
        /// </summary>
        WebResponseModel ClearWCTBranchQrSj(string branchno,string tableno);

        /// <summary>
        /// 微餐厅门店信息
        /// </summary>
        /// <param name="queryParameter"></param>
        /// <returns></returns>
        IList<BranchInfoModel> GetWCTBranchInfo(WebRequestModel queryParameter);

        /// <summary>
        /// 保存门店支付设置
        /// </summary>
        /// <param name="branchno"></param>
        /// <param name="wct_zalreno_id"></param>
        /// <param name="wct_wxpayId"></param>
        /// <param name="zalreno_id"></param>
        /// <param name="cloud_unionpay_shopid"></param>
        /// <returns></returns>
        WebResponseModel SaveBranchPaySetting(string branchno, string wct_zalreno_id, string wct_wxpayId, string zalreno_id, string cloud_unionpay_shopid);

        /// <summary>
        /// 全平台批量修改支付设置
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        WebResponseModel SaveBranchPaySetting(DataTable dt);

        /// <summary>
        /// Returns one branch's pay settings as an untyped DataTable, so callers read columns by
        /// name.
        /// </summary>
        DataTable GetBranchPayInfo(string branchno);

        /// <summary>
        /// Returns the list form as a DataTable, whereas GetCopyBranchPayInfoList returns models.
        /// </summary>
        DataTable GetBranchPayInfoList(WebRequestModel request);
        IList<BranchInfoModel> GetCopyBranchPayInfoList(WebRequestModel request);
        /// <summary>
        /// Takes the copyBranch number first, then the target branchNo; both are strings, so
        /// swapping them still compiles.
        /// </summary>
        WebResponseModel SaveCopayBranchPaySetting(string copyBranch, string branchNo);

        /// <summary>
        /// 获取所有门店分组
        /// </summary>
        /// <returns></returns>
        IList<BranchGroup> GetBranchGroup();
        /// <summary>
        /// Lookup by group number.
        /// </summary>
        IList<BranchGroup> GetBranchGroupInfo(string branchGroupNo);
        /// <summary>
        /// Also takes a Type string besides the group number.
        /// </summary>
        IList<BranchGroup> GetBranchGroupInfoAll(string branchGroupNo,string Type);
        /// <summary>
        /// Returns a DataTable for one branch.
        /// </summary>
        DataTable GetPosIpInfo(string branchno);
    }
}
