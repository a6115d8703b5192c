/*
 * Status and type codes for baking orders: pickup mode, order state, production, delivery and
 * self-pickup progress, plus where the order came from. Most members carry a Description attribute
 * holding display text, and members without one have no display text.
 */
using System.ComponentModel;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.CakeScheduled
{
    public enum PickupType
    {
        /// <summary>
        /// Values are implicit: Distribution is 0 and the default, Himself is 1.
        /// </summary>
        Distribution,
        Himself
    }

    /// <summary>
    /// 烘焙 自取类型
    /// </summary>
    public enum BakingTakeType : byte
    {
        [Description("自取")]
        SelfTake,
        [Description("配送")]
        Delivery,
        /// <summary>
        /// The explicit 2 matches the next implicit value after Delivery, so numbering stays 0, 1,
        /// 2.
        /// </summary>
        BakingToShop = 2,
    }

    /// <summary>
    /// 烘焙 订单状态
    /// </summary>
    public enum BakingOrderStatus : byte
    {
        [Description("未提货")]
        NotPicked,
        [Description("部分提货")]
        Picked,
        [Description("取消")]
        Cancel,
        [Description("完成")]
        Complete,
        [Description("未完成")]
        NotComplete,
        已提交 = 5,
        /// <summary>
        /// None is 6, not 0, so a zero or default BakingOrderStatus reads as NotPicked.
        /// </summary>
        None = 6,
    }

    /// <summary>
    /// 烘焙 制作状态
    /// </summary>
    public enum BakingMakeStatus : byte
    {
        [Description("待制作")]
        None,
        [Description("制作中")]
        Making,
        [Description("制作完成")]
        Complete
    }

    /// <summary>
    /// 烘焙 配送状态
    /// </summary>
    public enum BakingDeliveryStatus : byte
    {
        [Description("待配送")]
        None,
        [Description("配送中")]
        Delivering,
        [Description("配送完成")]
        Complete
    }

    /// <summary>
    /// 烘焙 订单来源类型
    /// </summary>
    public enum BakingOrderFromType : byte
    {
        [Description("未知")]
        None = 0,

        [Description("PC")]
        PC,

        [Description("微客宝")]
        Wkb,
        BakedApp = 3,
    }

    /// <summary>
    /// 烘焙 自取状态
    /// </summary>
    public enum BakingTakeStatus
    {
        [Description("待自取")]
        None,
        [Description("自取完成")]
        Complete
    }
}
