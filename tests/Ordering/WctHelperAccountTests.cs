using System;
using System.IO;
using System.Data.SqlClient;
using System.Runtime.Remoting.Messaging;
using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.WCT3.Client;
using JalviNo.Dinner.WCT3.ClientService.ServiceContainer;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using SqlServerStandIn;
using Xunit;
using WctConfig = JalviNo.Dinner.SocketMiddleware.Model.WctConfig;

namespace Enterprise.Tests.Ordering
{
    /// <summary>The helper's context (092's ClientContext) is one per process: these tests run alone.</summary>
    [CollectionDefinition("WCT3 helper context", DisableParallelization = true)]
    public class WctHelperContextCollection
    {
    }

    [Collection("WCT3 helper context")]
    public class WctHelperAccountTests
    {
        [Fact]
        public void HelperAccountIsKeptInTheShopDatabaseThatBootupChecks()
        {
            string dir = Path.Combine(Path.GetTempPath(), "wct3-" + Guid.NewGuid().ToString("N"));
            string savedConnection = ClientContext.Current.ConnectionString;
            Bootup.Init(false);
            using (var server = new TdsServer(0, dir))
            {
                server.Start();
                ClientContext.Current.ConnectionString = "Data Source=127.0.0.1," + server.Port + ";Initial Catalog=wct3_test;User ID=sa;Password=sa";
                CallContext.FreeNamedDataSlot("SXConn");
                try
                {
                    // no account yet: the helper's table is made on the first read
                    Assert.False(Bootup.IsWCT3AccountExist());

                    ClientServiceContainer.Instance.GetService<IWctConfigService>().SaveWctConfigToDB(
                        new WctConfig { ShopId = "1001", UserName = "店长", PhoneNo = "13800000000", PassWord = "pw" });

                    Assert.True(Bootup.IsWCT3AccountExist());
                    WctConfig saved = Bootup.GetWctConfig();
                    Assert.Equal("1001", saved.ShopId);
                    Assert.Equal("13800000000", saved.PhoneNo);
                }
                finally
                {
                    CallContext.FreeNamedDataSlot("SXConn");
                    SqlConnection.ClearAllPools();
                    ClientContext.Current.ConnectionString = savedConnection;
                }
            }
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        // A new account that the database refuses (here one without a shop id) is not stored: the
        // account stored before it stays, so the helper still finds its shop on the next start.
        [Fact]
        public void RefusedHelperAccountKeepsTheStoredOne()
        {
            string dir = Path.Combine(Path.GetTempPath(), "wct3-" + Guid.NewGuid().ToString("N"));
            string savedConnection = ClientContext.Current.ConnectionString;
            Bootup.Init(false);
            using (var server = new TdsServer(0, dir))
            {
                server.Start();
                ClientContext.Current.ConnectionString = "Data Source=127.0.0.1," + server.Port + ";Initial Catalog=wct3_test;User ID=sa;Password=sa";
                CallContext.FreeNamedDataSlot("SXConn");
                try
                {
                    Assert.False(Bootup.IsWCT3AccountExist());
                    var service = ClientServiceContainer.Instance.GetService<IWctConfigService>();
                    service.SaveWctConfigToDB(new WctConfig { ShopId = "1001", UserName = "店长", PhoneNo = "13800000000", PassWord = "pw" });

                    Assert.ThrowsAny<Exception>(() => service.SaveWctConfigToDB(
                        new WctConfig { ShopId = null, UserName = "店员", PhoneNo = "13900000000", PassWord = "pw" }));

                    WctConfig saved = Bootup.GetWctConfig();
                    Assert.NotNull(saved);
                    Assert.Equal("1001", saved.ShopId);
                    Assert.Equal("13800000000", saved.PhoneNo);
                }
                finally
                {
                    CallContext.FreeNamedDataSlot("SXConn");
                    SqlConnection.ClearAllPools();
                    ClientContext.Current.ConnectionString = savedConnection;
                }
            }
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }
    }
}
