/*
 * Declares one monthly comparison query that takes a WebRequestModel.
 */
using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.Charts
{
    public interface IMonthlyOfADTCCompService
    {
        object GetMonthlyOfADTCCompAnalysis(WebRequestModel request);
    }
}
