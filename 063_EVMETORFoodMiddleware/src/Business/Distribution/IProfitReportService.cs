/*
 * Declares the head-store profit report query, which takes a WebRequestModel and returns an
 * untyped object.
 */
using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.Distribution
{
    public interface IProfitReportService
    {
        /// <summary>
        /// 总店利润报表查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        object GetProfit(WebRequestModel request);
    }
}
