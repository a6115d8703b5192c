/*
 * Declares one monthly analysis query that returns an untyped object.
 */
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Business.Charts
{
    public interface IMonthlyOfACAndAGCService
    {
        object GetMonthlyOfACAndAGCAnalysis(WebRequestModel request);
    }
}
