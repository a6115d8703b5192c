/*
 * Only one custom-print type exists, Takeout (0), with the EnumRemark 外卖.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    using Evmetor.Client.WinApps.POS.Common;

    public enum CustomPrintType
    {
        [EnumRemark("外卖")]
        Takeout
    }
}
