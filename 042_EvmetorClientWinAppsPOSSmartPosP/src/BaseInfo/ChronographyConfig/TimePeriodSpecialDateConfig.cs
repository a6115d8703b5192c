using System;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.ChronographyConfig
{
    /// <summary>
    /// 指定时段计时项目时长特殊日配置
    /// </summary>
    [Serializable]
    public class TimePeriodSpecialDateConfig
    {
        /// <summary>
        /// 特殊日日期
        /// </summary>
        public DateTime SpecialDate { get; set; }

        /// <summary>
        /// 特殊日收费集合
        /// </summary>
        public List<TimePeriodSpecialDateCharge> Charges { get; set; }
    }

    /// <summary>
    /// 特殊日收费
    /// </summary>
    [Serializable]
    public class TimePeriodSpecialDateCharge
    {
        /// <summary>
        /// 开始时间 时间是最多24小时，超过24小时是隔天，比如25：00是指第二天的1点
        /// </summary>
        public TimeSpan StartTime { get; set; }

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



    /// <summary>
    /// Stored as a byte, so values must stay within 0 to 255 when written or read back.
    /// </summary>
    [Serializable]
    public enum ChronographyStatus : byte
    {
        /// <summary>
        /// None is the default value 0, which a newly created record holds before any timing has
        /// started.
        /// </summary>
        None,
        /// <summary>
        /// 正在跑
        /// </summary>
        Run,
        /// <summary>
        /// 已暂停
        /// </summary>
        Suspend,
        /// <summary>
        /// 已停止
        /// </summary>
        Stop,
        /// <summary>
        /// 已超时
        /// </summary>
        TimeOut,
        WaitCheckout = 5,
    }
}
