/*
 * Declares two member ticket operations: saving a sale of ticket set models, and listing a
 * member's tickets for a branch. Save takes the set list together with the payment, branch, member
 * and operator numbers, and reports the outcome as a bool.
 */
using System.Data.Common;
using System.Collections.Generic;
using System.Transactions;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Entities.Vip;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Sys;

namespace EVMETOR.Middleware.Services.Vip
{
    public interface IMemberTicketService
    {
        /// <summary>
        /// 优惠卷销售
        /// </summary>
        /// <param name="modelList"></param>
        /// <param name="payNo"></param>
        /// <param name="branchNo"></param>
        /// <param name="memberNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        bool Save(IList<MemberSaleTicketSetModel> modelList, string payNo, string branchNo, string memberNo, string operId);
        /// <summary>
        /// Takes the member number first and the branch number second; swapping them still compiles
        /// because both are strings.
        /// </summary>
        IList<TicketInfo> GetTicketsByMemberNo(string memberNo, string branchNo);
    }
}
