using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using System;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.ChronographyConfig
{
    /// <summary>
    /// 计时项目配置
    /// </summary>
    [Serializable]
    public class ChronographyBaseData : BaseData
    {
        /// <summary>
        /// 计时单位
        /// </summary>
        public int NormalTimeUnit { get; set; } = 60;

        /// <summary>
        /// 超时单位
        /// </summary>
        public int OutTimeUnit { get; set; } = 60;

        /// <summary>
        /// 计时收费
        /// </summary>
        public decimal NormalTimeCharge { get; set; } = 1;

        /// <summary>
        /// 超时收费
        /// </summary>
        public decimal OutTimeCharge { get; set; } = 1;

        /// <summary>
        /// 不足时间收费
        /// </summary>
        public List<NotEnoughTimeChargeData> NotEnoughTimeCharge { get; set; }

        /// <summary>
        /// 不足时间优惠开关
        /// </summary>
        public bool IsNegotiate { get; set; } = false;

        /// <summary>
        /// 体验时长(分钟)
        /// </summary>
        public int ExperienceMinute { get; set; } = 0;

        /// <summary>
        /// 仅限于体验项目保留选项
        /// </summary>
        public bool IsOnlyOpenForExperience { get; set; } = false;
    }
}
