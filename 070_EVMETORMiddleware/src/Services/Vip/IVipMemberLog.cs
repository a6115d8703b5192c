/*
 * Declares one query that returns member log models matching a filter string.
 */
using System.Collections.Generic;
using EVMETOR.Middleware.Models.Vip;

namespace EVMETOR.Middleware.Services.Vip
{
    public interface IVipMemberLog
    {
        IList<VipMemberLogModel> GetAllMemberLog(string filter);
    }
}
