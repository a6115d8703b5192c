using System.ComponentModel;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;


namespace Evmetor.Client.WinApps.POS.ServiceMode.BizCom
{
    /// <summary>
    /// 品项售价类型
    /// </summary>
    public enum ItemPriceType
    {
        /// <summary>
        /// 固定金额
        /// </summary>
        [Description("固定金额")]
        Normal = 0,
        /// <summary>
        /// 品项合计
        /// </summary>
        [Description("品项合计金额")]
        Item = 1
    }
}
