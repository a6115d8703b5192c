/*
 * Dish sale queries for lists, summary detail, and commission summary and detail, plus
 * ReCalcHistoryRealIncome. Every query takes a WebRequestModel except UpdateHistorySpecInfo, which
 * takes no input and returns a WebResponseModel.
 */
using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.Report
{
    public interface IDishSaleQueryService
    {
        object GetList(WebRequestModel request);

        object GetDishSummaryDetail(WebRequestModel request);

        object GetDishCommissionsSummary(WebRequestModel queryParameter);

        object GetDishCommissionsDetail(WebRequestModel queryParameter);

        object ReCalcHistoryRealIncome(WebRequestModel queryParameter);

        WebResponseModel UpdateHistorySpecInfo();
    }
}
