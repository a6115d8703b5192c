/*
 * Declares an empty footer settings type whose constructor does nothing.
 */
namespace EVMETOR.Client.Common
{
    public class PrintFooterModel
    {
        public PrintFooterModel()
        {



        }
    }
}
