using EVMETOR.Client.Common;
using EVMETOR.KBOrderServices;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Mobile.Common;
using EVMETOR.PGSQLServer;
using JalviNo.Dinner.KB.Client;
using JalviNo.Dinner.KB.ClientService.Services;
using JalviNo.Dinner.KB.SocketMiddleware.Interface;
using Xunit;

namespace Enterprise.Tests.Middleware
{
    public class KbOrderStartTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public KbOrderStartTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        // The till's start (the WCT3Host stand-in) starts the Koubei order job: on a fresh branch
        // database it sets up the job's tables and serves nothing; once a Koubei account is stored
        // its socket services start and the till reads Koubei orders.
        [Fact]
        public void TillStartServesKoubeiOnceAnAccountIsStored()
        {
            PgConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            GlobalConfig.Current.ClientType = ClientConfig.Current.ClientType = KBOrderConfig.Current.ClientType = "1";
            KBApplictionInitialization.Services.Clear();
            try
            {
                WCT3Host.Program.StartKoubei();
                Assert.False(ClientConfig.Current.EnableKB);
                Assert.Empty(KBApplictionInitialization.Services);

                using (var db = new PGSqlHelper(fixture.ConnectionString))
                {
                    db.Execute("insert into kb_helper_cfg (aliuserid, username, pass) values ('2088001', 'shop', 'p')");
                }
                WCT3Host.Program.StartKoubei();
                Assert.True(ClientConfig.Current.EnableKB);
                Assert.IsType<SyncService>(KBApplictionInitialization.Services[typeof(ISyncService)]);
            }
            finally
            {
                ClientConfig.Current.EnableKB = false;
                KBApplictionInitialization.Services.Clear();
                DataProviderFactory.FactoryMethod = null;
            }
        }
    }
}
