using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Web.Http;
using System.Web.Http.SelfHost;
using JalviNo.Dinner.MobileShop.ClientHost;
using JalviNo.Dinner.MobileShop.ClientService;
using JalviNo.Dinner.MobileShop.ClientService.ClientController;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using EVMETOR.Mobile.Common;
using Xunit;

namespace Enterprise.Tests.Ordering
{
    public class MobileShopHostTests
    {
        [Fact]
        public void PadGetsTheDishImageFromTheImageDirectoryThroughTheLocalApiWithCorsHeaders()
        {
            string dir = Path.Combine(Path.GetTempPath(), "padimg-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            byte[] png = { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 };
            File.WriteAllBytes(Path.Combine(dir, "D001.png"), png);
            string saved = GlobalSettings.PadDishImageDirectory;
            GlobalSettings.PadDishImageDirectory = dir;

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var config = new HttpSelfHostConfiguration("http://127.0.0.1:" + port);
            config.Routes.MapHttpRoute("API Default", "{controller}/{action}/{id}", new { id = RouteParameter.Optional });
            config.Filters.Add(new CorsActionFilterAttribute());
            config.Services.Replace(typeof(System.Web.Http.Dispatcher.IAssembliesResolver), new HostAssemblies());
            var server = new HttpSelfHostServer(config);
            try
            {
                server.OpenAsync().Wait();
                using (var client = new HttpClient())
                {
                    string url = "http://127.0.0.1:" + port + "/PadDishImage/GetDishImageByNo?uuid=pad1&dishNo=";
                    HttpResponseMessage found = client.GetAsync(url + "D001").Result;
                    Assert.Equal(HttpStatusCode.OK, found.StatusCode);
                    Assert.Equal(png, found.Content.ReadAsByteArrayAsync().Result);
                    Assert.Equal("*", string.Join(",", found.Headers.GetValues("Access-Control-Allow-Origin")));

                    // a dish without an image, and a dish number that climbs out of the directory
                    Assert.Equal(HttpStatusCode.NotFound, client.GetAsync(url + "D002").Result.StatusCode);
                    File.WriteAllBytes(Path.Combine(Path.GetTempPath(), "outside-" + Path.GetFileName(dir) + ".png"), png);
                    Assert.Equal(HttpStatusCode.NotFound, client.GetAsync(url + "..%2Foutside-" + Path.GetFileName(dir)).Result.StatusCode);
                }
            }
            finally
            {
                server.CloseAsync().Wait();
                GlobalSettings.PadDishImageDirectory = saved;
                File.Delete(Path.Combine(Path.GetTempPath(), "outside-" + Path.GetFileName(dir) + ".png"));
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void LocalHostRefusesPadsOnceTheTrialIsOverExceptForTheNoRegistrationProduct()
        {
            string dir = Path.Combine(Path.GetTempPath(), "padimg-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(Path.Combine(dir, "D001.png"), new byte[] { 0x89, 0x50, 0x4E, 0x47 });
            string saved = GlobalSettings.PadDishImageDirectory;
            GlobalSettings.PadDishImageDirectory = dir;
            // the host starts once a process: on the port the pads' ordering test starts it on
            string port = PadOrderingTests.Port;
            try
            {
                LocalEPosHost.StartHost(port);
                using (var client = new HttpClient())
                {
                    string url = "http://127.0.0.1:" + port + "/PadDishImage/GetDishImageByNo?uuid=pad1&dishNo=D001";
                    // not registered and no trial time left: the device filter answers instead of the controller
                    HttpResponseMessage refused = client.GetAsync(url).Result;
                    Assert.Equal(HttpStatusCode.InternalServerError, refused.StatusCode);
                    Assert.Contains("试用期已过", refused.Content.ReadAsStringAsync().Result);

                    MobileCofingContext.Current.SetupProduct = ProductCodes.TSMobileIPad;
                    HttpResponseMessage served = client.GetAsync(url).Result;
                    Assert.Equal(HttpStatusCode.OK, served.StatusCode);
                    Assert.Equal(4, served.Content.ReadAsByteArrayAsync().Result.Length);
                }
            }
            finally
            {
                MobileCofingContext.Current.SetupProduct = ProductCodes.None;
                GlobalSettings.PadDishImageDirectory = saved;
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// The host's controllers are 088's; the other assemblies the test run loads (some with types
        /// whose dependencies are missing) are not searched.
        /// </summary>
        private class HostAssemblies : System.Web.Http.Dispatcher.IAssembliesResolver
        {
            public System.Collections.Generic.ICollection<System.Reflection.Assembly> GetAssemblies()
            {
                return new[] { typeof(PadDishImageController).Assembly };
            }
        }
    }
}
