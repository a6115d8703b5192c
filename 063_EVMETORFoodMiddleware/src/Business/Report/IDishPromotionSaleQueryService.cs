/*
 * A promotion sale list query and a dish suit detail query, each taking a WebRequestModel and
 * returning an object.
 */
using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.Report
{
    public interface IDishPromotionSaleQueryService
    {
        object GetList(WebRequestModel request);

        object GetDishSuitDetailList(WebRequestModel request);
    }
}
