/*
 * Defines the numeric codes for sheet and payment kinds in SheetType and the review states in
 * SheetStatus.
 */
namespace EVMETOR.Food.Middleware.BranchMiddleware.Models
{
    /// <summary>
    /// Several members share a value: Order, ProviderBalance and BackStock are 66; Checkout and
    /// PdSheet are 80; ZalreNoNo and SaleTicket are 83; StockAdjust and GMCPay are 72. A stored
    /// number cannot tell these apart, because they compare equal. ToString on such a value may
    /// return either name, and a switch cannot have case labels for two of them.
    /// </summary>
    public enum SheetType
    {
        /// <summary>自动做菜</summary>
        AutoCP = 76,

        /// <summary>点菜</summary>
        Order = 66,

        /// <summary>预定</summary>
        Reserve = 82,

        /// <summary>结帐</summary>
        Checkout = 80,

        /// <summary>挂单</summary>
        HangBill = 86,

        /// <summary>顾客帐</summary>
        Guest = 67,

        /// <summary>领用单</summary>
        ItemRequiredSheet = 89,

        /// <summary>出库单</summary>
        OutSheet = 77,

        /// <summary>退菜单</summary>
        ReturnSheet = 75,

        /// <summary>主动退菜单</summary>
        ActiveReturnSheet = 81,

        /// <summary>退货单</summary>
        BackSheet = 74,

        /// <summary>移库单</summary>
        MoveSheet = 65,

        /// <summary>供应商结算单</summary>
        ProviderBalance = 66,

        /// <summary>暂估出库单</summary>
        VouchOutStock = 68,

        /// <summary>退货单</summary>
        BackStock = 66,

        /// <summary>入库单</summary>
        EnterStock = 69,

        /// <summary>暂估入库单</summary>
        VoucherInStock = 73,

        /// <summary>盘点单</summary>
        PdSheet = 80,

        /// <summary>微信支付账单号</summary>
        WxPayNo = 87,

        /// <summary>支付宝账单号</summary>
        ZFBPayNo = 90,

        /// <summary>赛财账单号</summary>
        ZalreNoNo = 83,

        /// <summary>分仓调拨单</summary>
        SubWarehouseTranfer = 84,

        /// <summary>报损单</summary>
        Prcceed = 70,

        /// <summary>价格调整单</summary>
        PrcAdjust = 71,

        /// <summary>库存调整单</summary>
        StockAdjust = 72,

        /// <summary>售票单</summary>
        SaleTicket = 83,

        /// <summary>直退单</summary>
        DirectReturn = 78,

        /// <summary>直接退库单</summary>
        BackInStock = 79,

        #region 特殊编号（付款方式）

        /// <summary>港码通付款</summary>
        GMCPay = 72
        #endregion
    }

    /// <summary>
    /// Statuses run from -1 to 2, and 0 is also default(SheetStatus), so an unset status reads as
    /// 全部.
    /// </summary>
    public enum SheetStatus
    {
        全部 = 0,

        未审核 = 1,

        已审核 = 2,

        作废 = -1
    }
}
