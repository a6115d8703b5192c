using System.Net;
using System.Net.Sockets;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PCDataSync;
using Xunit;

namespace Enterprise.Tests.Pos
{
    public class PCDataSyncTests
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
        /// A secondary till reaches the master till's sync listener and gets its end point back.
        /// </summary>
        [Fact]
        public void SecondaryTillConnectsToTheMaster()
        {
            var master = new ServerSyncProxy();
            var till = new ClientSyncProxy();
            int port = FreePort();
            try
            {
                Assert.True(master.StartListening(port));
                Assert.True(till.StartListening(FreePort()));

                EndPointSyncProxy endPoint = till.ConnectEndPoint("127.0.0.1", port);

                Assert.NotNull(endPoint);
                Assert.Equal("127.0.0.1", endPoint.IP);
                Assert.Equal(port, endPoint.Port);
            }
            finally
            {
                till.Dispose();
                master.Dispose();
            }
        }

        /// <summary>
        /// With no master address set up there is nothing to connect to.
        /// </summary>
        [Fact]
        public void NoMasterAddressGivesNoEndPoint()
        {
            Assert.Null(new ClientSyncProxy().ConnectEndPoint("", 9500));
        }
    }
}
