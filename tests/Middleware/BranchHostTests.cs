using System.Net;
using System.Net.Sockets;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business.Sys;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.PGSQLServer;
using EVMETOR.PGSwitch.Preparation;
using Xunit;

namespace Enterprise.Tests.Middleware
{
    /// <summary>
    /// The branch host stand-in (EVMETOR.Host) and the client type the till's services run on, on
    /// the branch PostgreSQL of this machine.
    /// </summary>
    public class BranchHostTests : IClassFixture<BranchDatabaseFixture>
    {
        public BranchHostTests(BranchDatabaseFixture fixture)
        {
            PgConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            GlobalConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            new DatabaseInitTask().CreateItemTablesForPG();
        }

        // A till set to call its branch server (web API) saves two parameters and reads them back.
        [Fact]
        public void TillSavesAndReadsParametersThroughTheBranchHost()
        {
            GlobalConfig.Current.ClientType = ClientConfig.Current.ClientType = "1";
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            using (EVMETOR.Host.Program.Start(url))
            {
                GlobalConfig.Current.ServerWebAddr = url;
                GlobalConfig.Current.UseWcfTrans = false;
                var parameters = ServiceProxy.Create<ISysParameterService>(url);

                Assert.True(parameters.SaveSysParms("host_a", "1"));
                Assert.True(parameters.SaveSysParms("host_b", "外卖"));
                Assert.True(parameters.SaveSysParms("host_a", "2"));

                Assert.Equal("2", parameters.GetSysParmsValue("host_a"));
                Assert.Equal("外卖", parameters.GetSysParmsValue("host_b"));
                Assert.Equal("", parameters.GetSysParmsValue("host_c"));
            }
        }

        // Unset, the client type is the branch database's, as "1" is: the services' parameters
        // and their database agree.
        [Theory]
        [InlineData(null)]
        [InlineData("1")]
        public void ParameterServiceRunsOnTheBranchDatabase(string clientType)
        {
            GlobalConfig.Current.ClientType = ClientConfig.Current.ClientType = clientType;
            var service = new SysParameterService();

            Assert.True(service.SaveSysParms("client_type", clientType ?? "unset"));
            Assert.Equal(clientType ?? "unset", service.GetSysParmsValue("client_type"));
            GlobalConfig.Current.ClientType = ClientConfig.Current.ClientType = "1";
        }
    }
}
