/*
 * Declares one monthly time-part analysis query that takes a WebRequestModel and returns an
 * object.
 */
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Business.Charts
{
    public interface IMonthlyOfACByTimePartService
    {
        object GetMonthlyOfACByTimePartAnalysis(WebRequestModel request);
    }
}
