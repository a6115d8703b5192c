/*
 * Byte-sized purchase limits, per their Description texts: none (0), or per card per day (1), week
 * (2) or month (3).
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    using System.ComponentModel;
    using Evmetor.Client.WinApps.POS.Common;

    public enum QuotaType : byte
    {
        [Description("不限")]
        None = 0,
        [Description("每卡每日限购")]
        ByDay = 1,
        [Description("每卡每周限购")]
        ByWeek = 2,
        [Description("每卡每月限购")]
        ByMonth = 3
    }
}
