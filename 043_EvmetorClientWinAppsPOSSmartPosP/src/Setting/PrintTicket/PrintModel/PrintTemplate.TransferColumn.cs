/*
 * Prints one two-column row by passing a key cell and then a value cell to the printer driver,
 * each with its own width.
 */
using Evmetor.Client.WinApps.POS.PrintDriver;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel
{
    public partial class PrintTemplate
    {
        public void PrintTransferColumn(PrinterDriver printerDriver, int keyWidth = 21, int valueWidth = 6, string key = "", string value = "")
        {
            printerDriver.ColumnPrint(key, 1, 1, false, keyWidth, 1, false, false, false, ' ');
            // This call differs from the key call only in its width and its seventh argument,
            // which is true here.
            printerDriver.ColumnPrint(value, 1, 1, false, valueWidth, 1, true, false, false, ' ');
        }
    }
}
