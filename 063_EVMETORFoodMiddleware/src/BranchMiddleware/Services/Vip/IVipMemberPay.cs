/*
 * Declares filtered member payments, available-ticket lookups, and payment totals by time range
 * returned as DataTables. It also declares Xiaoxiang calls, each taking a connection string and
 * returning a XiaoXiangApiResult.
 */
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip.Xiaoxiang;
using System.Collections.Generic;
using System.Data;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Vip
{
    public interface IVipMemberPay
    {
        IList<VipMemberPayModel> GetAllMemberPay(string filter);

        /// <summary>
        /// use_env defaults to "1" when callers omit it.
        /// </summary>
        IList<VipMemberTicketModel> GetMemberAvailableTickets(string memberNo, string branchNo, string use_env = "1");

        VipMemberTicketModel GetMemberAvailableTicketByPK(string memberNo, string ticketNo);

        /// <summary>
        /// Same member and branch inputs as GetMemberAvailableTickets, but the result is an untyped
        /// DataTable and there is no use_env.
        /// </summary>
        DataTable GetMemberAvailableTicketsNew(string memberNo, string branchNo);

        //餐券销售Handover项汇总用
        DataTable GetVipCardPayMoney(string beginTime, string endTime, string operId);

        //餐券销售Handover项汇总用
        DataTable GetVipCardPayMoneyForTimeFrame(string memberNo, string beginTime, string endTime);

        XiaoXiangApiResult XiaoXiangDbConnectTest(string connectStr, string online_type);

        XiaoXiangApiResult QueryXiaoxiangMemberInfo(string connectStr, string queryID);

        XiaoXiangApiResult QueryXiaoxiangMemberTicketInfo(string connectStr, string query_id);

        /// <summary>
        /// Ticket pay and residual-amount pay both take an action_type string with the bill number;
        /// residual-amount pay also takes the amount as a decimal.
        /// </summary>
        XiaoXiangApiResult XiaoxiangTicketPay(string connectStr, string ticketno, string billno, string action_type);

        XiaoXiangApiResult XiaoxiangResidualAmtPay(string connectStr, string card_id, string billno, decimal payAmt, string action_type);
    }
}
