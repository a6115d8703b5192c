/*
 * Byte-sized e-coupon kinds with only two values, FoodCoupon (0) and CashCoupon (1), and every
 * other name aliases one of them.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    public enum ECouponType : byte
    {
        FoodCoupon = 0,
        CashCoupon = 1,
        /// <summary>
        /// 菜品券（FoodCoupon 的另一名称）；代金券（CashCoupon 的另一名称）
        /// </summary>
        Dish = FoodCoupon,
        CASH = CashCoupon,
        SE = FoodCoupon,
        Discounts = CashCoupon,
        Amount = CashCoupon,
        SkuPlan = FoodCoupon,
        Item = FoodCoupon,
        /// <summary>
        /// Error aliases CashCoupon, so the value 1 cannot tell an error from a cash coupon.
        /// </summary>
        Error = CashCoupon
    }
}
