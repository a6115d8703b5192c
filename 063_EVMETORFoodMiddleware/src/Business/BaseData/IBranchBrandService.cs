/*
 * Declares branch brand management: a request-driven list, add, delete and update calls returning
 * WebResponseModel, a full typed list, and a combo-tree read.
 */
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.BaseData
{
    public interface IBranchBrandService
    {
        /// <summary>
        /// Returns object rather than a typed list, so callers must know the runtime shape; the
        /// same holds for GetAllBranchBrandToComboTree.
        /// </summary>
        object GetBranchBrandList(WebRequestModel request);

        WebResponseModel AddBranchBrand(BranchBrandModel request);

        WebResponseModel DeleteBranchBrand(BranchBrandModel request);

        WebResponseModel UpdateBranchBrand(BranchBrandModel request);

        IList<BranchBrandModel> GetAllBranchBrandList();

        object GetAllBranchBrandToComboTree();
    }
}
