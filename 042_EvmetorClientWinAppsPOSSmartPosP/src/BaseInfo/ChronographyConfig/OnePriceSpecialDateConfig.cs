using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.ChronographyConfig
{
    /// <summary>
    /// 一口价特殊日配置
    /// </summary>
    [Serializable]
    public class OnePriceSpecialDateConfig
    {
        /// <summary>
        /// 特殊日期
        /// </summary>
        public DateTime SpecialDate { get; set; }

        /// <summary>
        /// 收费金额
        /// </summary>
        public decimal Charge { get; set; }
    }
    
}
