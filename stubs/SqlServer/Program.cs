// Stand-in for SQL Server: starts the TDS server on 127.0.0.1 with the port and data folder of
// App.config (Port, default 1433; DataDirectory, default "data" beside the exe).
using System;
using System.Configuration;
using System.IO;
using System.Threading;

namespace SqlServerStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port;
            if (!int.TryParse(ConfigurationManager.AppSettings["Port"], out port)) port = 1433;
            var data = ConfigurationManager.AppSettings["DataDirectory"];
            if (string.IsNullOrEmpty(data)) data = "data";
            data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, data);
            var server = new TdsServer(port, data);
            server.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + server.Port + ", databases in " + Path.GetFullPath(data));
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
