using System.Collections.Generic;
using EVMETOR.Middleware;
using JalviNo.Dinner.SocketMiddleware;
using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.SocketMiddleware.Model;

namespace EVMETOR.WCTServiceExtensions.Service
{
    /// <summary>
    /// The members of 023's IOrderClientService that the pieces of this class hold in another form
    /// (more arguments) or not at all. The forms go to the pieces' members with the extra values
    /// empty; the vouchers sold with a bill and the dish-discount vouchers are kept by the SQL
    /// Server helper's stored procedures, which the till's PostgreSQL does not have: they answer
    /// failed.
    /// </summary>
    public partial class OrderClientServiceForWCT
    {
        public APIResult GetBillNo(string tableno, string kind)
        {
            return GetBillNo(tableno, kind, 1);
        }

        public APIResult GetPayNo(string kind)
        {
            return GetPayNo(kind, "");
        }

        public APIResult Confirm(string midDishDetailJson, string midMemosJson, int int_people, string empno, string uid)
        {
            return Confirm(midDishDetailJson, midMemosJson, int_people, empno, uid, "", "");
        }

        public APIResult CheckOutSum(string billno, string payno, string tableno, string kind, decimal cost, decimal present, decimal discount, string memberno, string out_trade_no, string membername, string cardno, string paymode, decimal card_remain, decimal card_point, int personnum, decimal MJJE, string ticketno, decimal ticketamt, decimal num_payrealamount, bool isRetry, string sxid, string cancelmemdis, decimal mlje, string vch_cardnumber, string typeno, string typename, decimal num_buyprice, string vch_tel, string wx_sub_openid, decimal intducpoint, decimal intducamt, string plusid, MemberInfo secmember, decimal memamt, decimal dishticketamt)
        {
            return CheckOutSum(billno, payno, tableno, kind, cost, present, discount, memberno, out_trade_no, membername, cardno, paymode, card_remain, card_point, personnum, MJJE, ticketno, ticketamt, num_payrealamount, isRetry, sxid, cancelmemdis, mlje, vch_cardnumber, typeno, typename, num_buyprice, vch_tel, wx_sub_openid, intducpoint, intducamt, plusid, secmember, memamt, dishticketamt, null, 0m);
        }

        internal static APIResult NotServed(string member)
        {
            Logger.WriteWCT3Log($"{member}：门店收银系统不支持");
            return new APIResult { State = false, Msg = "门店收银系统不支持此功能" };
        }

        public APIResult GetDishFavDisTicket(string memberno, string branchno) { return NotServed("GetDishFavDisTicket"); }

        public APIResult CheckDisTicket(string memberno, string branchno, string billno, string tableno) { return NotServed("CheckDisTicket"); }

        public APIResult HxDishDisFav(DisTicket DisTicket) { return NotServed("HxDishDisFav"); }

        public APIResult SaleTicketGetDepositNo(string memberno, string branchNo) { return NotServed("SaleTicketGetDepositNo"); }

        public APIResult GetSaleTicketUseType(string ch_depositno) { return NotServed("GetSaleTicketUseType"); }

        public APIResult SaleTicketDishTypeAmt(TicketDishTypeAmt model) { return NotServed("SaleTicketDishTypeAmt"); }

        public APIResult SaleTicketTask(List<TicketDishTypeAmt> models) { return NotServed("SaleTicketTask"); }

        public APIResult SaleSendTicketProd() { return NotServed("SaleSendTicketProd"); }
    }
}
