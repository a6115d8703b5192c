using System.Collections.Generic;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models.Pos;
using Xunit;

namespace Enterprise.Tests.Middleware
{
    public class KbOrderCancelTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public KbOrderCancelTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        // The till marks the Koubei orders a customer cancelled, all in one batch on the branch
        // database: every order of the batch is marked, the first one included.
        [Fact]
        public void CancelledKoubeiOrdersAreAllMarked()
        {
            GlobalConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            ClientConfig.Current.ClientType = "1";
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                // The Koubei order table's columns that the cancel touches.
                db.Execute("create table t_kb_u_tmp_orderdish_qu (ch_billno char(15) not null, ch_state char(1), isUserCancel varchar(4))");
                db.Execute("insert into t_kb_u_tmp_orderdish_qu (ch_billno, ch_state) values ('KB001', '1'), ('KB002', '1')");
            }

            bool result = new CommonService().CancleKbOrderDishQu(new List<UTmpOrderdishQuModel>
            {
                new UTmpOrderdishQuModel { Billno = "KB001" },
                new UTmpOrderdishQuModel { Billno = "KB002" }
            });

            Assert.True(result);
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                Assert.Equal(2, db.ExecuteScalar<int>("select count(*) from t_kb_u_tmp_orderdish_qu where ch_state = '4' and isUserCancel = '6'"));
            }
        }
    }
}
