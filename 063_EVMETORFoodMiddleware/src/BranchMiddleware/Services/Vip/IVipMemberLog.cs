/*
 * Declares one filtered read of member log records, returned as a list of log models.
 */
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Vip
{
    public interface IVipMemberLog
    {
        IList<VipMemberLogModel> GetAllMemberLog(string filter);
    }
}
