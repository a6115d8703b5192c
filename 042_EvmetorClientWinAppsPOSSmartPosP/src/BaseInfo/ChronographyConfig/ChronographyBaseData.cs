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

        //计时时长
        public string Duration { get; set; }


        //超时计时单位
        public int TimeOutUnit = 60;

        //周一正常计时计费金额/小时
        public decimal MondayNormalTime { get; set; } = 1;

        //周一超时计时计费金额/小时
        public decimal MondayTimeOut { get; set; } = 1;


        //周二正常计时计费金额/小时
        public decimal TuesdayNormalTime { get; set; } = 1;

        //周二超时计时计费金额/小时
        public decimal TuesdayTimeOut { get; set; } = 1;

        //周三正常计时计费金额/小时
        public decimal WednesdayNormalTime { get; set; } = 1;

        //周三超时计时计费金额/小时
        public decimal WednesdayTimeOut { get; set; } = 1;

        //周四正常计时计费金额/小时
        public decimal ThursdayNormalTime { get; set; } = 1;

        //周四超时计时计费金额/小时
        public decimal ThursdayTimeOut { get; set; } = 1;


        //周五正常计时计费金额/小时
        public decimal FridayNormalTime { get; set; } = 1;

        //周五超时计时计费金额/小时
        public decimal FridayTimeOut { get; set; } = 1;

        //周六正常计时计费金额/小时
        public decimal SaturdayNormalTime { get; set; } = 1;

        //周六超时计时计费金额/小时
        public decimal SaturdayTimeOut { get; set; } = 1;

        //周日正常计时计费金额/小时
        public decimal SundayNormalTime { get; set; } = 1;

        //周日超时计时计费金额/小时
        public decimal SundayTimeOut { get; set; } = 1;
    }
}
