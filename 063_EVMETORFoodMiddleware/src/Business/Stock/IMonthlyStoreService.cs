/*
 * Monthly stock summary and in/out detail queries, plus GetDetailStartEndDate. That method takes
 * an optional dcNo that defaults to an empty string.
 */
using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.Stock
{
    public interface IMonthlyStoreService
    {
        //月度汇总存底查询
        object FindMonthlyStoreSummary(WebRequestModel request);

        //月度明细存底查询
        object GetDetailStartEndDate(string dcNo="");

        /// <summary>
        /// Detail rows are driven by the request, and GetDetailStartEndDate supplies the date range
        /// separately.
        /// </summary>
        object FindMonthlyStoreIoDetail(WebRequestModel request);
    }
}
