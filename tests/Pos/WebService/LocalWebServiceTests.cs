using System.Net;
using System.Net.Sockets;
using WebService.Common;
using WebService.Service.MobileShop;
using WebService.Service.MobileShop.Interface;
using Xunit;

namespace Enterprise.Tests.Pos.WebService
{
    public class LocalWebServiceTests
    {
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// The master till's local service answers a mobile device's call on the bound contract's
        /// path, through the service class bound to it, and stops answering once closed.
        /// </summary>
        [Fact]
        public void BoundServiceAnswersOverHttpUntilClosed()
        {
            int port = FreePort();
            WebServiceHelper.RegisterServices(kernel => kernel.Bind<IDishWarnService, DishWarnService>());
            WebServiceHelper.Kernel.Configuration.Serverport = port;
            string url = "http://127.0.0.1:" + port + "/" + WebServiceHelper.ServicePath(typeof(IDishWarnService)) + "/test";
            try
            {
                WebServiceHelper.Start();
                using (var client = new WebClient())
                {
                    client.Encoding = System.Text.Encoding.UTF8;
                    client.Headers.Add("Content-Type", "application/json");
                    string reply = client.UploadString(url, "{}");
                    Assert.Contains("成功", reply);
                }
            }
            finally
            {
                WebServiceHelper.Close();
            }
            using (var client = new WebClient())
            {
                client.Headers.Add("Content-Type", "application/json");
                Assert.Throws<WebException>(() => client.UploadString(url, "{}"));
            }
        }
    }
}
