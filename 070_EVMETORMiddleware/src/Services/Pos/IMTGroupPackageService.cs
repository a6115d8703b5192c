/*
 * Declares ticket operations for a branch: a check that reports count, voucher flag and three
 * prices through out parameters, and a use call that takes those same values back, plus listing
 * and cancelling.
 */
using EVMETOR.Middleware.Models.Pos;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Services.Pos
{
    public interface IMTGroupPackageService
    {
        /// <summary>
        /// 验券
        /// </summary>
        bool ChecketTicket(string branchNo, string ticketNo, out bool isVoucher, out string message, out int count, out decimal couponBuyPrice, out decimal dealPrice, out decimal ticketMarketPrice);

        /// <summary>
        /// 使用美团产品
        /// </summary>
        bool TicktUse(string branchNo, string billNo, string localSuitNo, string ticketNo, decimal couponBuyPrice, decimal dealPrice, decimal ticketMarketPrice, bool isVoucher, out string message, int useCount = 1);

        /// <summary>
        /// Takes the bill number first and the branch second, unlike the other members.
        /// </summary>
        List<MTSecuritiesTicketUseInfo> GetTicketUserInfo(string billno, string branchNo);

        /// <summary>
        /// Reports success as the return value, with details in the message.
        /// </summary>
        bool CancelTicket(string branchNo, string billNo, string suitDishNo, int returnCount, int ticketType, out string message);
    }
}
