// Stand-in for EVMETOR.TakeawayHost.exe, the takeaway host program (not in the source). 047's
// configuration tool registers it as a Windows service; it finds the takeaway service's
// IWebService (its name), runs every IStartupTask by Order (settings from
// EVMETOR.TakeawayHost.xml, database update, background jobs through IJob) and then serves the
// platforms' callbacks (DeliveryService) on the ServiceAddress port until the process ends. 050's
// log goes where the log4net section of its App.config (EVMETOR.TakeawayHost.exe.config) says.
using System;
using System.Linq;
using System.ServiceModel.Web;
using System.Threading;
using EVMETOR.Core;
using EVMETOR.Core.Web;
using EVMETOR.DeliveryService;

namespace EVMETOR.TakeawayHost
{
    public static class Program
    {
        [STAThread]
        private static void Main()
        {
            log4net.Config.XmlConfigurator.Configure();
            var finder = new AppDomainTypeFinder();
            var webService = finder.FindClassesOfType<IWebService>(true).OrderBy(x => x.Name)
                .Select(t => (IWebService)Activator.CreateInstance(t)).First();

            foreach (var task in finder.FindClassesOfType<IStartupTask>(true)
                .Select(t => (IStartupTask)Activator.CreateInstance(t)).OrderBy(t => t.Order))
            {
                task.Execute();
            }

            using (Serve(AppSetting.ServerPort))
            {
                Console.WriteLine("{0} ({1}) started", webService.DisplayName, webService.ServiceName);
                Thread.Sleep(Timeout.Infinite);
            }
        }

        /// <summary>
        /// Serves DeliveryService's callbacks on http://localhost:port/ until the host is closed.
        /// </summary>
        public static IDisposable Serve(int port)
        {
            var host = new WebServiceHost(typeof(DeliveryService.DeliveryService), new Uri(string.Format("http://localhost:{0}/", port)));
            host.Open();
            return host;
        }
    }
}
