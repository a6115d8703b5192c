using System;
using JalviNo.Dinner.SocketMiddleware.Model;

namespace EVMETOR.WCTServiceExtensions.Service
{
    /// <summary>
    /// The members of 023's IMemberClientService that this class holds in another form (one more
    /// argument) or not at all. The shorter forms go to the class's members with the use mode
    /// empty, and the bind check by phone is GetMemberInfo by phone; the plus membership, recharges, point payments, vouchers sent and second cards are
    /// head-office member work that the till's PostgreSQL does not keep: they answer failed, as
    /// OrderClientServiceForWCT's do.
    /// </summary>
    public partial class MemberClientServiceForWCT
    {
        public APIResult GetTikets(string memberno, decimal adecamt, string branchno)
        {
            return GetTikets(memberno, adecamt, branchno, "");
        }

        public APIResult GetDishFavTikets(string memberno, string dishnos, string branchno)
        {
            return GetDishFavTikets(memberno, dishnos, branchno, "");
        }

        private static APIResult NotServed(string member)
        {
            return OrderClientServiceForWCT.NotServed(member);
        }

        public APIResult PlusCheckOut(string payno, string memberno, decimal cost, decimal plusdisc, string branchno) { return NotServed("PlusCheckOut"); }

        public APIResult BuyPlusMember(string memberno, string sxid, string plus_id, string outtradeno, DateTime tradedate) { return NotServed("BuyPlusMember"); }

        public APIResult GetDepositPresentPreView(string depositno) { return NotServed("GetDepositPresentPreView"); }

        public APIResult RechargeOrPay(string branchno, string sxid, string phoneno, decimal amount, decimal presentAmount, string wx_flow_no, string tableno, string MarketingPlanNo, int OtherPresentID, string pay_way, string oper_type, string memberno) { return NotServed("RechargeOrPay"); }

        public APIResult SendTicket(string memberno, string vch_ticketname, DateTime begin, DateTime end, decimal num, decimal ticket_amt, decimal num_amt, DateTime begin_time, DateTime end_time, string origin, decimal num_buyprice, string ls_mess, string vch_branchno, string vch_week) { return NotServed("SendTicket"); }

        public APIResult SendTicketPresent(string memberno_old, string memberno_new, string tickettype, string ticketno, string int_id) { return NotServed("SendTicketPresent"); }

        public APIResult GetTicketInfoPreView(string ch_depositno, string ch_deposittype, int int_flowid) { return NotServed("GetTicketInfoPreView"); }

        public APIResult GetDishTicketInfoPreview(string ch_depositno, string ch_deposittype, int int_flowid) { return NotServed("GetDishTicketInfoPreview"); }

        public APIResult GetAllTiketsPreView(string ch_depositno, string ch_deposittype) { return NotServed("GetAllTiketsPreView"); }

        public APIResult PointPay(string memberno, decimal point, string as_type, string payno, string as_memo_ag, string branchno) { return NotServed("PointPay"); }

        public APIResult GetMemberInfoForBind(string phoneno) { return GetMemberInfo("", phoneno); }

        public APIResult MemberChangeBind(string sxid, string phoneno, string shopId, string memberno_new, string memberno_old, string optype, string birthday, string openid) { return NotServed("MemberChangeBind"); }

        public APIResult GetDishFavTicketDefine(int pagesize, int pageindex) { return NotServed("GetDishFavTicketDefine"); }

        public APIResult SendDishTicket(string memberno, string dishfavno, int num, string begin, string end, string begin_time, string end_time, decimal num_buyprice, string ls_mess, string vch_branchno, string vch_ticketname) { return NotServed("SendDishTicket"); }

        public APIResult PointDeal(string as_memberno, decimal ldec_point) { return NotServed("PointDeal"); }

        public APIResult GetTicketTypeSetting() { return NotServed("GetTicketTypeSetting"); }

        public APIResult GetPlusMemberTypes() { return NotServed("GetPlusMemberTypes"); }

        public APIResult CheckTypeUse(string memberno, string branchno) { return NotServed("CheckTypeUse"); }

        public APIResult MHQDeposit(string branchno, string memberno, string vch_cardno, decimal adec_deposit, decimal adec_realamount, string pay_mode, string out_trade_no) { return NotServed("MHQDeposit"); }

        public APIResult GetCanBindSecCards(string mobile) { return NotServed("GetCanBindSecCards"); }

        public APIResult GetBindedSeccards(string mobile) { return NotServed("GetBindedSeccards"); }

        public APIResult GetSeccards(string openid) { return NotServed("GetSeccards"); }

        public APIResult UnBindSecCards(string memberno, string openid) { return NotServed("UnBindSecCards"); }

        public APIResult BindSecCards(string memberno, string openid) { return NotServed("BindSecCards"); }
    }
}
