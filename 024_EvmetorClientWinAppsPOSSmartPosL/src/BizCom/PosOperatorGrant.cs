/*
 * Operator permissions as single-bit flags that are combined with bitwise OR into one int, so
 * ChangePrice|DiscountBill is 5. None is 0 and 4096 has no member. Flag values run from 1 up to
 * 4194304, which is bit 22.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom {
    public enum PosOperatorGrant {
        None = 0,
        ChangePrice = 1,
        DiscountOne = 2,
        DiscountBill = 4,
        QueryBill = 8,
        ReturnItem = 16,
        PrintBillAgain = 32,
        OpenCashBox = 64,
        MemberRegister = 128,
        CashierReport = 256,
        PosSetting = 512,
        ItemStockQuery = 1024,
        ReturnByBill=2048,
        MemberSaving = 8192,
        ItemStopSale = 16384,
        SetItemExceptSaleQty = 32768,
        EstimateClearItem = 65536,
        LoginToWeb = 131072,
        SettleAccounts=262144,
        Refund=524288,
        DeleteBill=1048576,
        CheckMoney=2097152,
        AntiSettlement=4194304
    }
}
