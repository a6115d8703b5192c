/*
 * Contract returning every MemberSaleTicketSetModel record, with no filter.
 */
using System.Collections.Generic;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Vip
{
    public interface IMemberSaleTicketSetService
    {
        IList<MemberSaleTicketSetModel> GetAllMemberSaleTicketSet();
    }
}
