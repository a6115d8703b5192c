/*
 * Status stored as character codes: Pause is 0x4e ('N') and Normal is 0x59 ('Y'), the same codes
 * as PosBoolValue.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    using Evmetor.Client.WinApps.POS.Common;

    [IsCharValue]
    public enum PosStatusValue
    {
        Pause = 0x4e,
        Normal = 0x59
    }
}
