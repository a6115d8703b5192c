/*
 * Enumerations whose numbers serve as stored codes. SheetType gives several names the same number,
 * so those names compare equal, and a number read back cannot tell them apart.
 */
namespace EVMETOR.Middleware.Models
{
    public enum MicroWxAppType
    {
        微餐厅3通用扫码点餐 = 1,
        微餐厅3小程序 = 2
    }

    /// <summary>
    /// The statuses are 1 and 2, with 全部 at 0 and 作废 at -1, so filters on values above zero leave
    /// out 作废.
    /// </summary>
    public enum SheetStatus
    {
        全部 = 0,
        未审核 = 1,
        已审核 = 2,
        作废 = -1
    }

    /// <summary>
    /// Pairs sharing a value, such as Order and BackStock at 66, GMCPay and StockAdjust at 72,
    /// Checkout and PdSheet at 80, and ZalreNoNo and SaleTicket at 83, are a single value. ToString
    /// on such a value may return either name, so do not rely on the text it produces.
    /// </summary>
    public enum SheetType
    {
        MoveSheet = 65,
        Order = 66,
        BackStock = 66,
        Guest = 67,
        VouchOutStock = 68,
        EnterStock = 69,
        Prcceed = 70,
        PrcAdjust = 71,
        GMCPay = 72,
        StockAdjust = 72,
        VoucherInStock = 73,
        BackSheet = 74,
        ReturnSheet = 75,
        AutoCP = 76,
        OutSheet = 77,
        DirectReturn = 78,
        BackInStock = 79,
        Checkout = 80,
        PdSheet = 80,
        ActiveReturnSheet = 81,
        Reserve = 82,
        ZalreNoNo = 83,
        SaleTicket = 83,
        SubWarehouseTranfer = 84,
        EvmetorUnionPayNo = 85,
        HangBill = 86,
        WxPayNo = 87,
        ItemRequiredSheet = 89,
        ZFBPayNo = 90,
        ProviderBalance = 91,

        // Names the callers number bills by; each is the kind above that it numbers.
        Bill = Order,
        /// <summary>
        /// Aliases are assigned by member name, so changing Order's number moves every alias that
        /// points at it.
        /// </summary>
        开台 = Order,
        POSBILLNO = Order,
        yyMMddDiningtable_BillNo = Order,
        CheckoutBill = Checkout,
        CheckOutNumType = Checkout,
        Payment = Checkout,
        PreOrderSheet = Reserve,
        E = EnterStock,
        普通退菜单 = ReturnSheet,
        OrderTempNo = Order,
        OrderMasterTempTable = Order,
        CheckOut = Checkout,
        BILL_TABLE_BILLNO = HangBill,
        CheckoutMaster = Checkout,
        MobilePay = EvmetorUnionPayNo,
        DinnerWrite = EvmetorUnionPayNo,
        ALIPAY_WECHAT_WXPAY = WxPayNo,
        WxPayTrade = WxPayNo,
        SessionNumber = ZFBPayNo,
        OrderPayNo = Checkout
    }

    /// <summary>
    /// 赠送标志
    /// </summary>
    public enum EmnPrsentFlag
    {
        /// <summary>
        /// Y is 0 and N is 1 by declaration order, so reordering the members changes the stored
        /// values.
        /// </summary>
        Y,
        N
    }

    /// <summary>
    /// 条码类型
    /// </summary>
    public enum EmnBarCodeType
    {
        P
    }

    //模板库中的模板
    public enum TemplateType
    {
        /// <summary>
        /// The values are explicit, so reordering these members changes nothing.
        /// </summary>
        下单成功通知 = 3197,
        取餐提醒 = 1820,
        取餐超时提醒 = 19708
    }
}
