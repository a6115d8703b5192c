/*
 * Declares branch franchisee management: a request-driven list, add, delete and update calls each
 * returning a WebResponseModel, and a full typed list.
 */
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.BaseData
{
    public interface IBranchFranchiseesService
    {
        /// <summary>
        /// Returns object, so the shape of the result is set by the implementation, unlike the
        /// typed GetAllBranchFranchisees.
        /// </summary>
        object GetBranchFranchiseesList(WebRequestModel request);

        WebResponseModel AddBranchFranchisees(BranchFranchiseesModel request);

        WebResponseModel DeleteBranchFranchisees(BranchFranchiseesModel request);

        WebResponseModel UpdateBranchFranchisees(BranchFranchiseesModel request);

        IList<BranchFranchiseesModel> GetAllBranchFranchisees();
    }
}
