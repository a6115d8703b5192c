using JALVINO.BCP;
using JalviNo.Dinner.SocketMiddleware.Model;
using System.Collections.Generic;

namespace JalviNo.Dinner.SocketMiddleware.Interface
{
    /// <summary>
    /// 点餐服务接口
    /// </summary>
    public interface IOrderClientService : ISocketServiceBase
    {
        /// <summary>
        /// 获取点餐配置
        /// </summary>
        /// <returns></returns>
        APIResult GetConfig();


        /// <summary>
        /// 获取菜品配置
        /// </summary>
        /// <returns></returns>
        APIResult GetHQConfig();


        /// <summary>
        /// 根据桌号获取账单号
        /// </summary>
        /// <param name="tableno">桌台号</param>
        /// <param name="kind">下账单种类</param>
        /// <returns></returns>
        APIResult GetBillNo(string tableno, string kind);

        /// <summary>
        /// 请求下账
        /// </summary>
        /// <param name="midDishDetailJson"></param>
        /// <param name="midMemos"></param>
        /// <param name="memberJson"></param>
        /// <param name="empno"></param>
        /// <param name="disfav_memo"></param>
        /// <returns></returns>
        APIResult RequestOfflineDataV2(string midDishDetailJson, string midMemos, string memberJson, string empno, string disfav_memo);

        /// <summary>
        /// 获取菜品优惠券使用信息
        /// </summary>
        /// <param name="memberno"></param>
        /// <param name="branchno"></param>
        /// <returns></returns>
        APIResult GetDishFavDisTicket(string memberno, string branchno);

        /// <summary>
        /// 菜品优惠券检查
        /// </summary>
        /// <param name="memberno"></param>
        /// <param name="branchno"></param>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <returns></returns>
        APIResult CheckDisTicket(string memberno, string branchno, string billno, string tableno);

        /// <summary>
        /// 核销菜品优惠券
        /// </summary>
        /// <param name="DisTicket"></param>
        /// <returns></returns>
        APIResult HxDishDisFav(DisTicket DisTicket);


        /// <summary>
        /// Checks the payment state of a bill, found by its bill number, table and kind.
        /// </summary>
        APIResult CheckPay(string billno, string tableno, string kind);

        /// <summary>
        /// 获取payno账单号 
        /// </summary>
        /// <param name="kind"></param>
        /// <returns></returns>
        APIResult GetPayNo(string kind);

        /// <summary>
        /// 结账前检测账单（支付台进行结账操作时使用）--只支持PMS支付  会员支付 储值支付等支付方式的会员账单使用
        /// </summary>
        /// <param name="payno">账单号</param>
        APIResult CheckOutPay(string payno,decimal amt, string memberJson, string branchno);

        /// <summary>
        /// 代金劵类支付接口（款台使用此接口付款）--支持储值劵，饮料劵，代金劵支付
        /// </summary>
        APIResult CheckOutTicket(string payno,string memberno,string ticketno, decimal amt,string ch_branchno);

        /// <summary>
        /// 本接口为支付台对餐台进行结账操作时使用，可进行int_status状态检查，状态检查服务进行修改--除代金卷外用这个接口结算
        /// 这个接口适用于现金 微信 支付宝等常规支付方式
        /// </summary>
        APIResult CheckOutSum(string billno,string payno,string tableno,string kind, decimal cost, decimal present, decimal discount, string memberno,
        string out_trade_no, string membername, string cardno, string paymode, decimal card_remain,decimal card_point, int personnum,
        decimal MJJE, string ticketno, decimal ticketamt, decimal num_payrealamount,bool isRetry,string sxid,string cancelmemdis,decimal mlje,
       string vch_cardnumber,
       string typeno,
        string typename,
        decimal num_buyprice,
        string vch_tel,string wx_sub_openid,decimal intducpoint,decimal intducamt,string plusid,MemberInfo secmember,decimal memamt,decimal dishticketamt);
        /// <summary>
        /// 餐台正式下单
        /// 退菜功能逻辑确认做此修改 调整前Confirm为历史数据，新Confirm不用，用此接口
        /// </summary>
        APIResult Confirm(string midDishDetailJson, string midMemosJson, int int_people, string empno, string uid);

        /// <summary>
        /// isDiscount and disfav_memo control how discounts are applied to the order that comes
        /// back.
        /// </summary>
        APIResult GetOrder(string tableno, string kind, string memberJson, bool isDiscount, string disfav_memo);


        /// <summary>
        /// Marks a table as waiting for settlement.
        /// </summary>
        APIResult TableWaitBalacnce(string billno, string tableno);
        /// <summary>
        /// Looks up the order's int id from the bill and the table.
        /// </summary>
        APIResult GetOrderIntId(string billno, string tableno);

        /// <summary>
        /// Saves the shop, payment and fast order modes together with the employee check flag in
        /// one call.
        /// </summary>
        APIResult SaveConfig(string shopmode, string paymode, string fastmode, string qucantip,bool isempcheck);

        /// <summary>
        /// 菜品优惠券校验 不使用
        /// </summary>
        /// <param name="dishFavTicketChecks"></param>
        /// <returns></returns>
        APIResult DishFavTicketsCheck(List<DishFavTicketCheck> dishFavTicketChecks);

        /// <summary>
        /// 菜品优惠券核销 不使用
        /// </summary>
        /// <param name="orderDishDishFavs"></param>
        /// <returns></returns>
        APIResult OrderDishDishFav(List<OrderDishDishFav> orderDishDishFavs);

        /// <summary>
        /// 收银检测菜品优惠券
        /// </summary>
        /// <param name="checkOutDishFavTicket"></param>
        /// <returns></returns>
        APIResult CheckOutDishFavTicket(List<CheckOutDishFavTicket> checkOutDishFavTicket);

        /// <summary>
        /// 赠送代金劵
        /// </summary>
        /// <returns></returns>
        APIResult SaleSendTicket(string memberno, string billno,string tableno,
                                                   string payno,string branchNo, decimal idec_gift);

        /// <summary>
        /// Check to run before SaleFirstSendTicket, the first order voucher gift.
        /// </summary>
        APIResult SaleFirstSendTicketCheck(string memberno, string billno);

        /// <summary>
        /// 首次点餐赠送代金劵
        /// </summary>
        /// <returns></returns>
        APIResult SaleFirstSendTicket(string memberno, string billno,string tableno,
                                                   string payno,string branchNo);

        /// <summary>
        /// 获取最优赠送代金劵金额
        /// </summary>
        /// <returns></returns>

        APIResult GetGiftAmount(string billno, string tableno, string payno);

        /// <summary>
        /// Current state of one table.
        /// </summary>
        APIResult GetTableState(string tableno);

        /// <summary>
        /// type selects the waiter action. sxid names the customer who asked for it.
        /// </summary>
        APIResult WaiterConfirm(string type, string tableno, string sxid, string memo);

        /// <summary>
        /// Latest check date for a table.
        /// </summary>
        APIResult GetMaxCheckDate(string tableno);

        /// <summary>
        /// The SaleTicket calls below work on voucher gifts after a sale. SaleTicketTask takes a
        /// batch of the models that SaleTicketDishTypeAmt takes one at a time.
        /// </summary>
        APIResult SaleTicketGetDepositNo(string memberno, string branchNo);

        /// <summary>
        /// Finds how a voucher may be used from its deposit number.
        /// </summary>
        APIResult GetSaleTicketUseType(string ch_depositno);

        /// <summary>
        /// Handles the dish type amount for one voucher.
        /// </summary>
        APIResult SaleTicketDishTypeAmt(TicketDishTypeAmt model);

        /// <summary>
        /// Batch version of SaleTicketDishTypeAmt.
        /// </summary>
        APIResult SaleTicketTask(List<TicketDishTypeAmt> models);

        /// <summary>
        /// Takes no arguments, so it runs over whatever sale vouchers are waiting.
        /// </summary>
        APIResult SaleSendTicketProd();
    }
}
