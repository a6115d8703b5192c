/*
 * Byte-sized ways a timed charge is priced: by time period, by duration, or at one fixed price, as
 * their Description texts read.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.ChronographyConfig
{
    using System.ComponentModel;
    using Evmetor.Client.WinApps.POS.Common;

    public enum ChronographyType : byte
    {
        [Description("按时段")]
        TimePeriod = 0,
        [Description("按时长")]
        Duration = 1,
        [Description("按一口价")]
        OnePrice = 2
    }
}
