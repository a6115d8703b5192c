/*
 * Byte-sized choices, per their Description texts, for charging time that is not enough: by minute
 * interval, by minute proportion, or not at all.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.ChronographyConfig
{
    using System.ComponentModel;
    using Evmetor.Client.WinApps.POS.Common;

    public enum NotEnoughTimeTpye : byte
    {
        [Description("按分钟区间收费")]
        ByMinute = 0,
        [Description("按分钟比例收费")]
        Proportionally = 1,
        [Description("不收费")]
        NoCharge = 2
    }
}
