/*
 * Declares a class with no members.
 */
namespace EVMETOR.Client.Common.KitchenPrintClass
{
    public class PrinterSheetTaskManager
    {
    }
}
