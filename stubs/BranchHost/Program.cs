// Stand-in for EVMETOR.Host.exe, the branch host program (not in the source; 009 watches it, 099
// installs it). It sets the client type of its settings, then serves 070's IServiceEntry at the
// address the tills' ServiceProxy calls: {ServiceAddress}BranchAPI/InvokeService (JSON, the web API
// path) and {ServiceAddress}ServiceEntry.svc (WCF, basic HTTP binding), until the process ends.
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.ServiceModel;
using System.Text;
using System.Threading;
using EVMETOR.Client.Common;
using EVMETOR.Middleware;
using Newtonsoft.Json;

namespace EVMETOR.Host
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            GlobalConfig.Current.ClientType = ClientConfig.Current.ClientType = ConfigurationManager.AppSettings["ClientType"];
            using (Start(ConfigurationManager.AppSettings["ServiceAddress"]))
            {
                Console.WriteLine("EVMETOR.Host serving " + ConfigurationManager.AppSettings["ServiceAddress"]);
                Thread.Sleep(Timeout.Infinite);
            }
        }

        /// <summary>
        /// Serves the service entry at the address (ending with "/") until the result is disposed.
        /// </summary>
        public static IDisposable Start(string address)
        {
            ConfigureModelMapping.Configure();
            return new BranchServer(address);
        }

        private sealed class BranchServer : IDisposable
        {
            private readonly HttpListener listener = new HttpListener();
            private readonly ServiceHost host;

            public BranchServer(string address)
            {
                host = new ServiceHost(typeof(ServiceEntry));
                host.AddServiceEndpoint(typeof(IServiceEntry), new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue, HostNameComparisonMode = HostNameComparisonMode.Exact }, address + "ServiceEntry.svc");
                host.Open();
                listener.Prefixes.Add(address + "BranchAPI/");
                listener.Start();
                new Thread(Listen) { IsBackground = true }.Start();
            }

            private void Listen()
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); } catch (Exception) { return; }
                    ThreadPool.QueueUserWorkItem(_ => Answer(context));
                }
            }

            // The web API posts the ServiceInvokeParameter as JSON and reads the reply body as it is.
            private static void Answer(HttpListenerContext context)
            {
                string reply;
                try
                {
                    // Only the service entry is served; the branch API's other methods are not.
                    if (!context.Request.Url.AbsolutePath.EndsWith("/BranchAPI/InvokeService", StringComparison.OrdinalIgnoreCase))
                    {
                        context.Response.StatusCode = 404;
                        context.Response.Close();
                        return;
                    }
                    string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    reply = new ServiceEntry().InvokeService(JsonConvert.DeserializeObject<ServiceInvokeParameter>(body));
                }
                catch (Exception ex)
                {
                    EVMETOR.Middleware.Logger.LogBSApiInfo("EVMETOR.Host InvokeService: " + ex);
                    context.Response.StatusCode = 500;
                    reply = ex.Message;
                }
                byte[] bytes = Encoding.UTF8.GetBytes(reply);
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }

            public void Dispose()
            {
                listener.Close();
                host.Close();
            }
        }
    }
}
