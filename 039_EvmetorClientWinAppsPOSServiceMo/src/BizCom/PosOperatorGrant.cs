namespace Evmetor.Client.WinApps.POS.ServiceMode.BizCom
{
    /// <summary>
    /// 操作员功能权限
    /// </summary>
    public enum PosOperatorGrant
    {
        /// <summary>
        /// ALL sets every bit from 0x01 to 0x800000 except Undefined1 (0x20), Undefined2 (0x400),
        /// Undefined3 (0x800) and MemberAppend (0x1000), so granting ALL leaves MemberAppend off.
        /// Each flag is one bit; a new flag needs an unused bit and a matching change to ALL.
        /// </summary>
        ALL = 0xFFE3DF, // 0x00FFE3DF
        None = 0x00, // 0x000000
        ChangePrice = 0x01, // 0x000001
        DiscountOne = 0x02, // 0x000002
        DiscountBill = 0x04, // 0x000004
        QueryBill = 0x08, // 0x000008
        ReturnItem = 0x10, // 0x000010
        Undefined1 = 0x20, // 0x000020
        OpenCashBox = 0x40, // 0x000040
        MemberRegister = 0x80, // 0x000080
        CashierReport = 0x100, // 0x000100
        PosSetting = 0x200, // 0x000200
        Undefined2 = 0x400, // 0x000400
        Undefined3 = 0x800, // 0x000800
        MemberAppend = 0x1000, // 0x00001000
        MemberSaving = 0x2000, // 0x00002000
        ItemStopSale = 0x4000, // 0x00004000
        SetItemExceptSaleQty = 0x8000, // 0x00008000
        EstimateClearItem = 0x10000, // 0x00010000
        LoginToWeb = 0x20000, // 0x00020000
        SettleAccounts = 0x40000, // 0x00040000
        Refund = 0x80000, // 0x00080000
        DeleteBill = 0x100000, // 0x00100000
        CheckMoney = 0x200000, // 0x00200000
        AntiSettlement = 0x400000, // 0x00400000
        BranchAuthorization = 0x800000 // 0x00800000
    }
}
