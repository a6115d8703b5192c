using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.WCTQueuingNumServices;
using Xunit;

namespace Enterprise.Tests.Middleware
{
    public class QueuingNumTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public QueuingNumTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        // The queue-number service's database step: both queue tables are created on a fresh
        // branch database, and a second run leaves them (and their rows) as they are.
        [Fact]
        public void InitDataBaseCreatesQueueTablesOnce()
        {
            GlobalConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;

            WctQueApplictionContext.Current.InitDataBase();
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                db.Execute("insert into t_bt_wct_queuing_num (ch_billno) values ('Q001')");
            }
            WctQueApplictionContext.Current.InitDataBase();

            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                Assert.Equal(1, db.ExecuteScalar<int>("select count(*) from t_bt_wct_queuing_num"));
                Assert.True(db.HasColumnExists("t_bt_wct_queuing_num", "hasalert"));
                Assert.Equal(0, db.ExecuteScalar<int>("select count(*) from t_bt_wct_queuing_num_tabletype_set"));
            }
        }
    }
}
