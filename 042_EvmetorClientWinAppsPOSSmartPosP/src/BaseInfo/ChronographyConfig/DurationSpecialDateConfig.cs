using System;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.ChronographyConfig
{
    /// <summary>
    /// 计时项目时长特殊日配置
    /// </summary>
    [Serializable]
    public class DurationSpecialDateConfig
    {
        /// <summary>
        /// 特殊日日期
        /// </summary>
        public DateTime SpecialDate { get; set; }

        /// <summary>
        /// 特殊日收费集合
        /// </summary>
        public List<DurationSpecialDateCharge> Charges { get; set; }
    }

    /// <summary>
    /// 特殊日收费
    /// </summary>
    [Serializable]
    public class DurationSpecialDateCharge
    {
        /// <summary>
        /// 时长
        /// </summary>
        public int Duration { get; set; }

        /// <summary>
        /// 计时单位
        /// </summary>
        public int NormalTimeUnit = 60;

        /// <summary>
        /// 超时单位
        /// </summary>
        public int TimeOutUnit = 60;

        /// <summary>
        /// 计时收费
        /// </summary>
        public decimal NormalTimeCharge { get; set; } = 1;

        /// <summary>
        /// 超时收费
        /// </summary>
        public decimal TimeOutCharge { get; set; } = 1;
    }
}
