/*
 * Byte-sized commission methods, per their Description texts: none, a fixed amount, or a
 * proportion taken after or before discount.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    using System.ComponentModel;
    using Evmetor.Client.WinApps.POS.Common;

    public enum CommissionWay : byte
    {
        [Description("无提成")]
        None = 0,
        [Description("定额")]
        Amt = 1,
        [Description("折后比例提成")]
        AfterDisCount = 2,
        [Description("折前比例提成")]
        BeforeDisCount = 3
    }
}
