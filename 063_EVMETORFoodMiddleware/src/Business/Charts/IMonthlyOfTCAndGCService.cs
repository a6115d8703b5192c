/*
 * Declares one monthly TC and GC analysis query that takes a WebRequestModel and returns an
 * object.
 */
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Utils;
using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Business.Charts
{
    public interface IMonthlyOfTCAndGCService
    {
        object GetMonthTcAndGcAnalysis(WebRequestModel request);
    }
}
