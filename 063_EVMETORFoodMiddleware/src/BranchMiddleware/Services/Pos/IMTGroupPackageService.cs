using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Pos
{
    /// <summary>
    /// Contract for group purchase and voucher tickets: check, use, count uses, and give uses back
    /// when a dish is returned.
    /// </summary>
    public interface IMTGroupPackageService
    {
        /// <summary>
        /// 校验代金券/团购券
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="ticketNo"></param>
        /// <param name="isVoucher">是否代金券</param>
        /// <param name="message">返回信息</param>
        /// <param name="count">可用次数</param>
        /// <param name="couponBuyPrice">购买价</param>
        /// <param name="dealPrice">成交价</param>
        /// <param name="ticketMarketPrice">门市价</param>
        /// <returns>校验是否成功</returns>
        bool ChecketTicket(string branchNo, string ticketNo, out bool isVoucher, out string message, out int count, out decimal couponBuyPrice, out decimal dealPrice, out decimal ticketMarketPrice);

        /// <summary>
        /// 代金券使用
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="ticketNo"></param>
        /// <param name="couponBuyPrice"></param>
        /// <param name="dealPrice"></param>
        /// <param name="ticketMarketPrice"></param>
        /// <param name="isVoucher">是否代金券</param>
        /// <param name="message">返回信息</param>
        /// <param name="useCount">使用数量</param>
        /// <returns>使用结果</returns>
        bool TicktUse(string branchNo, string billNo, string localSuitNo, string ticketNo, decimal couponBuyPrice, decimal dealPrice, decimal ticketMarketPrice, bool isVoucher, out string message, int useCount = 1);

        /// <summary>
        /// 获取凭证（代金券团购券）已使用次数
        /// </summary>
        /// <returns>凭证使用次数</returns>
        List<MTSecuritiesTicketUseInfo> GetTicketUserInfo(string billno, string branchNo);

        /// <summary>
        /// 退菜时回退已使用优惠券次数
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="billNo"></param>
        /// <param name="suitDishNo"></param>
        /// <param name="returnCount"></param>
        /// <param name="ticketType"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        bool CancelTicket(string branchNo, string billNo, string suitDishNo, int returnCount, int ticketType, out string message);
    }
}
