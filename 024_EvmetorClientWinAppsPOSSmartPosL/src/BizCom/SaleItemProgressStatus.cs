/*
 * Steps a sale item passes through (printing, Hangup, Wakeup, urging, return), numbered 0 to 7,
 * with None as 0.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom
{
    public enum SaleItemProgressStatus
    {
        None = 0,
        WaitPrint = 1,
        Printed = 2,
        Hangup = 3,
        Wakeup = 4,
        Urged = 5,
        Return = 6,
        ReturnPrinted = 7,
    }
}
