using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Distribution;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.Business.Distribution
{
    /// <summary>
    /// 要退货查询
    /// </summary>
    public interface IRefundsService
    {
        /// <summary>
        /// 显示表单上数据  
        /// </summary>
        /// <param name="requestParameter">查询参数</param>
        /// <param name="listPageType">按部分查询</param>
        /// <returns></returns>
        IList<ChainMasterModel> FindList(WebRequestModel requestParameter, ChainMasterPage listPageType);

        /// <summary>
        /// 通过单据编号和门店编号查询退货明细
        /// </summary>
        /// <param name="sheetNo">单据编号</param>
        /// <param name="branchNo">门店编号</param>
        /// <returns></returns>
        ChainMasterModel GetModelById(string sheetNo, string branchNo);
        /// <summary>
        /// 总店退货查询处理
        /// </summary>
        /// <param name="list">处理数据</param>
        WebResponseModel Process(List<Setting> list);
        /// <summary>
        /// 2017-4-11总店退货  过账
        /// </summary>
        /// <param name="requestParameter"></param>
        /// <returns></returns>
        WebResponseModel ProcessNew(WebRequestModel requestParameter);
        /// <summary>
        /// 退货处理反审核
        /// </summary>
        /// <param name="list"></param>
        WebResponseModel ReBack(List<Setting> list);
        /// <summary>
        /// 查询明细
        /// </summary>
        /// <param name="sheetNo">编号</param>
        /// <returns></returns>
        object FindDetailList(string sheetNo);
        /// <summary>
        /// 查询单据编号头
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        ChainMasterModel GetRefundsPlanModel(string sheetNo);
        /// <summary>
        /// 获取退货主表
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        IList<ChainDetailModel> GetChainDetailListBySheetNo(string sheetNo, string branchNo);
        /// <summary>
        /// 获取退货主表
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        IList<ChainDetailModel> GetChainDetailListByVoucherNo(string sheetNo);
        /// <summary>
        /// 退货计划新增
        /// </summary>
        /// <param name="model"></param>
        [LogAttribute]
        WebResponseModel PlanAdd(ChainMasterModel model);

        /// <summary>
        /// 查询账单编头
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        ChainMasterModel GetRefundsBillModel(string sheetNo, string branchNo);

        /// <summary>
        /// 获取退货账单主表
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        ChainMasterModel GetRefundsBillBySheetNo(string sheetNo, string branchNo);
        /// <summary>
        /// 退货账单新增
        /// </summary>
        /// <param name="model"></param>
        [LogAttribute]
        WebResponseModel BillAdd(ChainMasterModel model);
        /// <summary>
        /// 退货账单编辑
        /// </summary>
        /// <param name="model"></param>
        [LogAttribute]
        WebResponseModel BillUpdate(ChainMasterModel model);
        /// <summary>
        /// 账单审核
        /// </summary>
        /// <param name="model"></param>
        [LogAttribute]
        WebResponseModel BillCheck(ChainMasterModel model);
        /// <summary>
        /// 批量审核退货单据
        /// </summary>
        /// <param name="model"></param>
        [LogAttribute]
        WebResponseModel BatchAuditRefundsSheet(List<ChainMasterModel> model);
        /// <summary>
        /// 账单反审核
        /// </summary>
        /// <param name="model"></param>
        [LogAttribute]
        WebResponseModel BillUnCheck(ChainMasterModel model);
        /// <summary>
        /// 账作废
        /// </summary>
        /// <param name="model"></param>
        [LogAttribute]
        WebResponseModel BillCancel(ChainMasterModel model);

        /// <summary>
        /// 退货单查询打印
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        ChainMasterModel GetRefundsReport(string sheetNo, string branchNo);
    }
}
