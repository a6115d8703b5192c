/*
 * Byte-backed enumeration of promotion reduction kinds with thirteen distinct values, 0 through
 * 12, followed by alias names that reuse those values. Values 9 to 12 have no aliases, while each
 * of 0 to 8 gains at least one. Because aliases share values, a stored byte keeps only the number
 * and never which name was chosen.
 */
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
        FullCapacityDiscount = 5,
        FullCapacityFixedPrice = 6,
        FullCapacityGift = 7,
        FullCapacityGiftAddPrice = 8,
        NoReduceGift = 9,
        SaleAmountReduce = 10,
        支付金额减少多少钱并可赠送商品 = 11,
        支付金额折上减 = 12,
        /// <summary>
        /// Every member from here on is an alias. For example, ManLiangZheKou, Percent and PERCENT
        /// all equal FullCapacityDiscount (5), and Reduce gains three aliases that all equal 0.
        /// </summary>
        FullLessAmount = Reduce,
        AmountLessAmount = Reduce,
        直接价格减少多少钱 = Reduce,
        菜品折扣 = Discount,
        FULLVALUE = Gift,
        ManEZengSong = Gift,
        MaintainPriceToWithdraw = Gift,
        PRICEADD = GiftAddPrice,
        ManLiangZengSong1 = GiftAddPrice,
        CashForGoodsWithdraw = GiftAddPrice,
        MulSampleSum = GiftAddPrice,
        商品加价购 = GiftAddPrice,
        商品搭售多件商品价格组合 = GiftAddPrice,
        Reduction = FullCapacityReduce,
        DECREASE = FullCapacityReduce,
        ManLiangJianRang = FullCapacityReduce,
        Percent = FullCapacityDiscount,
        PERCENT = FullCapacityDiscount,
        ManLiangZheKou = FullCapacityDiscount,
        POINIT = FullCapacityFixedPrice,
        YiKouJia = FullCapacityFixedPrice,
        DRAMA = FullCapacityGift,
        ManLiangZengSong = FullCapacityGift,
        RabotSubItem = FullCapacityGift,
        DRAMANOW = FullCapacityGiftAddPrice,
        ManLiangZengSong2 = FullCapacityGiftAddPrice,
        NorbotSubItem = FullCapacityGiftAddPrice,
    }
}
