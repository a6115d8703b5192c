/*
 * Custom-print font sizes: Small to ExtraLarge (0 to 3) carry matching Description and EnumRemark
 * texts, while Size2, Size1 and Size0 (4, 5, 6) carry neither attribute.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    using Evmetor.Client.WinApps.POS.Common;
    using System.ComponentModel;

    public enum CustomPrintFontSize
    {
        [Description("小号字体"), EnumRemark("小号字体")]
        Small,
        [Description("中号字体"), EnumRemark("中号字体")]
        Medium,
        [Description("大号字体"), EnumRemark("大号字体")]
        Large,
        [Description("超大号字体"), EnumRemark("超大号字体")]
        ExtraLarge,
        Size2 = 4,
        Size1 = 5,
        Size0 = 6,
    }
}
