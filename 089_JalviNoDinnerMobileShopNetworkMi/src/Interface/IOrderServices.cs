using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using System.Collections.Generic;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface
{
    /// <summary>
    /// Ordering, checkout, refund and voucher operations. Many come in pairs: a plain version keyed
    /// by table number, and a shared-table version that also takes a way number and a bill number.
    /// </summary>
    public interface IOrderServices : IBaseBusiness
    {
        /// <summary>
        /// 根据主卡或者副卡查询主卡信息
        /// </summary>
        /// <param name="openid"></param>
        /// <param name="phone"></param>
        /// <param name="memberno"></param>
        /// <param name="sxid"></param>
        /// <returns></returns>
        APIResult GetMemberInfo(string openid, string phone, string memberno = "", string sxid = "");

        /// <summary>
        /// 获取单号
        /// </summary>
        /// <param name="tableno"></param>
        /// <param name="kind"></param>
        /// <param name="original"></param>
        /// <returns></returns>
        APIResult GetBillNo(string tableno, string kind, string original);

        /// <summary>
        /// 获取共享台单号
        /// </summary>
        /// <param name="tableno"></param>
        /// <param name="wayno"></param>
        /// <param name="kind"></param>
        /// <param name="original"></param>
        /// <returns></returns>
        APIResult ShareGetBillNo(string tableno, string wayno, string kind, string original);

        /// <summary>
        /// 直接下载离线数据
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="midDishDetailJson"></param>
        /// <param name="midMemos"></param>
        /// <param name="memberJson"></param>
        /// <param name="empno"></param>
        /// <param name="operId"></param>
        /// <param name="tableno"></param>
        /// <returns></returns>
        APIResult RequestOfflineDataV2(string uuid, string midDishDetailJson, string midMemos, string memberJson, string empno, string operId, string tableno);

        /// <summary>
        /// 获取交易编号
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <returns></returns>
        APIResult GetOrderIntId(string billno, string tableno);

        /// <summary>
        /// 获取交易编号
        /// </summary>
        /// <param name="kind"></param>
        /// <returns></returns>
        APIResult GetPayNo(string kind);

        /// <summary>
        /// 明细结账
        /// </summary>
        /// <param name="payno"></param>
        /// <param name="tableno"></param>
        /// <param name="memberno"></param>
        /// <param name="cost"></param>
        /// <param name="present"></param>
        /// <param name="discount"></param>
        /// <param name="out_trade_no"></param>
        /// <param name="membername"></param>
        /// <param name="cardno"></param>
        /// <param name="paymode"></param>
        /// <param name="card_remain"></param>
        /// <param name="card_point"></param>
        /// <param name="personnum"></param>
        /// <param name="MJJE"></param>
        /// <param name="ticketno"></param>
        /// <param name="ticketamt"></param>
        /// <param name="num_payrealamount"></param>
        /// <param name="kind"></param>
        /// <param name="isRetry"></param>
        /// <param name="sxid"></param>
        /// <returns></returns>
        APIResult CheckOutSum(string billno, string payno, string tableno, string kind, decimal cost, decimal present, decimal discount, string memberno, string out_trade_no, string membername, 
            string cardno, string paymode, decimal card_remain, decimal card_point, int personnum, decimal MJJE, string ticketno, decimal ticketamt, decimal num_payrealamount, bool isRetry, string sxid,string cancelmemdis, decimal mlje,
            string vch_cardnumber,
            string typeno,
            string typename,
            decimal num_buyprice,
            string vch_tel,
            string wx_sub_openid,
            decimal intducpoint,
            decimal intducamt,
            string plusid,
            string operId, decimal miandanAmount, string voucherTicketNo, decimal voucherTicketAmount, List<OtherPayMode> otherPayModeInfo,MemberInfo secmember, string miandanReason);

        /// <summary>
        /// 点菜交易
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="midDishDetailJson"></param>
        /// <param name="midMemosJson"></param>
        /// <param name="int_people"></param>
        /// <param name="empno"></param>
        /// <param name="uid"></param>
        /// <param name="operId"></param>
        /// <param name="is_multi_table_oper"></param>
        /// <returns></returns>
        APIResult Confirm(string uuid, string midDishDetailJson, string midMemosJson, int int_people, string empno, string uid, string operId, string is_multi_table_oper = "0");

        /// <summary>
        /// Unlike most calls here, this takes the member as a JSON string (memberJson) rather than
        /// a typed object. isDiscount is passed straight through to the implementation.
        /// </summary>
        APIResult GetOrder(string evmetor_uuid, string billno, string tableno, string kind, string memberJson, bool isDiscount);

        /// <summary>
        /// 会员支付
        /// </summary>
        /// <param name="sxid"></param>
        /// <param name="phoneno"></param>
        /// <param name="afterpay"></param>
        /// <param name="amount"></param>
        /// <param name="ticketno"></param>
        /// <param name="ticketamt"></param>
        /// <param name="num_buyprice"></param>
        /// <param name="sk"></param>
        /// <param name="intducid"></param>
        /// <param name="intducamt"></param>
        /// <param name="intductype"></param>
        /// <param name="intducnum"></param>
        /// <param name="memberno">用于新会员线上支付</param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult MemberPay(string sxid, string phoneno, string afterpay, decimal amount, string ticketno, decimal ticketamt, decimal num_buyprice, string sk,
            string intducid, decimal intducamt, int intductype, int intducnum, string memberno, string operId, decimal miandanAmount, string voucherTicketNo, decimal voucherTicketAmount, ReturnPayOrder order, string miandanReason, bool isPrePay);


        /// <summary>
        /// 缓存会员支付调用方法
        /// </summary>
        /// <param name="sxid"></param>
        /// <param name="phoneno"></param>
        /// <param name="afterpay"></param>
        /// <param name="ticketno"></param>
        /// <param name="ticketamt"></param>
        /// <param name="num_buyprice"></param>
        /// <param name="sk"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult CachePayOrder(string sxid, string phoneno, string afterpay, string ticketno, decimal ticketamt, decimal num_buyprice, string sk, string intducid, decimal intducamt, int intductype, int intducnum, string operId,ReturnPayOrder order);


        /// <summary>
        /// 付款回调方法接口
        /// </summary>
        /// <param name="sxid"></param>
        /// <param name="phoneno"></param>
        /// <param name="payCode"></param>
        /// <param name="total_cost"></param>
        /// <param name="mlje"></param>
        /// <param name="pay_way"></param>
        /// <param name="afterPay"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult PayCallback(string sxid, string phoneno, string payCode, decimal total_cost, decimal mlje, string pay_way, string afterPay, string operId, decimal miandanAmount, string voucherTicketNo, decimal voucherTicketAmount, List<OtherPayMode> otherPayModeInfo,ReturnPayOrder sorder, string miandanReason, bool isPrePay);

        /// <summary>
        /// 退菜
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="operId"></param>
        /// <param name="tableNo"></param>
        /// <param name="dishIntId"></param>
        /// <param name="dishNo"></param>
        /// <param name="orderQty"></param>
        /// <param name="returnQty"></param>
        /// <param name="reason"></param>
        /// <returns></returns>
        APIResult ReturnDish(string uuid, string operId, string tableNo, string dishIntId, string dishNo, decimal orderQty, decimal returnQty, string reason);

        /// <summary>
        /// 共享台单单退菜
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="operId"></param>
        /// <param name="tableNo"></param>
        /// <param name="billNo"></param>
        /// <param name="wayNo"></param>
        /// <param name="dishIntId"></param>
        /// <param name="dishNo"></param>
        /// <param name="orderQty"></param>
        /// <param name="returnQty"></param>
        /// <param name="reason"></param>
        /// <returns></returns>
        APIResult ShareReturnOrderDish(string uuid, string operId, string tableNo, string billNo, string wayNo, string dishIntId, string dishNo, decimal orderQty, decimal returnQty, string reason);

        /// <summary>
        /// 赠菜
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="operId"></param>
        /// <param name="tableNo"></param>
        /// <param name="dishIntId"></param>
        /// <param name="dishNo"></param>
        /// <param name="presentFlag"></param>
        /// <param name="memo"></param>
        /// <returns></returns>
        APIResult PresentDish(string uuid, string tableNo, string dishIntId, string dishNo, string presentFlag, string memo, string operId);

        /// <summary>
        /// 共享台单赠菜
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="operId"></param>
        /// <param name="tableNo"></param>
        /// <param name="billno"></param>
        /// <param name="wayNo"></param>
        /// <param name="dishIntId"></param>
        /// <param name="dishNo"></param>
        /// <param name="presentFlag"></param>
        /// <param name="memo"></param>
        /// <returns></returns>
        APIResult SharePresentDish(string uuid,string tableNo,string billno,string wayNo,  string dishIntId, string dishNo, string presentFlag,string memo, string operId);

        /// <summary>
        /// 厨打划菜
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableNo"></param>
        /// <param name="dishNo"></param>
        /// <param name="dishIntId"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult DishMakeOut(string uuid, string tableNo, string dishNo, string dishIntId, string operId);
        /// <summary>
        /// 共享台单厨打划菜
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableNo"></param>
        /// <param name="wayNo"></param>
        /// <param name="billNo"></param>
        /// <param name="dishNo"></param>
        /// <param name="dishIntId"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult ShareDishMakeOut(string uuid, string tableNo, string wayNo, string billNo, string dishNo, string dishIntId, string operId);

        /// <summary>
        /// 转菜
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="originalTableNo"></param>
        /// <param name="newTableNo"></param>
        /// <param name="dishIntId"></param>
        /// <param name="dishNo"></param>
        /// <param name="num"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult ChangeDish(string uuid,  string originalTableNo, string newTableNo, string dishIntId, string dishNo, string num, string operId);
        /// <summary>
        /// 共享台单批量转菜
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="originalTableNo"></param>
        /// <param name="originalWayNo"></param>
        /// <param name="originalBillNo"></param>
        /// <param name="newTableNo"></param>
        /// <param name="newWayNo"></param>
        /// <param name="newBillNo"></param>
        /// <param name="dishIntId"></param>
        /// <param name="dishNo"></param>
        /// <param name="num"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult ShareChangeDish(string uuid, string originalTableNo, string originalWayNo, string originalBillNo, string newTableNo, string newWayNo, string newBillNo, string dishIntId, string dishNo, string num, string operId);
        /// <summary>
        /// 共享台单批量转台
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        APIResult BatchChangeDish(BatchChangeDishModel model);
        /// <summary>
        /// 查看付款方式信息（微信-支付宝-银联-撷优券）
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="cardno"></param>
        /// <returns></returns>
        APIResult GetSaleInformation(string billno,string tableno,string cardno);

        /// <summary>
        /// 查看付款方式信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        APIResult GetSaleInformation_UseTicket(RequestBase<QueryPayInfoModel> param);

        /// <summary>
        /// 离线状态下打印预结单
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult PreCheckOutPrint(string billno, string tableno, string operId);

        /// <summary>
        /// 重新打印结账小票
        /// </summary>
        /// <param name="payno"></param>
        /// <returns></returns>
        APIResult RePrintCheckoutOrder(string payno);

        /// <summary>
        /// 重新打印账单
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult RePrintZD(string billno, string tableno, string operId);

        /// <summary>
        /// 订单退款
        /// </summary>
        /// <param name="payno">支付编号</param>
        /// <param name="refundType">退款类型：0=订单退款</param>
        /// <returns></returns>
        APIResult RefundOrder(string payno, string refundType);

        /// <summary>
        /// 部分退款
        /// </summary>
        /// <param name="dishList"></param>
        /// <returns></returns>
        APIResult PartRefundOrder(List<PartRefundDishModel> dishList);

        /// <summary>
        /// 买单清台
        /// </summary>
        /// <param name="tableno"></param>
        /// <returns></returns>
        APIResult CheckoutClearTable(string tableno);
        /// <summary>
        /// 查询是否付款
        /// </summary>
        /// <param name="tableno"></param>
        /// <returns></returns>
        APIResult GetPadQrCodePayCheck(string tableno);

        /// <summary>
        /// 菜品打折
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="operType"></param>
        /// <param name="operValue"></param>
        /// <param name="isSave"></param>
        /// <param name="tableNo"></param>
        /// <param name="dishIntId"></param>
        /// <param name="DishNoAndSpec"></param>
        /// <param name="reason"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult FixDishDiscount(string uuid, string operType, decimal operValue, string isSave, string tableNo, string dishIntId, string DishNoAndSpec, string reason, string operId);

        /// <summary>
        /// 共享台单菜品打折
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="operType"></param>
        /// <param name="operValue"></param>
        /// <param name="isSave"></param>
        /// <param name="tableNo"></param>
        /// <param name="wayNo"></param>
        /// <param name="billNo"></param>
        /// <param name="dishIntId"></param>
        /// <param name="DishNoAndSpec"></param>
        /// <param name="reason"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult ShareFixDishDiscount(string uuid, string operType, decimal operValue, string isSave, string tableNo, string wayNo, string billNo, string dishIntId, string DishNoAndSpec, string reason, string operId);
        /// <summary>
        /// 获取星食客支付历史订单
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        APIResult GetJalvinoPayHistoryOrder(string uuid);

        /// <summary>
        /// 获取百旺银联支付历史订单
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        APIResult GetUnionPayHistoryOrder(string uuid);

        /// <summary>
        /// Uploads a batch of offline orders in one call, so an empty list is a valid argument.
        /// </summary>
        APIResult UploadOfflineOrders(List<ConvertOfflineOrderModel> orderList);

        /// <summary>
        /// 团餐菜品券查询
        /// </summary>
        /// <param name="ticketBarcode"></param>
        /// <returns></returns>
        APIResult QueryTcDishTicket(string ticketBarcode);

        /// <summary>
        /// 团餐菜品券支付
        /// </summary>
        /// <param name="dataList"></param>
        /// <returns></returns>
        APIResult TcDishTicketPay(List<TCTicketModel> dataList);

        /// <summary>
        /// 团购券验证
        /// </summary>
        /// <param name="ticket_code"></param>
        /// <param name="table_no"></param>
        /// <param name="billno"></param>
        /// <returns></returns>
        APIResult TiktokGroupTicketPay(string ticket_code, string table_no, string billno);

        /// <summary>
        /// 抖音券核销查询
        /// </summary>
        /// <param name="ticket_code"></param>
        /// <returns></returns>
        APIResult QueryTiktokVouchers(string ticket_code);

        /// <summary>
        /// 抖音券核销
        /// </summary>
        /// <param name="paramModel"></param>
        /// <returns></returns>
        APIResult TiktokVouchersVerify(TiktokVoucherParamModel paramModel);

        /// <summary>
        /// 查询美团券信息
        /// </summary>
        /// <param name="coupon_code"></param>
        /// <param name="coupon_type"></param>
        /// <returns></returns>
        APIResult QueryMeiTuanVoucherInfo(string coupon_code, string coupon_type);
    }
}
