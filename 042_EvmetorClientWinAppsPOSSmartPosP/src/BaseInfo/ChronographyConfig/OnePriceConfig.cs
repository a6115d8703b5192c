using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.ChronographyConfig
{
    /// <summary>
    /// 一口价收费配置
    /// </summary>
    [Serializable]
    public class OnePriceConfig : ChronographyBaseData
    {
    }
}
