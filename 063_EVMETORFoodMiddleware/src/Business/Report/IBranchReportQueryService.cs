/*
 * Six table report queries in summary and detail pairs, grouped by table area, table type and
 * income. Each takes one WebRequestModel and returns an untyped object.
 */
using EVMETOR.Core;
using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.Report
{
    public interface IBranchReportQueryService
    {
        object GetTableAreaSummaryList(WebRequestModel request);
        object GetTableAreaDetail(WebRequestModel request);
        /// <summary>
        /// The parameter is named queryParameter from here on, but its type is the same
        /// WebRequestModel the area queries take.
        /// </summary>
        object GetTableTypeSummaryList(WebRequestModel queryParameter);
        object GetTableTypeDetail(WebRequestModel queryParameter);
        object GetTableInComeSummaryList(WebRequestModel queryParameter);
        object GetTableInComeDetailList(WebRequestModel queryParameter);
    }
}
