using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using Enterprise.Tests.Middleware;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Designer.WineStorage.Home;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Login;
using Xunit;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 更多 → 酒水寄存 after a login: the page opens signed in to the cloud's back office, the
    /// cashier's password sent encrypted so that the cloud reads it back; the till counts as online
    /// (wininet stand-in), as the member jobs ask before they call the cloud.
    /// </summary>
    public class WineStorageTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public WineStorageTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        public class Till : MarshalByRefObject
        {
            public string[] Open(string _connectionString)
            {
                string error = OfflineLoginTests.Till.PrepareLogin(_connectionString);
                if (error != null)
                    return new[] { error };
                try
                {
                    string msg = "";
                    DateTime last = DateTime.MinValue;
                    if (!new LoginProxy().OffLineLogin("T7", "1001", "1234", ref msg, ref last))
                        return new[] { msg };
                    using (var frm = new FrmWineStorage())
                    {
                        string url = frm.LoginToWeb("WineStorageSheet");
                        string password = Regex.Match(url, "PasswordN=([^&]*)").Groups[1].Value;
                        return new[] { SysTool.TestLocalConnection().ToString(), Regex.Match(url, "TenantCode=[^&]*").Value, CloudUtil.TripleDESDescrypt(password) };
                    }
                }
                finally
                {
                    ((System.Data.Common.DbConnection)typeof(SysCreateDb).GetField("_connectstring", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Close();
                }
            }
        }

        [Fact]
        public void WineStoragePageSignsInWithThePasswordTheCloudReadsBack()
        {
            string config = Path.Combine(Path.GetTempPath(), fixture.DatabaseName + ".config");
            File.WriteAllText(config, "<configuration><appSettings>"
                + "<add key=\"PgServerIP\" value=\"127.0.0.1\" /><add key=\"PgDatabase\" value=\"" + fixture.DatabaseName + "\" />"
                + "<add key=\"PgUser\" value=\"issfoodv6\" /><add key=\"PgPassword\" value=\"&lt;password&gt;;Pooling=false\" />"
                + "</appSettings></configuration>");
            AppDomain domain = AppDomain.CreateDomain("till", null, new AppDomainSetup() { ApplicationBase = Path.GetDirectoryName(typeof(Till).Assembly.Location), ConfigurationFile = config });
            try
            {
                var till = (Till)domain.CreateInstanceAndUnwrap(typeof(Till).Assembly.FullName, typeof(Till).FullName);
                Assert.Equal(new[] { "True", "TenantCode=T7", "1234" }, till.Open(fixture.ConnectionString));
            }
            finally
            {
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }
    }
}
