/*
 * A single dish sale ranking query, with a WebRequestModel in and an untyped object out.
 */
using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.Report
{
    public interface IDishSaleRankService
    {
        object GetList(WebRequestModel request);
    }
}
