using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using CloudCYStandIn;
using Enterprise.Tests.Middleware;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Operator;
using Xunit;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// A fresh till (no operator or login rows) signs in online at the cloud stand-in (App.config's
    /// cloud addresses, here a free port), downloads the tenant's dishes from the sale screen and
    /// sells them, and the sale's background upload hands the bill to the cloud; an account the cloud doesn't hold is refused with the cloud's message; 请授权
    /// asks the cloud.
    /// </summary>
    public class OnlineLoginTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public OnlineLoginTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        public class Till : MarshalByRefObject
        {
            public string Refused(string _connectionString)
            {
                string error = OfflineLoginTests.Till.PrepareLogin(_connectionString);
                if (error != null)
                    return error;
                try
                {
                    using (var frm = new FrmLogin())
                    {
                        frm.Show();
                        OfflineLoginTests.Till.Set(frm, "txtTenantCode", "T7");
                        OfflineLoginTests.Till.Set(frm, "txtAccount", "1001");
                        OfflineLoginTests.Till.Set(frm, "txtPassword", "4321");
                        ((Button)typeof(FrmLogin).GetField("btnLogin", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm)).PerformClick();
                        return ((Label)typeof(FrmLogin).GetField("lblMessage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm)).Text;
                    }
                }
                finally
                {
                    ((System.Data.Common.DbConnection)typeof(SysCreateDb).GetField("_connectstring", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Close();
                }
            }

            /// <summary>请授权 for an 80% whole-bill discount, signed in online as the waiter (limit 90%): by the waiter, then by the cashier.</summary>
            public string[] Authorise(string _connectionString)
            {
                string error = OfflineLoginTests.Till.PrepareLogin(_connectionString);
                if (error != null)
                    return new[] { error };
                try
                {
                    string msg = "";
                    if (!new LoginProxy().OnLineLogin("T7", "1002", "5678", "", ref msg))
                        return new[] { msg };
                    var waiter = new OperatorProxy().CheckOperatorGrant("1002", "5678", PosOperatorGrant.DiscountBill, 80, 0, 0);
                    var cashier = new OperatorProxy().CheckOperatorGrant("1001", "1234", PosOperatorGrant.DiscountBill, 80, 0, 0);
                    return new[] { waiter.Data + " " + waiter.ErrMessage, cashier.Data + " " + cashier.ErrMessage };
                }
                finally
                {
                    ((System.Data.Common.DbConnection)typeof(SysCreateDb).GetField("_connectstring", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Close();
                }
            }
        }

        [Fact]
        public void DiscountBeyondTheLimitIsAuthorisedByAnOperatorAllowedIt()
        {
            Assert.Equal(new[] { "False 该操作员没有此权限", "True " }, RunTill(_till => ((Till)_till).Authorise(fixture.ConnectionString), typeof(Till)));
        }

        [Fact]
        public void FreshTillSignsInOnlineDownloadsTheDishesSellsThemAndUploadsTheBill()
        {
            Assert.Equal(new[] { "收银员@T7", "宫保鸡丁,米饭", "cart 2 30.00", "bills 1 30.00", "upload 5" }, RunTill(_till => ((FastSaleTests.Till)_till).Sell(fixture.ConnectionString, false, true), typeof(FastSaleTests.Till)));
        }

        [Fact]
        public void WrongPasswordIsRefusedWithTheCloudsMessage()
        {
            Assert.Equal(new[] { "帐号或密码错误" }, RunTill(_till => new[] { ((Till)_till).Refused(fixture.ConnectionString) }, typeof(Till)));
        }

        /// <summary>Runs _job on a till whose cloud addresses point at a cloud stand-in on a free port (_cloudUp is told its address once it runs).</summary>
        internal string[] RunTill(Func<object, string[]> _job, Type _till, Action<string> _cloudUp = null)
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string host = "http://127.0.0.1:" + port + "/";
            string config = Path.Combine(Path.GetTempPath(), fixture.DatabaseName + ".config");
            File.WriteAllText(config, "<configuration><appSettings>"
                + "<add key=\"PgServerIP\" value=\"127.0.0.1\" /><add key=\"PgDatabase\" value=\"" + fixture.DatabaseName + "\" />"
                + "<add key=\"PgUser\" value=\"issfoodv6\" /><add key=\"PgPassword\" value=\"&lt;password&gt;;Pooling=false\" />"
                + "<add key=\"WebApiHost\" value=\"" + host + "\" /><add key=\"passport\" value=\"" + host + "\" />"
                + "<add key=\"PlatformWebsiteHostUrl\" value=\"" + host + "\" /><add key=\"OffBillHost\" value=\"" + host.TrimEnd('/') + "\" />"
                + "</appSettings></configuration>");
            AppDomain domain = AppDomain.CreateDomain("till", null, new AppDomainSetup() { ApplicationBase = Path.GetDirectoryName(_till.Assembly.Location), ConfigurationFile = config });
            try
            {
                using (var cloud = new CloudServer(port, Path.Combine(Path.GetDirectoryName(_till.Assembly.Location), "cloud.json")))
                {
                    cloud.Start();
                    _cloudUp?.Invoke(host);
                    return _job(domain.CreateInstanceAndUnwrap(_till.Assembly.FullName, _till.FullName));
                }
            }
            finally
            {
                TillModuleSession.Unload(domain);
                File.Delete(config);
            }
        }
    }
}
