namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    /// <summary>
    /// Stored as a byte; MarkUsed is kept apart from Used so a coupon flagged by hand can be told
    /// from one redeemed in a sale.
    /// </summary>
    public enum CouponUseStatus : byte
    {
        UnUse = 0,
        Used = 1,
        Expied = 2,
        MarkUsed = 3,
        /// <summary>
        /// 可用（未使用 UnUse 的另一名称）
        /// </summary>
        Usable = UnUse,
        NoUse = UnUse,
        /// <summary>
        /// 部分核销
        /// </summary>
        Part = 4
    }
}
