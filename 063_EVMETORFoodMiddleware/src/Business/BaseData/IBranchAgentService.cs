/*
 * Declares a read of all branch agents and a save of a whole agent list in one call, returning a
 * WebResponseModel.
 */
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.BaseData
{
    public interface IBranchAgentService
    {
        IList<BranchAgentModel> GetBranchAgents();

        WebResponseModel SaveBranchAgents(List<BranchAgentModel> agents);
    }
}
