using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Mobile.Common;
using EVMETOR.PGSQLServer;
using EVMETOR.PGSwitch.Preparation;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using Xunit;
using DataProviderFactory = EVMETOR.MobileShop.Common.DataProviderFactory;

namespace Enterprise.Tests.Middleware
{
    public class MobileSystemOperTests : IClassFixture<BranchDatabaseFixture>, System.IDisposable
    {
        private readonly BranchDatabaseFixture fixture;

        public MobileSystemOperTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
            PgConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            GlobalConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            new DatabaseInitTask().CreateItemTablesForPG();
            DataProviderFactory.FactoryMethod = () => new PGSqlHelper(fixture.ConnectionString);
            MobileConfig.Current.SetupProduct = ProductCodes.SystemOper;
            MobileCofingContext.Current.MobileConfig = new MobileDeviceConfig();
        }

        public void Dispose()
        {
            MobileCofingContext.Current.MobileConfig = null;
        }

        // A pad registering without a registered lock or trial time is refused, and no device is
        // recorded.
        [Fact]
        public void RegistWithoutLicenceIsRefused()
        {
            var service = ServiceFactory.CreateService<ISystemOperServices>();

            var result = service.Regist(new Request<DefaultRequest> { DeviceId = "pad-1", DeviceType = "ipad", DeviceName = "pad" });

            Assert.False(result.State);
            Assert.Contains("试用期", result.Msg);
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                Assert.Equal(0, db.ExecuteScalar<int>("select count(*) from t_ipad_register_info where ipaduid = 'pad-1'"));
            }
        }

        // A device whose access is taken away on the server is refused when access control is on.
        [Fact]
        public void DeviceWithoutAccessIsRefused()
        {
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                db.Execute("delete from t_ipad_register_info");
                db.Execute("insert into t_ipad_register_info (ipaduid, ipadname, devtype, hasright) values ('pad-2', 'pad', 'ipad', 'Y')");
            }
            MobileConfig.Current.SetupProduct = ProductCodes.Mobile_Shop;
            Assert.True(ServiceFactory.CreateService<ISystemConfigSetting>().EnableDevice("pad-2", "N").State);
            MobileConfig.Current.SetupProduct = ProductCodes.SystemOper;
            MobileCofingContext.Current.MobileConfig.DownloadSetting.EnableAccessControl = true;

            var result = ServiceFactory.CreateService<ISystemOperServices>().Regist(new Request<DefaultRequest> { DeviceId = "pad-2", DeviceType = "ipad", DeviceName = "pad" });

            Assert.False(result.State);
            Assert.Contains("允许访问", result.Msg);
        }

        // A new pad, not yet in the device list, registers while access control is on: it goes on
        // to the licence check like any pad and is refused there, not answered as registered.
        [Fact]
        public void NewDeviceUnderAccessControlIsCheckedForTheLicence()
        {
            MobileCofingContext.Current.MobileConfig.DownloadSetting.EnableAccessControl = true;

            var result = ServiceFactory.CreateService<ISystemOperServices>().Regist(new Request<DefaultRequest> { DeviceId = "pad-3", DeviceType = "ipad", DeviceName = "pad" });

            Assert.False(result.State);
            Assert.Contains("试用期", result.Msg);
        }

        // The operator's password is read through the lock; with no lock no login passes.
        [Fact]
        public void LoginWithoutLockIsRefused()
        {
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                db.Execute("delete from selrofen_sys_operator where vch_operID = '7001'");
                db.Execute("insert into selrofen_sys_operator (vch_operID, vch_operator, vch_password) values ('7001', 'pad user', 'x')");
            }
            var service = ServiceFactory.CreateService<ISystemOperServices>();

            var result = service.Login(new Request<DefaultRequest> { DeviceId = "pad-1", Data = new DefaultRequest { Content = "{\"LoginId\":\"7001\",\"Pwd\":\"x\"}" } });

            Assert.False(result.State);
        }
    }
}
