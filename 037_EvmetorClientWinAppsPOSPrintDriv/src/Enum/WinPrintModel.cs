/*
 * Defines two print modes, raw command and document, and every other name here aliases one of the
 * two.
 */
namespace Evmetor.Client.WinApps.POS.PrintDriver.Enum
{
    /// <summary>
    /// Win包打印类型
    /// </summary>
    public enum WinPrintModel
    {
        COMMAND = 0,
        DOCUMENT = 1,
        RAWPrinter = COMMAND,
        Driver = DOCUMENT,
        TICKET = DOCUMENT,
        PingGu = DOCUMENT,
        JpgImage = DOCUMENT,
        Style = DOCUMENT,
    }
}
