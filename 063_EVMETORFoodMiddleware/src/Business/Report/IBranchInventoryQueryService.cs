/*
 * Two branch inventory report queries, each taking a WebRequestModel and returning an untyped
 * object.
 */
using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.Report
{
    public interface IBranchInventoryQueryService
    {
        object FindBranchInventory(WebRequestModel request);
        object GetBranchMoveList(WebRequestModel request);
    }
}
