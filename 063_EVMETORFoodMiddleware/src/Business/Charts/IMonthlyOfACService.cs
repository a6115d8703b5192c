/*
 * Declares one monthly analysis query that takes a WebRequestModel.
 */
using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.Charts
{
    public interface IMonthlyOfACService
    {
        object GetMonthlyOfACAnalysis(WebRequestModel request);
    }
}
