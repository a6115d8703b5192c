/*
 * Declares point-log access: a filtered list, saving a log with the outcome in a WebResponseModel,
 * and the points for one bill, member and branch as a decimal.
 */
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.WebApiModel;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Vip
{
    public interface IVipPointLogService
    {
        List<VipPointLogModel> GetAllTHqMPoint(string filter);

        WebResponseModel SavePointLog(SavePointParameterModel parameter);

        decimal GetBillPoint(string strBillNo, string strMemberNo, string strBranchNo);
    }
}
