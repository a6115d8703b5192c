/*
 * Empty type with no members; its constructor does nothing.
 */
namespace EVMETOR.WCTQueuingNumServices.Model.Printer
{
    public class PrintFooterModel
    {
        public PrintFooterModel()
        {
            
        }
    }
}
