/*
 * Discount kinds stored as a short, where direct POS discounts take values 0 to 7 and promotion
 * kinds take 20 to 27.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;


namespace Evmetor.Client.WinApps.POS.ServiceMode.BizCom
{
    /// <summary>
    /// POS折扣类型
    /// </summary>
    public enum PosDiscountType : short
    {
        /// <summary>
        /// None is zero, so a default or unset value reads as no discount.
        /// </summary>
        None = 0,
        MemberPrice = 1,
        ChangePriceOne = 2,
        DiscountOne = 3,
        DiscountBill = 4,
        PosPresent = 5,
        Free = 6,
        OffMemberPrice = 7,
        unused8 = 8,
        unused9 = 9,
        unused10 = 10,
        unused11 = 11,
        unused12 = 12,
        unused13 = 13,
        unused14 = 14,
        unused15 = 15,
        unused16 = 16,
        unused17 = 17,
        unused18 = 18,
        unused19 = 19,

        /// <summary>
        /// Promotion-driven kinds sit in their own range, starting at 20.
        /// </summary>
        PromotionsSpecPrice = 20,
        PromotionsSpecDiscount = 21,
        PromotionsQntySpecPrice = 22,
        PromotionsQntySpecDiscount = 23,
        PromotionsEvenPrice = 24,
        PromotionsAutoPresent = 25,
        PromotionsToofer = 26,
        PromotionsEvenHalfPrice = 27,
    }
}
