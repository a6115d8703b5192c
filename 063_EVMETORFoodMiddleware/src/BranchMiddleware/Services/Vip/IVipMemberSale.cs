/*
 * Declares one filtered read of member sale records, returned as a list of models.
 */
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Vip
{
    public interface IVipMemberSale
    {
        IList<VipMemberSaleModel> GetAllMemberSale(string filter);
    }
}
