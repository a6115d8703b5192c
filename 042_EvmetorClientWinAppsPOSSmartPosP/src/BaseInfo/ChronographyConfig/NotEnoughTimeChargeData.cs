using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.ChronographyConfig
{
    /// <summary>
    /// 不足计时时间收费设置
    /// </summary>
    [Serializable]
    public class NotEnoughTimeChargeData
    {
        /// <summary>
        /// 不足时间 （时间区域表示）
        /// </summary>
        public decimal NotEnoughTime { get; set; }
        /// <summary>
        /// 收费时间(收费时间按照毫秒计算)
        /// </summary>
        public decimal ChargeTime { get; set; }
    }
}
