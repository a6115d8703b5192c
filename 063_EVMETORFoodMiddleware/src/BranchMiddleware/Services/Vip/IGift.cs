/*
 * Contract returning the gifts that match a filter string for one franchisee number.
 */
using System.Collections.Generic;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Vip
{
    public interface IGift
    {

        List<GiftModel> GetAllGift(string filter, string franchiseesNo);

    }
}
