using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Distribution;
using EVMETOR.Food.Middleware.Models.BaseData;
using EVMETOR.Food.Middleware.Models.Pur;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.Distribution
{
    /// <summary>
    /// Branch ordering through to delivery: progress queries, head-office processing, requirement
    /// lists, delivery plans and out sheets, difference sheets, bill checks and the merge-and-save
    /// screen. Sheets are mostly addressed by sheet number and branch number together, so the same
    /// sheet number may appear for more than one branch.
    /// </summary>
    public interface IChainMasterService
    {
        /// <summary>
        /// 进度查询
        /// </summary>
        /// <param name="rangeFilter">时间段</param>
        /// <returns></returns>
        IList<ChainMasterModel> FindBranchEnquiryData(WebRequestModel request);
        /// <summary>
        /// 进度查询汇总
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        IList<ChainCollectMasterModel> FindBranchEnquirySummary(WebRequestModel request);
        /// <summary>
        /// 进度查询明细
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        object GetEnquiryDetail(string sheetNo, string branchNo);
        /// <summary>
        /// 通过订货门店和单号获取配送状态
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        ChainMasterModel GetBranchEnquirySheetByNo(string sheetNo, string branchNo);
        /// <summary>
        /// 总部审核
        /// </summary>
        /// <param name="list"></param>
        WebResponseModel Process(List<Setting> list);
        /// <summary>
        /// 查询反审核的状态
        /// </summary>
        /// <param name="list"></param>
        WebResponseModel ReBack(List<Setting> list);

        /// <summary>
        /// 订货清单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        object RequirementSummary(WebRequestModel request);
        /// <summary>
        /// 订货单明细
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object RepuirementDetail(WebRequestModel parameter);
        /// <summary>
        /// 订货清单汇总转出库
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object RepuirementSummaryToTable(WebRequestModel parameter);
        /// <summary>
        /// 配送计划
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        object FindDeliveryPlanData(WebRequestModel request);
        /// <summary>
        /// 配送计划单查询
        /// </summary>
        /// <param name="sheetNo">单号</param>
        /// <param name="branchNo">门店编号</param>
        /// <returns>SheetNo,AuditFlag,FeeDate配送日期,SupplyStock供应物流中心,SpxBranch供应门店,SpxSheetNo供应订单号,FeeNow生成出库单日期</returns>
        ChainMasterModel GetDeliveryPlanSheet(string sheetNo, string branchNo);
        /// <summary>
        /// 生成配送单
        /// </summary>
        /// <param name="deliveryPlanSheet">配送计划主表</param>
        [LogAttribute]
        WebResponseModel CreateDeliveryOutSheet(ChainMasterModel deliveryPlanSheet);
        /// <summary>
        /// 查询配送单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        object FindDeliveryOutData(WebRequestModel request);
        /// <summary>
        /// 查询配送单
        /// </summary>
        /// <param name="sheetNo">单号</param>
        /// <param name="branchNo">门店编号</param>
        /// <returns>SheetNo,AuditFlag,FeeDate配送日期,SupplyStock供应物流中心,SpxBranch供应门店,SpxSheetNo供应订单号,FeeNow生成出库单日期</returns>
        ChainMasterModel GetDeliveryOutSheet(string sheetNo, string branchNo);
        /// <summary>
        /// 查询配送单
        /// </summary>
        /// <param name="sheetNo">单号</param>
        /// <param name="branchNo">门店编号</param>
        /// <returns>SheetNo,AuditFlag,FeeDate配送日期,SupplyStock供应物流中心,SpxBranch供应门店,SpxSheetNo供应订单号,FeeNow生成出库单日期</returns>
        ChainMasterModel GetDeliveryOutSheetBySheetNo(string sheetNo, string branchNo);
        /// <summary>
        /// 新增配送单
        /// </summary>
        /// <param name="deliveryOutSheet">配送主单</param>
        [LogAttribute]
        WebResponseModel AddDeliveryOutSheet(ChainMasterModel deliveryOutSheet);
        /// <summary>
        /// 修改配送单
        /// </summary>
        /// <param name="deliveryOutSheet">配送主单</param>
        [LogAttribute]
        WebResponseModel ModifyDeliveryOutSheet(ChainMasterModel deliveryOutSheet);
        /// <summary>
        /// 批量审核配送单 
        /// </summary>
        /// <param name="list">配送单号</param>
        [LogAttribute]
        WebResponseModel BatchAuditDeliveryOutSheet(List<ChainMasterModel> list);
        /// <summary>
        /// 判断是不是财管员或者总管 
        /// </summary>
        /// 
        WebResponseModel isCGY();
        /// <summary>
        /// 查询用户是不是财管员
        /// </summary>
        /// <returns></returns>
        WebResponseModel getCGY();
        /// <summary>
        /// 批量审核配送单 
        /// </summary>
        /// <param name="list">配送单号</param>
        [LogAttribute]
        WebResponseModel BatchFinanceAuditDeliverySheet(List<ChainMasterModel> list);
        /// <summary>
        /// 审核配送单
        /// </summary>
        /// <param name="model">配送单</param>
        /// <param name="BatchFlag">批量审核的判断，FALSE:当前操作为批量审核</param>
        [LogAttribute]
        WebResponseModel AuditDeliveryOutSheet(ChainMasterModel model, bool loadData = true, bool BatchFlag = false);
        /// <summary>
        /// 财管审核配送单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        WebResponseModel FinanceAuditDeliverySheet(ChainMasterModel model);
        /// <summary>
        /// 财管反审核配送单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        WebResponseModel FinanceUnAuditDeliverySheet(ChainMasterModel model);
        /// <summary>
        /// 设置价格月份
        /// </summary>
        /// <param name="sheetNO"></param>
        /// <param name="month"></param>
        /// <returns></returns>
        WebResponseModel setMonth(string sheetNO, string month);
        /// <summary>
        /// 删除相关配送单
        /// </summary>
        /// <param name="sheetno"></param>
        /// <returns>true 配送单未审核 false:已经审核</returns>
        bool DeleteItems(string sheetno);
        /// <summary>
        /// 配送单财务审核查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        object GetDeliveryFinanceData(WebRequestModel request);
        /// <summary>
        /// 保存实盘数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        WebResponseModel sp(StockMasterModel model);

        #region 配送差异单

        /// <summary>
        /// 单据查询
        /// </summary>
        /// <param name="request">前台查询条件</param>
        /// <returns></returns>
        IList<ChainMasterModel> FindDeliveryDifferenceData(WebRequestModel request);
        /// <summary>
        /// 通过单号与订货门店编号查询配送差异单
        /// </summary>
        /// <param name="sheetNo">配送差异单单号</param>
        /// <param name="branchNo">门店编号</param>
        /// <returns></returns>
        ChainMasterModel GetDeliveryDifferenceSheet(string sheetNo, string branchNo);
        /// <summary>
        /// 配送差异单修改
        /// </summary>
        /// <param name="differenceSheet">配送差异主单</param>
        [LogAttribute]
        WebResponseModel ModifyDeliveryDifferenceSheet(ChainMasterModel differenceSheet);
        /// <summary>
        /// 配送差异单批量审核
        /// </summary>
        /// <param name="differenceSheet">审核配送主单</param>
        [LogAttribute]
        WebResponseModel AuditDeliveryDifferenceSheet(ChainMasterModel differenceSheet);

        #endregion

        #region 对账
       
        /// <summary>
        /// Bill check and uncheck work on the same model and both carry LogAttribute, so they are
        /// paired: an uncheck reverses a check.
        /// </summary>
        [LogAttribute]
        WebResponseModel BillCheck(ChainMasterModel model);
        /// <summary>
        /// Reverses BillCheck for the given sheet.
        /// </summary>
        [LogAttribute]
        WebResponseModel BillUnCheck(ChainMasterModel model);
        #endregion

        #region 单据生成与查询
        /// <summary>
        /// 单据查询归并保存界面 获取要配送的单数据 return data 包含的datatable：sheetNo,reviewFlag,auditFlag,branchno,depictno,supplystock,billdate,feedate,month,disremark,operator,incrser,statusflag,rechecker,sspxno，submodel,submodeldate,USERNAME
        /// </summary>
        /// <param name="sheetNo">订货单号</param>
        /// <param name="branchNo">门店编号</param>
        /// <returns></returns>
        WebResponseModel GetSingleProcessSheet(string sheetNo, string branchNo);

        /// <summary>
        /// 单据查询归并保存界面 获取要配送的单数据 return IList<ChainDetailModel>
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        IList<ChainDetailModel> GetSingleProcessSheet(WebRequestModel request);

        /// <summary>
        /// 单据查询归并保存界面保存操作
        /// </summary>
        /// <param name="sheet">单据实体哭</param>
        /// <returns></returns>
        WebResponseModel SingleProcessSave(ChainMasterModel sheet);
        /// <summary>
        /// 单据查询归并保存界面保存操作
        /// </summary>
        /// <param name="sheets">单据实体哭</param>
        /// <returns></returns>
        [LogAttribute]
        WebResponseModel SingleProcessSave(List<ChainMasterModel> sheets, string isCreateLinLiaoSheet = "0");

        /// <summary>
        ///  单据查询配送单关闭 获取配送单 查询到配送主单的DISTINCT STORE_NO配送门店编号，DIST_TIME配送日期，original订货单号，DIST_NO配送仓，Supply供应物流中心
        /// </summary>
        /// <param name="sheetNo">订单编号</param>
        /// <param name="branchNo">门店编号</param>
        /// <returns></returns>
        ChainMasterModel GetDeliveryOutReport(string sheetNo, string branchNo);
        /// <summary>
        /// 查询配送单
        /// </summary>
        /// <param name="request">配送单查询参数</param>
        /// <returns>sheetNo,branchno,distNo,provide,remarks,invidate,deliverDate,confirmDate,deliverTime,dispatcher,billDate,depictNo,delvDate,area,attn,tel,extra,tag</returns>
        List<ChainDetailModel> FindBranchEnquiryDataBatch(WebRequestModel request);

        /// <summary>
        /// 获取物料的规格名称
        /// </summary>
        /// <returns>物料编号 物料名称 物料规格名称</returns>
        string GetSpec();

        /// <summary>
        /// 查询物料配送单打印界面门店条件列表
        /// </summary>
        /// <param name="request">request.DTParameters包括StartDate（开始日期），EndDate（结束日期），BranchGrpNo（门店组编号）</param>
        /// <returns></returns>
        IList<BranchInfoModel> GetBranchList(WebRequestModel request);

        // 单据查询更新界面所有基础数据
        WebResponseModel GetEnquiryProcessBaseData(string dcno);


        #endregion

        /// <summary>
        /// Loads one order sheet by sheet number and branch number, like the other single-sheet
        /// queries.
        /// </summary>
        WebResponseModel GetYHSheetDetail(string sheetNo, string branchNo);//获取要货单单据数据
    }
}
