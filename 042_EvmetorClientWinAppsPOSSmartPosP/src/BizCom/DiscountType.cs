namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    using System.ComponentModel;
    using Evmetor.Client.WinApps.POS.Common;

    /// <summary>
    /// Values mix decimal and hex: PromotionsSpecPrice is 20 (0x14) and Coupon is 30 (0x1e), so
    /// promotion codes run 20 to 27, 29 and 31 to 34, with 28 unused, and PosSaleReturn is 41. Keep
    /// new values clear of these.
    /// </summary>
    public enum DiscountType
    {
        None = 0,
        MemberPrice = 1,
        ChangePriceOne = 2,
        DiscountOne = 3,
        DiscountBill = 4,
        PosPresent = 5,
        Free = 6,
        OffMemberPrice = 7,
        PromotionsSpecPrice = 20,
        PromotionsSpecDiscount = 0x15,
        PromotionsQntySpecPrice = 0x16,
        PromotionsQntySpecDiscount = 0x17,
        PromotionsEvenPrice = 0x18,
        PromotionsAutoPresent = 0x19,
        PromotionsToofer = 0x1a,
        PromotionsEvenHalfPrice = 0x1b,
        FullReduction = 0x1d,
        Coupon = 30,
        [Description("满量")]
        FullCapacity = 0x1f,
        [Description("满赠")]
        FullReductionGift = 0x20,
        [Description("折扣方案")]
        DiscountScheme = 0x21,
        [Description("买一送一(可选)")]
        TooferChoice = 0x22,
        PosSaleReturn = 0x29,
        /// <summary>
        /// 返台
        /// </summary>
        FanTai = 0x2a,
        FanTai1 = 0x2b,
        FanTai2 = 0x2c,
        [Description("第三方会员价")]
        ThirdMemberPrice = 0x2d,
        MemberDiscounts = 46,
        NoDiscountType = 47,
        NoDifferenceGift = 48,
        SecondGoodsFlat = 49,
        FullCapacityDiscount = 50,
        FullCapacityGiveAway_Merge = 51,
        AddPrice = 52,
        MultipleDiscount = 53,
        MultipleSpecialPrice = 54,
        FixedPromotionalPrice = 55,
        AdditionalFee = 56,
        整单减免 = 57,
        赠送 = 58,
        null_discount = 59,
        会员折扣 = 60,
        Package = 61,
        AllOrderDiscount = 62,
        AmtDiscount = 63,
        ItemDiscount = 64,
        NoDiscount = 65,
        Gift = 66,
        Present = 67,
        无折扣 = 68,
        VIP = 69,
        VIPInegrationInstead = 70,
        VIPPromotionPrice = 71,
        RetrieveDiscount = 72,
        OddDiscount = 73,
        PackageItemDiscount = 74,
        ProgammedSetType = 75,
        AssemblyPackageDiscount = 76,
        OPEN = 77,
        FOOD_FEE = 78,
        SERVICE_FEE = 79,
        Add = 80,
        Urge = 81,
        TableMoney = 82,
        FixPrice = 83,
        FixRate = 84,
        优惠券抵扣 = Coupon,
        Comb = Package,
        Donation = 赠送,
        /// <summary>
        /// 另一版本的名称：整单减免、单品赠送、折让、整单打折、单品打折、买一送N
        /// </summary>
        WholeItemAmount = 整单减免,
        ItemGift = PosPresent,
        AmountDiscount = AmtDiscount,
        DiscountRate = DiscountBill,
        OneItemDiscountRate = DiscountOne,
        Item1withN = PromotionsToofer,
        /// <summary>
        /// 整单赠送
        /// </summary>
        WholeGift = 85,
        /// <summary>
        /// 普通打折（行金额取打折后的 SaleAmount）
        /// </summary>
        NormalDiscount = 86,
        Promotion = PromotionsAutoPresent,
        OrderAmtPromotion = 87,
        OrderDiscountAmtPromotion = 88,
        ComponentStep = AssemblyPackageDiscount,
        FullSentOrExchange = FullReductionGift,
        IsPackageDiscount = PackageItemDiscount,
        ItemPresent = PosPresent,
        LineDiscount = DiscountOne,
        No = None,
        NotDiscount = None,
        Whole = DiscountBill,
        none = None,
        GrantCheck = DiscountBill,
    }
}
