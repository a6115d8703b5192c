/*
 * Declares one monthly comparison query that returns an untyped object.
 */
using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.Charts
{
    public interface IMonthlyOfADSCompService
    {
        object GetMonthlyOfADSCompAnalysis(WebRequestModel request);
    }
}
