using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.Distribution
{
    /// <summary>
    /// Picking summaries by location, branch, sheet and material; all need a supplying logistics
    /// centre in the request.
    /// </summary>
    public interface IPickingOrderService
    {
        /// <summary>
        /// 出货单统计(货位统计)
        /// </summary>
        /// <param name="request">request.DTParameters 起始时间和结束时间 门店组号可输可不输 供应物流中心需要输入(物料号也需要输入)</param>
        /// <returns></returns>
        object GetPickingDataStockSummary(WebRequestModel request);

        /// <summary>
        /// 出货单统计(门店统计)
        /// </summary>
        /// <param name="request">request.DTParameters 起始时间和结束时间 门店组号是单值 供应物流中心需要输入(物料号也需要输入)</param>
        /// <returns></returns>
        object GetPickingDataBranchSummary(WebRequestModel request);

        /// <summary>
        /// 出货单统计(单据明细)
        /// </summary>
        /// <param name="request">request.DTParameters 起始时间或者配送单号或者订货单号 供应物流中心需要输入</param>
        /// <returns></returns>
        object GetPickingDataSheetDetail(WebRequestModel request);

        /// <summary>
        /// 出货单统计(物料统计)
        /// </summary>
        /// <param name="request">request.DTParameters 起始时间或者配送单号或者订货单号 供应物流中心需要输入</param>
        /// <returns></returns>
        object GetPickingDataMaterialTotal(WebRequestModel request);
    }
}
