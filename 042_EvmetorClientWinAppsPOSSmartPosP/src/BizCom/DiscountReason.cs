namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    /// <summary>
    /// Zero is None, so a line with no discount reason needs no value set.
    /// </summary>
    public enum DiscountReason
    {
        None = 0,
        Member = 1,
        Promotion = 2,
        Manual = 3,
        Reward = 4,
        Coupon = 5,
        WctOnlinePrice = 6,
        DiscountSchemeReason = 7,
        NoDiscountReason = 8,
        ManualDiscountOfTheTotalPrice = 9,
        MemberDiscounts = 10,
        OfferBonus = 11,
        菜品价格调整 = 12,
        ScanCode = 13,
        Normal = 14,
        AutoUniformPrice = 15,
        VIP = 16,
        BarterDiscount = 17,
        TakeAwayDiscount = 18,
        MERCHANTSDISCOUNT = 19,
        Gift = 20,
        CustomGift = Gift,
        H5MP = WctOnlinePrice,
        PromotionAndMenberVipPrice = Promotion,
    }
}
