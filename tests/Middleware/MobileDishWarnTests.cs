using System;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Mobile.Common;
using EVMETOR.PGSQLServer;
using EVMETOR.PGSwitch.Preparation;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using Xunit;
using DataProviderFactory = EVMETOR.MobileShop.Common.DataProviderFactory;

namespace Enterprise.Tests.Middleware
{
    public class MobileDishWarnTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public MobileDishWarnTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
            PgConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            GlobalConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            var task = new DatabaseInitTask();
            task.CreateItemTablesForPG();
            DataProviderFactory.FactoryMethod = () => new PGSqlHelper(fixture.ConnectionString);
            MobileConfig.Current.SetupProduct = ProductCodes.Restaurant;
        }

        private IDishWarnService CreateService(string dishNo)
        {
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                db.Execute("insert into selrofen_bt_dish (ch_dishno, vch_dishname) values (@0, @1)", dishNo, "dish " + dishNo);
            }
            return ServiceFactory.CreateService<IDishWarnService>();
        }

        // The pad's sell-out job, as the mobile host reaches it: the product's service records a
        // sell-out, refuses a second one for the same dish while the first runs, and lists it.
        [Fact]
        public void SellOutIsRecordedOnceAndListed()
        {
            var service = CreateService("D01");
            string end = DateTime.Now.AddHours(2).ToString("yyyy-MM-dd HH:mm:ss");

            var first = service.AddWarn("pad", "D01", "", null, end, 10, 2, "0000");
            Assert.True(first.State, first.Msg);
            var second = service.AddWarn("pad", "D01", "", null, end, 5, 1, "0000");

            Assert.False(second.State);
            Assert.Contains("冲突", second.Msg);
            var listed = service.Query("pad");
            Assert.True(listed.State, listed.Msg);
            Assert.Contains("D01", Newtonsoft.Json.JsonConvert.SerializeObject(listed.Data));
        }

        // An operator without the sell-out right (purview 0756) cannot cancel a sell-out.
        [Fact]
        public void CancelNeedsTheSellOutRight()
        {
            var service = CreateService("D02");
            service.AddWarn("pad", "D02", "", null, DateTime.Now.AddHours(2).ToString("yyyy-MM-dd HH:mm:ss"), 10, 2, "0000");

            var result = service.Cancel("pad", "D02", "", "1001");

            Assert.False(result.State);
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                Assert.Equal("1", db.ExecuteScalar<string>("select ch_state from selrofen_u_dish_warn where ch_dishno = 'D02'"));
            }
        }
    }
}
