/*
 * Order kinds with explicit numbers from -1 to 37; many names alias these, and 19, 25 to 27, 29,
 * 32 and 33 have no member.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    public enum OrderType
    {
        SALE = 0,
        RETURN = 1,
        GIFT = 2,
        SAVING = 3,
        SAVINGRETURN = 4,
        ANEWSALE = 5,
        /// <summary>
        /// 外卖结果单
        /// </summary>
        ResultTakeAway = 6,
        /// <summary>
        /// Empty is -1, so default(OrderType) is SALE (0), not Empty.
        /// </summary>
        Empty = -1,
        堂食 = 7,
        RENT = 8,
        Order = 9,
        存退货 = 10,
        /// <summary>
        /// TakeAway (11), 外卖 (22), TakeOut (30) and TAkeout (35) are four distinct values, so they
        /// never compare equal.
        /// </summary>
        TakeAway = 11,
        ServiceSelf = 12,
        BelowLine = 13,
        Store = 14,
        WX = 15,
        Self = 16,
        Retail = 17,
        Singleorder = 18,
        FinishOrder = SALE,
        零售 = 20,
        扫码点餐 = 21,
        外卖 = 22,
        预售 = 23,
        Common = 24,
        SaleOrder = SALE,
        正常单 = SALE,
        退单 = RETURN,
        Charge = 28,
        ReturnSale = RETURN,
        TakeOut = 30,
        Sale_Wait = 31,
        SellOut = RETURN,
        WithDraw = RETURN,
        Reject = 34,
        TAkeout = 35,
        /// <summary>
        /// 退货单（RETURN 的另一名称）
        /// </summary>
        Return = RETURN,
        /// <summary>
        /// WaiMai aliases 外卖 (22), not TakeAway (11) or TakeOut (30).
        /// </summary>
        WaiMai = 外卖,
        ReturnOrder = RETURN,
        External = 36,
        /// <summary>
        /// 退项
        /// </summary>
        GoodsRefund = 37,
        外汉堂食 = 堂食,
        外汉外卖 = 外卖,
        点菜 = SALE,
        退菜 = RETURN,
        Counter = SALE,
        Expense = RETURN,
        Returned = RETURN,
        Sale = SALE,
        // 销售、赠送、重结 (the online order confirm dialog's order kinds)
        Consume = SALE,
        Present = GIFT,
        Backout = ANEWSALE,
        // the bill detail's order kinds
        销售 = SALE,
        退款 = RETURN,
        赠送 = GIFT,
        重结 = ANEWSALE,
        /// <summary>
        /// 直接退款, 退款, 退单 and the other RETURN aliases all equal 1, so the value alone cannot tell
        /// them apart.
        /// </summary>
        直接退款 = RETURN,
        eat = 堂食,
        OrderPresell = 预售,
    }
}
