/*
 * Extends the timing base settings with a StartTime TimeSpan that defaults to zero.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.ChronographyConfig
{
    [Serializable]
    public class TimePeriodConfig : ChronographyBaseData
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        public TimeSpan StartTime { get; set; }
    }
}
