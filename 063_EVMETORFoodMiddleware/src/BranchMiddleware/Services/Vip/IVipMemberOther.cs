/*
 * Declares a filtered list of other member data, and a card-issue count returned as an untyped
 * DataTable.
 */
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip;
using System.Collections.Generic;
using System.Data;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Vip
{
    public interface IVipMemberOther
    {
        IList<VipMemberOtherModel> GetAllMemberOther(string filter);

        DataTable GetSendCardCount(string str);
    }
}
