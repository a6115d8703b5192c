/*
 * Contract to save a list of ticket settings against a pay number, branch, member and operator,
 * and to list a member's tickets at a branch.
 */
using System.Collections.Generic;
using EVMETOR.Food.Middleware.BranchMiddleware.Models;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Vip
{
    public interface IMemberTicketService
    {
        bool Save(IList<MemberSaleTicketSetModel> modelList, string payNo, string branchNo, string memberNo,
                      string operId);
        IList<TicketInfo> GetTicketsByMemberNo(string memberNo,string branchNo);
    }
}
