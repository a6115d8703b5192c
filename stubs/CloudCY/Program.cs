// Stand-in for the restaurant POS's vendor cloud (see CloudServer):
//   CloudCY.exe        serves the tenants of cloud.json on 127.0.0.1:Port (App.config) until ended
using System;
using System.Configuration;
using System.IO;
using System.Threading;

namespace CloudCYStandIn
{
    internal static class Program
    {
        private static void Main()
        {
            var cloud = new CloudServer(Convert.ToInt32(ConfigurationManager.AppSettings["Port"]), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cloud.json"));
            cloud.Start();
            Console.WriteLine("cloud http://127.0.0.1:" + cloud.Port + "/");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
