using System.Reflection;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.WCTServiceExtensions;
using JalviNo.Dinner.WCT3.ClientService.ServiceContainer;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using Xunit;

namespace Enterprise.Tests.Middleware
{
    [Collection("WCT3 helper context")]
    public class WctAppContextTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public WctAppContextTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        // The till starts the helper through WCT3AppContext: 079's services answer the helper's
        // account check on the branch database, none on a fresh one, then the stored account.
        [Fact]
        public void TillStartChecksTheHelperAccountOnTheBranchDatabase()
        {
            GlobalConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            ResetServiceContainer();
            try
            {
                WCT3AppContext.InitConfigValue();
                Assert.False(WCT3AppContext.IsRegist);

                using (var db = new PGSqlHelper(fixture.ConnectionString))
                {
                    db.Execute("insert into wct_helper_cfg (shopid, phoneno) values (@0, @1)", "1001", "13800000000");
                }
                WCT3AppContext.InitConfigValue();
                Assert.True(WCT3AppContext.IsRegist);
            }
            finally
            {
                // the helper's own services (091) for the other tests of this process
                ClientServiceContainer.ServiceAssembly = null;
                ClientContext.Current.UseOutService = false;
                ResetServiceContainer();
            }
        }

        internal static void ResetServiceContainer()
        {
            typeof(ClientServiceContainer).GetField("container", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }
    }
}
