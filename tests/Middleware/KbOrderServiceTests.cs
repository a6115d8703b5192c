using EVMETOR.KBOrderServices;
using EVMETOR.Middleware.Data;
using EVMETOR.Mobile.Common;
using JalviNo.Dinner.KB.Client;
using JalviNo.Dinner.KB.ClientService.Services;
using Xunit;

namespace Enterprise.Tests.Middleware
{
    /// <summary>
    /// 017's Koubei order services on the branch PostgreSQL: the tables its start sets up, the
    /// dish mapping the cloud sends, and an order rejected while the cloud cannot be reached.
    /// </summary>
    public class KbOrderServiceTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public KbOrderServiceTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
            KBOrderConfig.Current.ClientType = "1";
            DataProviderFactory.FactoryMethod = () => new PGSqlHelper(fixture.ConnectionString);
            SetupDatabaseService.SetupDatabase();
        }

        [Fact]
        public void DishMappingIsStoredOnceAndUpdated()
        {
            var service = new SyncService();
            Assert.True(service.UpdateKbDish("D01", "KB1", "add"));
            Assert.True(service.UpdateKbDish("D01", "KB2", "add"));

            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                Assert.Equal("KB2", db.ExecuteScalar<string>("select dish_id from kb_dish_info where out_dish_id = 'D01'"));
                Assert.Equal(1, db.ExecuteScalar<int>("select count(*) from kb_dish_info"));
            }
        }

        // A dish with two SKUs gets the cooking id on both, and the save is reported as done.
        [Fact]
        public void CookIdOnADishWithTwoSkusIsReportedSaved()
        {
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                db.Execute(@"insert into kb_dish_sku (out_dish_id, dish_id, goods_sku_id, member_price, sell_price, sku_id, sku_sort, spec_code_01, syn_time)
                    values ('D02', 'KB3', 'G1', 10, 12, 'S1', '1', '01', now()), ('D02', 'KB3', 'G2', 15, 18, 'S2', '2', '02', now())");
            }

            Assert.True(new SyncService().UpdateKbCookSkuPrice("C1", "KB3"));

            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                Assert.Equal(2, db.ExecuteScalar<int>("select count(*) from kb_dish_sku where cook_id = 'C1'"));
            }
        }

        [Fact]
        public void RejectedOrderKeepsItsStateWhenTheCloudFails()
        {
            KBApplictionInitialization.ApiUrl = "http://127.0.0.1:9/kb";
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                db.Execute(@"insert into t_kb_u_tmp_orderdish_qu (ch_branchno, ch_billno, ch_tableno, int_id, status, ch_sendflag,
                    ch_print, ch_deal, ch_paymode, ch_state, orderno, ch_isread) values ('0001', 'KB2401010000001', '0', 1, 0, 'N', 'N', 'N', '1', '1', 'O1', 'N')");
            }

            string message;
            Assert.False(EVMETOR.KBOrderServices.Business.KBOrderOper.CancelOrder("O1", out message));

            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                Assert.Equal("1", db.ExecuteScalar<string>("select ch_state from t_kb_u_tmp_orderdish_qu where orderno = 'O1'"));
            }
        }
    }
}
