using System.Collections.Generic;
using System.Collections;
using EVMETOR.Middleware.Models.Vip;
using System.ServiceModel;
using System.Data;
using System.Transactions;
using EVMETOR.Core;
using EVMETOR.Middleware.Entities.Vip;
using EVMETOR.Middleware.Entities.Sys;
using EVMETOR.Middleware.Models.Vip.Xiaoxiang;

namespace EVMETOR.Middleware.Services.Vip
{
    /// <summary>
    /// Member payment contract: coupons, card payment totals and calls to an external member system
    /// through a connection string.
    /// </summary>
    public interface IVipMemberPay
    {
        /// <summary>
        /// Returns payment records that match the raw filter string.
        /// </summary>
        IList<VipMemberPayModel> GetAllMemberPay(string filter);
        /// <summary>
        /// 获取会员所有可使用的优惠劵
        /// </summary>
        /// <param name="memberNo"></param>
        /// <param name="branchNo"></param>
        /// <param name="use_env">1-堂食2-外卖</param>
        /// <returns></returns>
        IList<VipMemberTicketModel> GetMemberAvailableTickets(string memberNo, string branchNo, string use_env = "1");

        /// <summary>
        /// 获取单个优惠劵
        /// </summary>
        /// <param name="ticketNo"></param>
        /// <param name="memberNo"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        VipMemberTicketModel GetMemberAvailableTicketByPK(string memberNo, string ticketNo);
        /// <summary>
        /// 获取会员所有可使用的优惠劵
        /// </summary>
        /// <param name="memberNo"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        DataTable GetMemberAvailableTicketsNew(string memberNo, string branchNo);
        /// <summary>
        /// 优惠劵营业额统计
        /// </summary>
        /// <param name="beginTime"></param>
        /// <param name="endTime"></param>
        /// <param name="opeStr"></param>
        /// <returns></returns>
        DataTable GetVipCardPayMoney(string beginTime, string endTime, string operId);

        /// <summary>
        /// 根据时间段和员工号统计储值卡付款的次数及金额
        /// </summary>
        /// <param name="memberNo"></param>
        /// <param name="beginTime"></param>
        /// <param name="endTime"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        DataTable GetVipCardPayMoneyForTimeFrame(string memberNo, string beginTime, string endTime);

        /// <summary>
        /// Tests the connection given by connectStr for the online_type selected.
        /// </summary>
        XiaoXiangApiResult XiaoXiangDbConnectTest(string connectStr, string online_type);
        /// <summary>
        /// Looks up an external member by queryID over the connection given.
        /// </summary>
        XiaoXiangApiResult QueryXiaoxiangMemberInfo(string connectStr, string queryID);
        /// <summary>
        /// Looks up an external member's coupons over the connection given.
        /// </summary>
        XiaoXiangApiResult QueryXiaoxiangMemberTicketInfo(string connectStr, string query_id);
        /// <summary>
        /// action_type chooses the kind of coupon action against the bill.
        /// </summary>
        XiaoXiangApiResult XiaoxiangTicketPay(string connectStr, string ticketno, string billno, string action_type);
        /// <summary>
        /// Pays payAmt from the card balance against the bill; action_type chooses the kind of
        /// action.
        /// </summary>
        XiaoXiangApiResult XiaoxiangResidualAmtPay(string connectStr, string card_id, string billno, decimal payAmt, string action_type);
    }
}
