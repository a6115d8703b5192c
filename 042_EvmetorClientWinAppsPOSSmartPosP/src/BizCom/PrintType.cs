/*
 * Print kinds 0 to 6; only Kitchen and Production carry Description, and KitPint and
 * PrintType_Kitchen are values distinct from Kitchen.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    using System.ComponentModel;

    public enum PrintType
    {
        [Description("厨房打印")]
        Kitchen,
        [Description("出品打印")]
        Production,
        KitPint = 2,
        Label = 3,
        PrintType_Kitchen = 4,
        Menu = 5,
        Receipt = 6,
    }
}
