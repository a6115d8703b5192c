using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP.Promotion
{
    /// <summary>
    /// 满减打折类别
    /// </summary>
    [Serializable]
    public enum FullReductionType : byte
    {
        /// <summary>
        /// 直降
        /// </summary>
        Reduce = 0,
        /// <summary>
        /// 折扣
        /// </summary>
        Discount =1,
        /// <summary>
        /// 赠送
        /// </summary>
        Gift = 2,
        /// <summary>
        /// 赠送（加价购）
        /// </summary>
        GiftAddPrice = 3,

        //满足容量的 4~8
        FullCapacityReduce = 4,
        /// <summary>
        /// Values 4 to 8 are the full-capacity kinds; values 0 to 3 are the plain amount-based
        /// kinds.
        /// </summary>
        FullCapacityDiscount = 5,
        FullCapacityFixedPrice = 6,
        FullCapacityGift = 7,
        FullCapacityGiftAddPrice = 8,
        NoReduceGift = 9,
    }
}
