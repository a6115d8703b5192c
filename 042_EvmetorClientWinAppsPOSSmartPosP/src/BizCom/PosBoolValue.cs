/*
 * Y/N flag stored as character codes: Yes is 0x59 ('Y') and No is 0x4e ('N').
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    using Evmetor.Client.WinApps.POS.Common;

    [IsCharValue]
    public enum PosBoolValue
    {
        Yes = 0x59,
        No = 0x4e
    }
}
