// Stand-in for EVMETOR.TakeawayHost.exe, the takeaway host program (not in the source). 047's
// configuration tool registers it as a Windows service; it finds the takeaway service's
// IWebService (its name), runs every IStartupTask by Order (settings from
// EVMETOR.TakeawayHost.xml, database update, background jobs through IJob) and then serves the
// platforms' callbacks (DeliveryService) on the ServiceAddress port until the process ends.
using System;
using System.Linq;
using System.ServiceModel.Web;
using System.Threading;
using EVMETOR.Core;
using EVMETOR.Core.Web;
using EVMETOR.DeliveryService;

namespace EVMETOR.TakeawayHost
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            var finder = new AppDomainTypeFinder();
            var webService = finder.FindClassesOfType<IWebService>(true).OrderBy(x => x.Name)
                .Select(t => (IWebService)Activator.CreateInstance(t)).First();

            foreach (var task in finder.FindClassesOfType<IStartupTask>(true)
                .Select(t => (IStartupTask)Activator.CreateInstance(t)).OrderBy(t => t.Order))
            {
                task.Execute();
            }

            using (var host = new WebServiceHost(typeof(DeliveryService.DeliveryService),
                new Uri(string.Format("http://localhost:{0}/", AppSetting.ServerPort))))
            {
                host.Open();
                Console.WriteLine("{0} ({1}) started", webService.DisplayName, webService.ServiceName);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
