/*
 * Kitchen print modes: none (0), kitchen print (1) or regional kitchen print (2), plus BDTN (3)
 * and NoKit (4) without Description.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    using System.ComponentModel;

    public enum KitchenRegionalType
    {
        [Description("不打印")]
        NoPrint,
        [Description("厨打")]
        Normal,
        [Description("区域厨打")]
        Regional,
        BDTN = 3,
        NoKit = 4,
    }
}
