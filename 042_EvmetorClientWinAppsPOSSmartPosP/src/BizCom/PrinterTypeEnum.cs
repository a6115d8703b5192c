/*
 * Printer connection kinds TCP, BLUETOOTH, COM, LPT and WIN, numbered 1 to 5 with no 0.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    public enum PrinterTypeEnum
    {
        TCP = 1,
        BLUETOOTH = 2,
        COM = 3,
        LPT = 4,
        WIN = 5
    }
}
