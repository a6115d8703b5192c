/*
 * Declares the order, dish, checkout, refund and voucher operations of a socket service, on top of
 * what ISocketServiceBase declares, and each one returns an APIResult. Requests arrive either as
 * loose strings and decimals or wrapped in model types such as PayInfo, RequestBase and the list
 * models. Dish operations come in plain and Share pairs, where the Share form also takes wayNo and
 * billNo to name one ordering session on a table. These are positional strings of one type, so
 * argument order must follow each signature exactly, and that order varies: ShareReturnOrderDish
 * and SharePresentDish take billNo then wayNo, while ShareDishMakeOut takes wayNo then billNo.
 */
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using JalviNo.SocketBase;
namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.SocketInterface
{
    public interface ISocketOrder : ISocketServiceBase
    {
        /// <summary>
        /// CachePayOrder and PayOrder take the same PayInfo type, so one built request fits either
        /// call.
        /// </summary>
        APIResult CachePayOrder(PayInfo request);
        /// <summary>
        /// Confirm, ConfirmPreOrdering and RequestOfflineData share one wrapped parameter type,
        /// RequestBase of ScanCodeOrderMasterModel.
        /// </summary>
        APIResult Confirm(RequestBase<ScanCodeOrderMasterModel> param);
        APIResult ConfirmPreOrdering(RequestBase<ScanCodeOrderMasterModel> param);
        /// <summary>
        /// ISocketTable declares the same GetClientData(string) signature, so a class implementing
        /// both interfaces meets both with one public method unless it implements one of them
        /// explicitly.
        /// </summary>
        APIResult GetClientData(string strParam);
        /// <summary>
        /// All identifiers arrive as separate strings, and isdiscount is the only non-string
        /// argument, so callers must keep this order of seven values.
        /// </summary>
        APIResult GetOrder(string evmetor_uuid, string billno, string evmetor_tno, string kind, string sxid, string phoneno, bool isdiscount);
        APIResult MemberPay(MemberPayRequest request);
        APIResult PayOrder(PayInfo payRequest);
        APIResult RequestOfflineData(RequestBase<ScanCodeOrderMasterModel> param);
        /// <summary>
        /// 退一整道菜
        /// </summary>
        /// <param name="uuid">门店ID，必传</param>
        /// <param name="operId">操作员ID，必传</param>
        /// <param name="tableNo">桌号</param>
        /// <param name="dishIntId">菜品序号</param>
        /// <param name="dishNo">菜品编号</param>
        /// <param name="orderQty">原点菜数量</param>
        /// <param name="returnQty">退菜数量</param>
        /// <param name="reason">退菜原因，可空</param>
        APIResult ReturnOrderDish(string uuid, string operId, string tableNo, string dishIntId, string dishNo, decimal orderQty, decimal returnQty, string reason);
        /// <summary>
        /// 分享的多菜操作-》退一整道菜
        /// </summary>
        APIResult ShareReturnOrderDish(string uuid, string operId, string tableNo, string billNo, string wayNo, string dishIntId, string dishNo, decimal orderQty, decimal returnQty, string reason);
        /// <summary>
        /// 赠送菜品
        /// </summary>
        APIResult PresentDish(string uuid, string tableNo, string dishIntId, string dishNo, string presentFlag, string memo, string operId);
        /// <summary>
        /// This is PresentDish with billNo then wayNo inserted after tableNo; operId stays last,
        /// whereas in ShareReturnOrderDish operId is the second argument.
        /// </summary>
        APIResult SharePresentDish(string uuid, string tableNo, string billNo, string wayNo, string dishIntId, string dishNo, string presentFlag, string memo, string operId);
        /// <summary>
        /// 设置菜品起菜厨加工
        /// </summary>
        APIResult DishMakeOut(string uuid, string tableNo, string dishNo, string dishIntId, string operId);
        /// <summary>
        /// 分享的多菜操作-》设置菜品起菜厨加工
        /// </summary>
        APIResult ShareDishMakeOut(string uuid, string tableNo, string wayNo, string billNo, string dishNo, string dishIntId, string operId);
        /// <summary>
        /// 转菜
        /// </summary>
        APIResult ChangeDish(string uuid, string originalTableNo, string newTableNo, string dishIntId, string dishNo, string num, string operId);
        /// <summary>
        /// 分享的多菜操作-》转菜
        /// </summary>
        APIResult ShareChangeDish(string uuid, string originalTableNo, string originalWayNo, string originalBillNo, string newTableNo, string newWayNo, string newBillNo, string dishIntId, string dishNo, string num, string operId);
        /// <summary>
        /// 批量转菜
        /// </summary>
        APIResult BatchChangeDish(BatchChangeDishModel model);
        /// <summary>
        /// 获取结账信息
        /// </summary>
        APIResult GetSaleInformation(string billno, string tableno, string cardno);
        /// <summary>
        /// Where GetSaleInformation takes billno, tableno and cardno as strings, this variant takes
        /// a single wrapped QueryPayInfoModel request instead.
        /// </summary>
        APIResult GetSaleInformation_UseTicket(RequestBase<QueryPayInfoModel> param);
        /// <summary>
        /// PreCheckOutPrint and RePrintZD take the same billno, tableno, operId triple, while
        /// RePrintCheckoutOrder names its receipt by payno alone.
        /// </summary>
        APIResult PreCheckOutPrint(string billno, string tableno, string operId);
        /// <summary>
        /// 重印结账小票
        /// </summary>
        APIResult RePrintCheckoutOrder(string payno);
        APIResult RePrintZD(string billno, string tableno, string operId);
        /// <summary>
        /// RefundOrder addresses a whole payment by payno, with refundType as a free string;
        /// PartRefundOrder instead takes a list of PartRefundDishModel and no payno argument.
        /// </summary>
        APIResult RefundOrder(string payno, string refundType);
        /// <summary>
        /// 部分退款
        /// </summary>
        APIResult PartRefundOrder(System.Collections.Generic.List<PartRefundDishModel> dishList);
        /// <summary>
        /// CheckoutClearTable needs only the table number, whereas GetPayQrCode takes both a table
        /// number and a table name.
        /// </summary>
        APIResult CheckoutClearTable(string tableno);
        APIResult GetPayQrCode(string tableno, string tablename);
        /// <summary>
        /// 菜品折扣调整
        /// </summary>
        APIResult FixDishDiscount(string uuid, string operType, decimal operValue, string isSave, string tableNo, string dishIntId, string DishNoAndSpec, string reason, string operId);
        /// <summary>
        /// This is FixDishDiscount with wayNo and billNo inserted after tableNo; operValue is the
        /// only decimal, and isSave is passed as a string rather than a bool.
        /// </summary>
        APIResult ShareFixDishDiscount(string uuid, string operType, decimal operValue, string isSave, string tableNo, string wayNo, string billNo, string dishIntId, string DishNoAndSpec, string reason, string operId);
        /// <summary>
        /// Both history queries take only the store uuid.
        /// </summary>
        APIResult GetJalvinoPayHistoryOrder(string uuid);
        APIResult GetUnionPayHistoryOrder(string uuid);
        /// <summary>
        /// 上传小程序离线订单
        /// </summary>
        APIResult UploadOfflineOrders(System.Collections.Generic.List<OfflineOrderModel> orderList);
        /// <summary>
        /// QueryTcDishTicket takes one barcode string, while TcDishTicketPay takes a list of
        /// TCTicketModel.
        /// </summary>
        APIResult QueryTcDishTicket(string ticketBarcode);
        APIResult TcDishTicketPay(System.Collections.Generic.List<TCTicketModel> model);
        /// <summary>
        /// TiktokGroupTicketPay ties a ticket_code to a table_no and billno; QueryTiktokVouchers
        /// takes the code alone, and TiktokVouchersVerify takes a TiktokVoucherParamModel.
        /// </summary>
        APIResult TiktokGroupTicketPay(string ticket_code, string table_no, string billno);
        APIResult QueryTiktokVouchers(string ticket_code);
        APIResult TiktokVouchersVerify(TiktokVoucherParamModel paramModel);
        /// <summary>
        /// Both coupon_code and coupon_type are plain strings.
        /// </summary>
        APIResult QueryMeiTuanVoucherInfo(string coupon_code, string coupon_type);
    }
}
