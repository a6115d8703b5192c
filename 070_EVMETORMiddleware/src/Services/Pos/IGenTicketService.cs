/*
 * Declares the contract for generated tickets: listing by store, update, saving a collected
 * ticket, existence and number checks, and a combined check.
 */
using System.Collections.Generic;
using EVMETOR.Middleware.Models.Pos;

namespace EVMETOR.Middleware.Services.Pos
{
    public interface IGenTicketService
    {
        IList<GenTicketModel> GetAll(string branchNo);
        bool Update(GenTicketModel model);
        bool Save(CollectTicketModel model);
        bool Exist(string preStr, string No, string branchno, string ticketno);

        bool CheckTicketNo(string no);
        bool CheckTicketNum(int num);
        /// <summary>
        /// Reports its outcome only through the ref status and errMsg strings, because it returns
        /// void.
        /// </summary>
        void CheckTicket(string ch_genticketno, string as_ticketno, int ai_num, string ch_branchno, ref string status, ref string errMsg);
        /// <summary>
        /// 获取 未超出使用时效 以及 还有剩余次数 的 提货券
        /// </summary>
        /// <param name="branchNo">门店编号</param>
        /// <returns>可以使用的提货券信息</returns>
        IList<GenTicketModel> GetAllCanUse(string branchNo);

        object GetTicketTypeData();
    }
}
