// Stand-in for the head-office eShop web service: listens on Prefix of App.config (052's server
// address) and answers from the database of ConnectionString (on the SQL Server stand-in).
using System;
using System.Configuration;
using System.Threading;

namespace EShopService
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string prefix = ConfigurationManager.AppSettings["Prefix"];
            var server = new EShopServer(prefix, ConfigurationManager.AppSettings["ConnectionString"]);
            server.Start();
            Console.WriteLine("eShop service stand-in listening on " + prefix);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
