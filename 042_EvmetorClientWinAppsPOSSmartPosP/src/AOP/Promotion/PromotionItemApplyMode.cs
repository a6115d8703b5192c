/*
 * Byte-backed enum with two values, Promotion (0) and Gift (1). The six names after them are
 * aliases, three for each value, so Present, Reward and 固定商品 all equal 1.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP.Promotion
{
    /// <summary>
    /// 营销明细赠送模式
    /// </summary>
    [Serializable]
    public enum PromotionItemApplyMode : byte
    {
        /// <summary>
        /// 优惠
        /// </summary>
        Promotion = 0,
        /// <summary>
        /// 赠送
        /// </summary>
        Gift = 1,
        ApplyToDisabled = Promotion,
        CanJoin = Promotion,
        Designate = Promotion,
        Present = Gift,
        Reward = Gift,
        固定商品 = Gift
    }
}
