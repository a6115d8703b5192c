/*
 * Declares a report proxy class that holds only an empty constructor.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Report
{
    public class RptInsaleProxy
    {
        public RptInsaleProxy()
        {
        }
    }
}
