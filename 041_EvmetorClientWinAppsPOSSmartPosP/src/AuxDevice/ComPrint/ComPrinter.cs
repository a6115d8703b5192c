/*
 * Declares an internal class that has only an empty constructor.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.AuxDevice.ComPrint
{
    /// <summary>
    /// 串口打印机
    /// </summary>
    class ComPrinter
    {
        public ComPrinter()
        {
        }
    }
}
