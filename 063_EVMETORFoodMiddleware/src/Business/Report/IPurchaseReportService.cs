/*
 * Purchase and supplier reports. Four methods return a DataTable and pass failure text back
 * through an out errorMsg, so callers must check that message alongside the table. The remaining
 * methods return untyped objects.
 */
using EVMETOR.Food.Middleware.Models;
using System.Data;

namespace EVMETOR.Food.Middleware.Business.Report
{
    /// <summary>
    /// Most members take a WebRequestModel. GetProviderCompRateChart is the only one that takes its
    /// filters as loose strings.
    /// </summary>
    public interface IPurchaseReportService
    {
        /// <summary>
        /// Takes a type string beside the request. C# requires the implementation to assign
        /// errorMsg before it returns normally.
        /// </summary>
        DataTable GetProviderFinancial(WebRequestModel requestParameter, string type, out string errorMsg);

        /// <summary>
        /// Has the same request, type and errorMsg parameters as GetProviderFinancial, with a
        /// branch-level variant of the result.
        /// </summary>
        DataTable GetProviderFinancialBranch(WebRequestModel requestParameter, string type, out string errorMsg);

        object GetProviderCompRate(WebRequestModel requestParameter);

        object GetProviderCompRateDetail(WebRequestModel requestParameter);

        /// <summary>
        /// The begin date, end date and material number are plain strings, so the signature imposes
        /// no date type or format.
        /// </summary>
        object GetProviderCompRateChart(string beginDate, string endDate, string materialno);

        /// <summary>
        /// GetPurchaseStatsReprt and GetPurchaseStatsReport are separate members with identical
        /// signatures, so a caller must pick the intended spelling.
        /// </summary>
        object GetPurchaseStatsReprt(WebRequestModel requestParameter);

        object GetPurchaseStatsReport(WebRequestModel requestParameter);

        /// <summary>
        /// GetPurchaseDetailReprt and GetPurchaseDetailReport are likewise two distinct members,
        /// both returning a DataTable with an out errorMsg.
        /// </summary>
        DataTable GetPurchaseDetailReprt(WebRequestModel requestParameter, out string errorMsg);

        DataTable GetPurchaseDetailReport(WebRequestModel requestParameter, out string errorMsg);

        /// <summary>
        /// 供应商付款表导出表头
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object GetProviderGridColumns(WebRequestModel parameter);
        /// <summary>
        /// 进销报表列头
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object GetJCBBColumns(WebRequestModel parameter);
        /// <summary>
        /// 供应商付款表报表数据源
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object GetSupplierReportData(WebRequestModel parameter);
        /// <summary>
        /// 供应商有效期统计表报表数据源
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object ProviderPurValidityData(WebRequestModel parameter);
        /// <summary>
        /// 采购订单状态统计表
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object PurchaseOrderStateData(WebRequestModel parameter);
    }
}
