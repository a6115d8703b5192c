/*
 * Extends the timing base settings with a DurationData decimal that defaults to 1.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.ChronographyConfig
{
    [Serializable]
    public class DurationConfig : ChronographyBaseData
    {
        /// <summary>
        /// 时长数据
        /// </summary>
        public decimal DurationData { get; set; } = 1;
    }
}
