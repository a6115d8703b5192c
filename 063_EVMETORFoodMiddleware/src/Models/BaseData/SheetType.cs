/*
 * Enumerates the document kinds used across store receiving, purchasing, stock, processing,
 * distribution-center and promotion work, each with a fixed integer from 0 to 49. Most members
 * carry a DescriptionAttribute from System.ComponentModel whose Chinese text is a display label
 * read through reflection, while several have none. The integers are set explicitly and run
 * without gaps, so each int in that range casts to exactly one name.
 */
using System.ComponentModel;



namespace EVMETOR.Food.Middleware.Models.BaseData

{
    /// <summary>
    /// 单据类型
    /// </summary>
    public enum SheetType
    {
        /// <summary>
        /// 0 is the default of any SheetType left unassigned, so an uninitialised field reads as
        /// HqVoucherMasterSheet.
        /// </summary>
        [Description("门店收货单")]
        HqVoucherMasterSheet = 0,
        [Description("直配退货单")]
        DirectReturnSheet = 1,//'门店直配退货单	      
        [Description("挂单会员结算单")]
        HangBalance = 2,
        [Description("门店促销单")]
        BranchPromotionSheet = 3,//'	门店促销单	      
        [Description("门店要货单")]
        EnquirySheet = 4,//'	门店要货单	      
        [Description("加工单")]
        ProcessSheet = 5,//'	生产加工单	      
        [Description("配送计划单")]
        DeliveryPlanSheet = 6,//'	配送计划单	      
        [Description("配送出库单")]
        DeliveryOutSheet = 7,//'	配送出库单	      
        /// <summary>
        /// Members 8 through 12 have no Description attribute, so a reflection lookup of their
        /// display label finds nothing.
        /// </summary>
        ReturnRequest = 8,
        ReturnGoodsHandling = 9,
        DirectPurchaseReturn = 10,
        CreateReturnBill = 11,
        SettlementBill = 12,
        [Description("采购调价单")]
        PurPriceManage = 13,//'	采购调价单	      
        [Description("预付款管理单")]
        ProviderBudget = 14,//'	预付款管理单	      
        [Description("部门采购订单")]
        DeptPurOrder = 15,//'	部门采购订单	      
        [Description("门店采购订单")]
        BranchPurOrder = 16,//'	门店采购订单	      
        [Description("门店采购订单")]
        ProviderSendOrder = 17,
        [Description("门店要货采购订单")]
        BranchRequestPurOrder = 18,//'	门店要货采购订单	      
        [Description("采购入库单")]
        PurInStockSheet = 19,//'	采购入库单	      
        [Description("采购退货单")]
        PurOutStockSheet = 20,//'	采购退货单	      
        [Description("采购订单申请单")]
        PurOrderPlanSheet = 21,//'	采购订单申请单	      
        [Description("采购退货申请单")]
        PurOutPlanSheet = 22,//'	采购退货申请单	      
        [Description("门店采购退货单")]
        PurBranchRefundStockSheet = 23,//'	门店采购退货单	      
        [Description("供应商结算单")]
        ProviderBalance = 24,//'	供应商结算单	      
        [Description("库存盘点单")]
        StockChecking = 25,//'	库存盘点单	      
        /// <summary>
        /// StockInitial has no Description attribute, unlike the stock sheets around it.
        /// </summary>
        StockInitial = 26,
        [Description("转仓单")]
        StockTransfer = 27,//'	转仓单	      
        [Description("部门领料单")]
        StockDeptRecevie = 28,//'	部门领料单	      
        [Description("出库管理单")]
        StockOut = 29,//'	出库管理单	      
        [Description("部门退料单")]
        StockDeptRefund = 30,//'	部门退料单	      
        [Description("入库管理单")]
        StockIn = 31,//'	入库管理单	      
        [Description("报损单")]
        StockFaulty = 32,//'	报损单	      
        [Description("库存调整单")]
        StockAdjust = 33,//'	库存调整单	      
        [Description("加工领料单")]
        ProcessRequisition = 34,//'	加工领料单	      
        [Description("加工退料单")]
        ProcessReturning = 35,//'	加工退料单	      
        [Description("产成品入库单")]
        ProcessInstock = 36,//'	产成品入库单	      
        [Description("配送中心间配送出库单")]
        DcenterOutStock = 37,//'	配送中心间配送出库单	      
        [Description("配送中心间配送收货单")]
        DcenterInStock = 38,//'	配送中心间配送收货单	      
        [Description("配送中间异常待处理")]
        DcenterDiffHandle = 39,//	配送中心间异常待处理	      
        [Description("配送中心结算单据")]
        DcenterBalance = 40,//	配送中心结算单据

        /// <summary>
        /// Values 41 through 46 carry no Description attribute; Null at 44 is an ordinary member
        /// with its own integer, not a null reference.
        /// </summary>
        DishAdjustPrice = 41,

        GenTicket = 42,
        SaleTicket = 43,
        Null = 44,
        DishSpecial = 45,
        MaterialPrice = 46,

        /// <summary>
        /// The last three members name promotion and discount schemes rather than paper sheets; 49
        /// is the highest value, so a new member takes 50 to leave every existing number unchanged.
        /// </summary>
        [Description("满额促销")]
        Promotion = 47,
        [Description("普通折扣")]
        DiscountProject = 48,
        [Description("会员折扣")]
        MemberDiscountProject = 49

    }
}
