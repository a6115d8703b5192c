/*
 * Payment sources numbered 0 to 15 in declaration order; 0 to 13 carry EnumRemark labels naming
 * the channel, and Recharge and Pets carry none.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    using Evmetor.Client.WinApps.POS.Common;

    public enum PayFromType
    {
        [EnumRemark("未设置")]
        None,
        [EnumRemark("前台支付")]
        FrontDeskPay,
        [EnumRemark("扫码点餐支付")]
        ScanPay,
        [EnumRemark("移动POS支付")]
        MobilePosPay,
        [EnumRemark("微外卖")]
        WTAPay,
        [EnumRemark("平板POS支付")]
        PadPosPay,
        [EnumRemark("饿了么订单支付")]
        ELMOrderPay,
        [EnumRemark("餐道-美团外卖-订单支付")]
        CandaoMeituanOrderPay,
        [EnumRemark("餐道-饿了么外卖-订单支付")]
        CandaoELEOrderPay,
        [EnumRemark("餐道H5-订单支付")]
        CandaoH5OrderPay,
        [EnumRemark("餐道Web-订单支付")]
        CandaoWebOrderPay,
        [EnumRemark("餐道")]
        CandaoOrderPay,
        [EnumRemark("自助点单支付")]
        SelfOrderPay,
        [EnumRemark("餐道抖音外卖")]
        Candaodytgps,
        /// <summary>
        /// The explicit 14 equals the next implicit number, so a member inserted above Candaodytgps
        /// would push it to 14 as well and collide with Recharge.
        /// </summary>
        Recharge = 14,
        Pets = 15,
    }
}
