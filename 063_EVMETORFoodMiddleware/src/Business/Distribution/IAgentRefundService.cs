/*
 * Declares agent refund sheet operations. Sheets can be listed and looked up from a
 * WebRequestModel, inserted and modified from a model, and audited and cancelled from request
 * parameters. CheckIsAllAudit returns a bool for an agent id.
 */
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Distribution;

namespace EVMETOR.Food.Middleware.Business.Distribution
{
    public interface IAgentRefundService
    {
        IList<AgentRefundMasterModel> GetRefunds(WebRequestModel requestParameter);

        AgentRefundMasterModel GetModelById(WebRequestModel requestParameter);
        
        bool CheckIsAllAudit(string agentId);

        WebResponseModel Insert(AgentRefundMasterModel model);

        WebResponseModel Modify(AgentRefundMasterModel model);

        WebResponseModel Audit(WebRequestModel requestParameter);

        WebResponseModel Cancel(WebRequestModel requestParameter);
    }
}
