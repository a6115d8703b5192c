using EVMETOR.Core.Data;
using System.Collections.Generic;
using System.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;
using EVMETOR.Food.Middleware.Models.Processing;

namespace EVMETOR.Food.Middleware.Business.Processing
{
    /// <summary>
    /// Service contract for wash-cut preparation sheets and the planned versus actual production
    /// reports for semi-finished goods.
    /// </summary>
    public interface IProcessingService
    {
        #region 洗切配制单操作

        /// <summary>
        /// 获取洗切配制单工单列表 
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        IList<ProcessSheetMasterModel> GetProcessingList(WebRequestModel request);

        /// <summary>
        /// 洗切配制单详情（页面）
        /// </summary>
        /// <param name="SheetNo"></param>
        /// <returns></returns>
        ProcessSheetMasterModel GetProcessBillForPage(string SheetNo);

        /// <summary>
        ///  洗切配制单新增（页面）  
        /// </summary>
        ProcessSheetMasterModel GetInitProcessBillForPage();

        /// <summary>
        /// Initialises a new sheet from a voucher number, unlike the overload without arguments.
        /// </summary>
        ProcessSheetMasterModel GetInitProcessBillForPage(string VoucherNo);

        /// <summary>
        /// 根据半成品编号获取半成品加工配方 
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        IList<ProcessSheetDetailModel> GetMaterialListByHalfNos(IList<ProcessSheetDetailModel> list, string dcNo = "");

        /// <summary>
        /// 获取半成品的库存价格
        /// </summary>
        /// <param name="dcNo">配送中心编号</param>
        /// <param name="materialStr">物料编号</param>
        /// <returns></returns>
        IList<ProcessSheetDetailModel> GetMaterialStockPriceByDcNo(string dcNo, string materialStr);

        /// <summary>
        /// 校验半成品的库存与成本
        /// </summary>
        /// <param name="list"></param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        bool CheckDetailStockNum(List<ProcessSheetDetailModel> list, out string errorMsg);

        /// <summary>
        /// 添加洗切配制单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel AddProcessBill(ProcessSheetMasterModel model);

        /// <summary>
        /// 修改洗切配制单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel ModifyProcessBill(ProcessSheetMasterModel model);

        /// <summary>
        /// 批量审核
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel BatchAuditProcessSheet(List<ProcessSheetMasterModel> list);

        /// <summary>
        /// 审核洗切配制单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel CheckProcessBill(ProcessSheetMasterModel model);

        /// <summary>
        /// 洗切配制单取消审核单个工单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel UnCheckProcessBill(ProcessSheetMasterModel model);

        /// <summary>
        /// 洗切配制单取消工单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel CancelProcessBill(ProcessSheetMasterModel model);

        #endregion


        #region  以计划量，生成半成品工单情况

        /// <summary>
        /// 获取期初菜品实际生产工单列表 
        /// </summary>
        /// <param name="requestParameter"></param>
        /// <returns></returns>
        IList<ProcessSheetMasterModel> GetPlanProcessingList(WebRequestModel requestParameter, out string errorMsg);

        /// <summary>
        /// 获取某段时间期半成品生产对比表 
        /// </summary>
        /// <param name="requestParameter"></param>
        /// <returns></returns>
        DataTable GetProcessingRate(WebRequestModel requestParameter, out string errorMsg);

        /// <summary>
        /// 半成品工单情况表
        /// </summary>
        /// <param name="requestParameter"></param>
        /// <returns></returns>
        object GetProcessingStates(WebRequestModel requestParameter);

        //半成品详情新增页面查询半成品价格
        IList<object> GetMaterialLastPrice(string dcNo, string storageNo = "");

        /// <summary>
        /// Returns an untyped object that the caller must interpret.
        /// </summary>
        object GetShouldMade(WebRequestModel requestParameter);

        /// <summary>
        /// Untyped detail query; the result shape is defined by the implementation.
        /// </summary>
        object GetDetailsL(WebRequestModel requestParameter);
        /// <summary>
        /// Untyped detail query that sits alongside GetDetailsL and takes the same parameter type.
        /// </summary>
        object GetDetailsV(WebRequestModel requestParameter);

        #endregion
    }

}
