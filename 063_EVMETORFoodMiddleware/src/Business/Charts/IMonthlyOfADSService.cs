/*
 * Declares one monthly analysis query that takes a WebRequestModel and returns an untyped object.
 */
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Utils;

namespace EVMETOR.Food.Middleware.Business.Charts
{
    public interface IMonthlyOfADSService
    {
        object GetMonthlyOfADSAnalysis(WebRequestModel request);
    }
}
