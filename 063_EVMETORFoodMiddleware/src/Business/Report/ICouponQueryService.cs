/*
 * A single coupon list query that maps a WebRequestModel to an untyped object.
 */
using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.Report
{
    public interface ICouponQueryService
    {
        object GetList(WebRequestModel request);
    }
}
