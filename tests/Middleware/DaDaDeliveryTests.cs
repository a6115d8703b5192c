using EVMETOR.DaDaServices;
using EVMETOR.Middleware.Data;
using EVMETOR.PGSQLServer;
using Xunit;

namespace Enterprise.Tests.Middleware
{
    public class DaDaDeliveryTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public DaDaDeliveryTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        // A fee quote that the platform refuses (the stand-in never delivers) leaves one failed
        // row (state -1, the platform's message) for the bill and hands back no fee and no
        // delivery number; a second refused quote replaces that row.
        [Fact]
        public void RefusedQuoteRecordsOneFailedRow()
        {
            PgConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                db.Execute(@"create table if not exists t_bt_dada_deliver_master(ch_billno varchar(30), ch_payno varchar(30),
                    num_deliverFee numeric(12,2), num_fee numeric(12,2), ch_deliveryNo varchar(50), ch_state varchar(2),
                    dt_operdate timestamp, ch_errorMessage varchar(200), num_orderamount numeric(12,2), ch_receiver_name varchar(50),
                    ch_receiver_address varchar(200), ch_receiver_phone varchar(30), ch_upflag varchar(1), ch_branchNo varchar(20),
                    ch_orderType varchar(4), ch_extOrderId varchar(50))");
            }

            string deliveryNo, error;
            for (int i = 0; i < 2; i++)
            {
                decimal fee = DaDaApplictionContext.Current.QueryDeliverFee("13800000000", "O'Neil", "1 Road", 58m, "B001", out deliveryNo, out error);
                Assert.Equal(0m, fee);
                Assert.Equal("", deliveryNo);
                Assert.False(string.IsNullOrEmpty(error));
            }

            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                Assert.Equal(1, db.ExecuteScalar<int>("select count(*) from t_bt_dada_deliver_master where ch_billno='B001'"));
                Assert.Equal("-1", db.ExecuteScalar<string>("select ch_state from t_bt_dada_deliver_master where ch_billno='B001'"));
                Assert.Equal("O'Neil", db.ExecuteScalar<string>("select ch_receiver_name from t_bt_dada_deliver_master where ch_billno='B001'"));
            }
        }

        // The delivery list keeps to the chosen days: a delivery dated after the end day is left
        // out.
        [Fact]
        public void DeliveryListStopsAtTheEndDay()
        {
            PgConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                db.Execute(@"create table if not exists t_bt_dada_deliver_master(ch_billno varchar(30), ch_payno varchar(30),
                    num_deliverFee numeric(12,2), num_fee numeric(12,2), ch_deliveryNo varchar(50), ch_state varchar(2),
                    dt_operdate timestamp, ch_errorMessage varchar(200), num_orderamount numeric(12,2), ch_receiver_name varchar(50),
                    ch_receiver_address varchar(200), ch_receiver_phone varchar(30), ch_upflag varchar(1), ch_branchNo varchar(20),
                    ch_orderType varchar(4), ch_extOrderId varchar(50))");
                db.Execute("alter table t_bt_dada_deliver_master add column if not exists order_status varchar(10)");
                db.Execute("create table if not exists selrofen_u_togo(ch_billno varchar(15))");
                db.Execute("insert into selrofen_u_togo values ('B101'), ('B102')");
                db.Execute(@"insert into t_bt_dada_deliver_master(ch_billno, ch_state, dt_operdate, ch_orderType)
                    values ('B101', '1', '2024-05-05 10:00:00', 'DD'), ('B102', '1', '2024-05-07 10:00:00', 'DD')");
            }

            var dt = DaDaApplictionContext.Current.GetDeliverData("2024-05-05 00:00:00", "2024-05-06 23:59:59", "1");
            Assert.Equal(1, dt.Rows.Count);
            Assert.Equal("B101", dt.Rows[0]["ch_billno"]);
        }
    }
}
