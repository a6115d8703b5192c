/*
 * Lists item management modes, and each member carries a Description attribute holding its display
 * text.
 */
using System.ComponentModel;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;


namespace Evmetor.Client.WinApps.POS.ServiceMode.BizCom
{
    /// <summary>
    /// 品项管理模式
    /// </summary>
    public enum ItemMangeModeType
    {
        /// <summary>
        /// Normal is zero, so an unset field defaults to it.
        /// </summary>
        [Description("正常")]
        Normal = 0,
        [Description("库存")]
        StockQty = 1,
        [Description("预销量")]
        ExceptSaleQty = 2
    }
}
