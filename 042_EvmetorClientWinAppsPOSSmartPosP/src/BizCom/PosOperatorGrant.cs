/*
 * Operator permissions as single-bit flags from 1 to 0x8000000, combined with OR and tested with
 * AND; None (0) grants nothing, and no [Flags] attribute is set.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    public enum PosOperatorGrant
    {
        None = 0,
        ChangePrice = 1,
        DiscountOne = 2,
        DiscountBill = 4,
        QueryBill = 8,
        ReturnItem = 0x10,
        PrintBillAgain = 0x20,
        OpenCashBox = 0x40,
        MemberRegister = 0x80,
        CashierReport = 0x100,
        PosSetting = 0x200,
        ItemStockQuery = 0x400,
        ReturnByBill = 0x800,
        /// <summary>
        /// 0x1000 is skipped between ReturnByBill (0x800) and MemberSaving, so that bit names no
        /// permission.
        /// </summary>
        MemberSaving = 0x2000,
        ItemStopSale = 0x4000,
        SetItemExceptSaleQty = 0x8000,
        EstimateClearItem = 0x10000,
        LoginToWeb = 0x20000,
        SettleAccounts = 0x40000,
        Refund = 0x80000,
        DeleteBill = 0x100000,
        CheckMoney = 0x200000,
        AntiSettlement = 0x400000,
        /// <summary>
        /// 0x800000 is likewise skipped after AntiSettlement (0x400000).
        /// </summary>
        ItemSalePresent = 0x1000000,
        Exemption = 0x2000000,
        Report = 0x4000000,
        Odd = 0x8000000,
        /// <summary>
        /// Every name from here down aliases a bit above; Discount, DiscountWhole and DiscountLimit
        /// all equal DiscountBill (4).
        /// </summary>
        Presented = ItemSalePresent,
        /// <summary>
        /// 沽清（EstimateClearItem 的另一名称）；反结账；退款（Refund，调用处先查的权限）；查询流水；
        /// 改单结账（SettleAccounts，调用处先查的权限）
        /// </summary>
        PosOperatorGrantCleanItem = EstimateClearItem,
        PosOperatorGrantManualClearItem = EstimateClearItem,
        Op_AntiSettlement = AntiSettlement,
        Op_Return = Refund,
        EditDeskOrder = SettleAccounts,
        查询流水 = QueryBill,
        Delete = DeleteBill,
        Discount = DiscountBill,
        /// <summary>
        /// DiscountAuth, DishDiscount and GrantDiscountNew equal DiscountOne (2), the item bit, not
        /// the bill bit 4.
        /// </summary>
        DiscountAuth = DiscountOne,
        DishDiscount = DiscountOne,
        GrantDiscountNew = DiscountOne,
        DishRefund = ReturnItem,
        GrantRefundDishNew = ReturnItem,
        结账 = SettleAccounts,
        DiscountWhole = DiscountBill,
        DiscountLimit = DiscountBill,
    }
}
