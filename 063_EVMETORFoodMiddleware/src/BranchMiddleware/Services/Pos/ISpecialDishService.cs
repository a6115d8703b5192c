/*
 * Declares lookups of special-dish records, and of discount details and member types by project
 * number or id.
 */
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Pos
{
    public interface ISpecialDishService
    {
        /// <summary>
        /// branchno defaults to an empty string, so callers may leave it out.
        /// </summary>
        IList<DishSpecialModel> GetAllSpecialDish(string branchno="");
        IList<DishSpecialModel> GetPMSpecial(string projectNO);
        IList<DiscountProjectDetailModel> GetPMDiscount(string projectNO);
        PlusMemberTypeModel GetPMType(string ID);
        /// <summary>
        /// Matches on dish number and spec together.
        /// </summary>
        DishSpecialModel GetSpecialDish(string dishNo, string spec);
    }

}
