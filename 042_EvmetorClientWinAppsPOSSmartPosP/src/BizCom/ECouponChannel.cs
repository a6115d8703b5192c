/*
 * Byte-sized e-coupon channels: all (0), POS (1), or WCT (2), whose Description reads
 * scan-to-order.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    using System.ComponentModel;
    using Evmetor.Client.WinApps.POS.Common;

    public enum ECouponChannel : byte
    {
        [Description("全部")]
        ALL = 0,
        [Description("POS")]
        POS = 1,
        [Description("扫码点餐")]
        WCT = 2
    }
}
