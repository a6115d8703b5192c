using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Mobile.Common;
using DataProviderFactory = EVMETOR.MobileShop.Common.DataProviderFactory;
using NORVANIXHelper = EVMETOR.MobileShop.Common.NORVANIXHelper;
using EVMETOR.MobileShop.Service;
using EVMETOR.PGSQLServer;
using EVMETOR.PGSwitch.Preparation;
using EVMETOR.WCTQueuingNumServices;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using Xunit;

namespace Enterprise.Tests.Middleware
{
    /// <summary>
    /// 012's queue numbers and pad settings for the pads, on the branch PostgreSQL.
    /// </summary>
    public class MobilePadServiceTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public MobilePadServiceTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
            PgConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            GlobalConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            new DatabaseInitTask().CreateItemTablesForPG();
            WctQueApplictionContext.Current.InitDataBase();
            DataProviderFactory.FactoryMethod = () => new PGSqlHelper(fixture.ConnectionString);
        }

        // A number taken for a party of four gets the prefix of its table type and waits in the
        // list until it is passed.
        [Fact]
        public void TakenNumberIsListedUntilPassed()
        {
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                db.Execute("delete from t_bt_wct_queuing_num; delete from t_bt_wct_queuing_num_tabletype_set");
                db.Execute("insert into t_bt_wct_queuing_num_tabletype_set (ch_tableTypeNo, ch_goodsTitle, int_minPreson, int_maxPreson) values ('02', 'b', 3, 6)");
            }
            NORVANIXHelper.MemberQuery = phone => "null";
            // The pads' QueuingNumController takes the service from the factory.
            MobileConfig.Current.SetupProduct = ProductCodes.NORVANIX;
            IQueuingNumServices service = ServiceFactory.CreateService<IQueuingNumServices>();

            var taken = service.TakeQueuing("pad-1", "13800000000", "", "4");

            Assert.True(taken.State, taken.Msg);
            var list = Newtonsoft.Json.Linq.JArray.FromObject(service.QuerQueuingList("pad-1", "02").Data);
            Assert.Equal("B001", (string)list[0]["goodsNo"]);
            Assert.False(service.TakeQueuing("pad-1", "13800000000", "", "4").State);
            Assert.True(service.PassQueuing("pad-1", taken.Data.ToString()).State);
            Assert.Empty(Newtonsoft.Json.Linq.JArray.FromObject(service.QuerQueuingList("pad-1", "02").Data));
        }

        // The pad registration code saved with the pad count is the one read back for the lock.
        [Fact]
        public void SavedPadRegistrationCodeIsReadBack()
        {
            MobileConfig.Current.SetupProduct = ProductCodes.Mobile_Shop;
            var service = ServiceFactory.CreateService<ISystemConfigSetting>();

            Assert.True(service.SaveIPadConnectionCount(5, "REG-5", "L01").State);
            Assert.True(service.SaveIPadConnectionCount(6, "REG-6", "L01").State);

            Assert.Equal("REG-6", service.GetIPadRegistCode("L01").Data);
            Assert.Equal("", service.GetIPadRegistCode("L02").Data);
        }
    }
}
