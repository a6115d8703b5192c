// Stand-in for the WCT3 ordering cloud and its socket server (see CloudServer and SocketServer).
//   WCT3Cloud.exe                          the cloud on CloudPort and its socket server on SocketPort (App.config)
//   WCT3Cloud.exe kz                       only a socket server, on KZSocketPort: the KZ cashier plug-in's
// While it runs, each line typed is "sign call": the call (JSON array of interface, method and
// arguments) goes to the helper with that sign and its answer is printed.
using System;
using System.Configuration;
using System.IO;

namespace WCT3CloudStandIn
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            bool kz = args.Length > 0 && args[0] == "kz";
            var socket = new SocketServer(Convert.ToInt32(ConfigurationManager.AppSettings[kz ? "KZSocketPort" : "SocketPort"]));
            socket.Log += Console.WriteLine;
            socket.Start();
            Console.WriteLine("socket server 127.0.0.1:" + socket.Port);
            CloudServer cloud = null;
            if (!kz)
            {
                string accounts = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "accounts.json");
                cloud = new CloudServer(Convert.ToInt32(ConfigurationManager.AppSettings["CloudPort"]), accounts, socket);
                cloud.Start();
                Console.WriteLine("cloud http://127.0.0.1:" + cloud.Port + "/");
            }
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                int space = line.IndexOf(' ');
                if (space > 0)
                    Console.WriteLine(socket.Call(line.Substring(0, space), line.Substring(space + 1).Trim()));
            }
            // no input (started in the background): serve until ended
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }
    }
}
