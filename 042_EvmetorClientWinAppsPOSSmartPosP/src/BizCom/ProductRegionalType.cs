/*
 * Production print modes: none (0), production (1) or regional production (2), plus ProductPrint
 * (3) and Label (4) without Description.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    using System.ComponentModel;

    public enum ProductRegionalType
    {
        [Description("不打印")]
        NoPrint,
        [Description("出品")]
        Normal,
        [Description("区域出品")]
        Regional,
        ProductPrint = 3,
        Label = 4,
    }
}
