/*
 * Declares one monthly analysis query that returns an untyped object.
 */
using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.Charts
{
    public interface IMonthlyOfADTCService
    {
        object GetMonthlyOfADTCAnalysis(WebRequestModel request);
    }
}
