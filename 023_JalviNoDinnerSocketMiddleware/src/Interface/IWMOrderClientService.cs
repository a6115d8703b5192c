/*
 * Declares the order-client contract for an ordering and checkout flow. It covers getting bill,
 * pay and platform order numbers, finishing a pre-order, checking whether a bill was already
 * submitted, applying dish gifts and ticket deductions, posting checkout totals, and issuing
 * consumption or first-recharge gift tickets. Shared identifiers tie the calls together. billno
 * and tableno recur from GetOrderIntId through CheckPay, GetGiftAmount and SaleSendTicket, while
 * payno links GetPayNo to CheckOutTicket, CheckOutSum, CheckOutPay and the gift calls.
 * SaleFirstSendTicketCheck pairs with SaleFirstSendTicket, and SaleTicketTask takes a list of the
 * TicketDishTypeAmt that SaleTicketDishTypeAmt takes singly.
 */
using System;
using System.Collections.Generic;
using JalviNo.Dinner.SocketMiddleware.Model;
using JALVINO.BCP;

namespace JalviNo.Dinner.SocketMiddleware.Interface
{
    /// <summary>
    /// Extends ISocketServiceBase, so an implementer must also meet that base contract. Every
    /// member returns APIResult, so callers read each outcome, including any data such as a
    /// generated number, from that result.
    /// </summary>
    public interface IWMOrderClientService: ISocketServiceBase
    {
        /// <summary>
        /// 点餐预点单完结
        /// </summary>
        APIResult Finnish(string billno, string vch_address, string vch_person, string vch_tel, DateTime dt_deliver, string payno, string ch_wxpayno, string vch_wbillno, string dayseq, string vch_memo);
        /// <summary>
        /// 获取平台订单号
        /// </summary>
        APIResult GetBillNo(string kind);

        /// <summary>
        /// Identifies the order by both billno and tableno, so the table number must accompany the
        /// bill number, unlike GetOrderState, which takes one order number.
        /// </summary>
        APIResult GetOrderIntId(string billno, string tableno);

        /// <summary>
        /// Keyed by orderno alone, a different parameter from the billno most other calls take, so
        /// callers cannot assume the two values are interchangeable.
        /// </summary>
        APIResult GetOrderState(string orderno);
        /// <summary>
        /// 请求离线的桌位/菜品数据
        /// </summary>
        APIResult RequestOfflineDataV2(string midDishDetailJson, string midMemosJson, string memberJson, int addRessType);

        /// <summary>
        /// 获取唯一订单id
        /// </summary>
        APIResult GetPayNo(string kind);

        /// <summary>
        /// 点餐下单菜品赠送
        /// </summary>
        APIResult OrderDishDishFav(List<OrderDishDishFav> orderDishDishFavs);

        /// <summary>
        /// 结账菜品赠送检查
        /// </summary>
        APIResult CheckOutDishFavTicket(List<CheckOutDishFavTicket> checkOutDishFavTicket);
        /// <summary>
        /// 结账时保存积分券抵扣金额
        /// </summary>
        APIResult CheckOutTicket(string payno, string memberno, string ticketno, decimal amt, string ch_branchno);

        /// <summary>
        /// 结账
        /// </summary>
        APIResult CheckOutSum(string billno, string payno, string tableno, string kind, decimal cost,
           decimal present, decimal discount, string memberno, string out_trade_no, string membername, string cardno, string paymode,
           decimal card_remain, decimal card_point, Int32 personnum, decimal MJJE, string ticketno, decimal ticketamt,
           decimal num_payrealamount, bool isRetry, string addRessType, string sxid, string cancelmemdis, decimal mlje,
           string vch_cardnumber, string typeno, string typename, decimal num_buyprice, string vch_tel, string wx_sub_openid, decimal intducpoint, decimal intducamt, string plusid,
            MemberInfo secmember, decimal memamt, decimal dishticketamt);
        /// <summary>
        /// 获取已赠送金额
        /// </summary>
        APIResult GetGiftAmount(string billno, string tableno, string payno);

        /// <summary>
        /// 赠送消费赠送
        /// </summary>
        APIResult SaleSendTicket(string memberno, string billno, string tableno, string payno, string branchNo, decimal idec_gift);

        /// <summary>
        /// 自动充值赠送首次检查
        /// </summary>
        APIResult SaleFirstSendTicketCheck(string memberno, string billno);

        /// <summary>
        /// 自动充值赠送
        /// </summary>
        APIResult SaleFirstSendTicket(string memberno, string billno, string tableno, string payno, string branchNo);

        /// <summary>
        /// 消费前检查是否提交
        /// </summary>
        APIResult CheckPay(string billno, string tableno, string kind);

        /// <summary>
        /// 菜品赠送检查
        /// </summary>
        APIResult DishFavTicketsCheck(List<DishFavTicketCheck> dishFavTicketChecks);

        /// <summary>
        /// 外卖在线支付检查
        /// </summary>
        APIResult CheckOutPay(string payno, decimal amt, string memberJson, string branchno);

        /// <summary>
        /// 获取储值消费返券存钱编号
        /// </summary>
        APIResult SaleTicketGetDepositNo(string memberno, string branchNo);
        /// <summary>
        /// 获取储值消费返券赠品类型
        /// </summary>
        APIResult GetSaleTicketUseType(string ch_depositno);

        /// <summary>
        /// 储值消费返券菜品大类
        /// </summary>
        APIResult SaleTicketDishTypeAmt(TicketDishTypeAmt model);
        /// <summary>
        /// 储值消费返券菜品大类- 批量提交
        /// </summary>
        APIResult SaleTicketTask(List<TicketDishTypeAmt> models);

        /// <summary>
        /// 返券-储值消费产生优惠券
        /// </summary>
        APIResult SaleSendTicketProd();
    }
}
