/*
 * Declares one agent settlement query that returns an untyped object.
 */
using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.Distribution
{
    public interface IAgentSettlementReportService
    {
        object GetAgentSettlementData(WebRequestModel request);
    }
}
