/*
 * Declares point log access: a filtered point query, saving a point log from a parameter model,
 * and a decimal point value for a bill, member and branch.
 */
using System.Collections.Generic;
using EVMETOR.Middleware.Entities.Vip;
using EVMETOR.Middleware.Models.Vip;

namespace EVMETOR.Middleware.Services.Vip
{
    public interface IVipPointLogService
    {
        List<VipPointLogModel> GetAllTHqMPoint(string filter);
        bool SavePointLog(SavePointParameterModel parameter);
        decimal GetBillPoint(string strBillNo, string strMemberNo, string strBranchNo);
    }
}
