using System;
using System.IO;
using System.Reflection;
using Enterprise.Tests.Middleware;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint;
using Xunit;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 018's kitchen-print settings page (Setting/Designer/KitchenPrint): what its save hands to
    /// 043 KitchenPrintProxy.SaveAll, read back by the next proxy as the kitchen printer reads its
    /// template, on this machine's PostgreSQL as the master till creates it.
    /// </summary>
    public class KitchenPrintSettingTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public KitchenPrintSettingTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        public class Till : MarshalByRefObject
        {
            /// <summary>Saves the page's "more" settings (as the more panel and the tail part fill them) and reads the default template back.</summary>
            public string[] SaveAndReadBack()
            {
                OfflineLoginTests.Till.LocalSetUp();
                if (!SysCreateDb.TestNpgsql())
                    return new[] { "no database: " + SysNpgsqlInit.Instance.ConnectionStr };
                SysCreateDb.CreateTables();
                SysCreateDb.UpdateSql();
                SysCreateDb.UpdateColumnSql();
                SysCreateDb.GenerateDefaultData();
                SysEnvironment.LoginData.OperatorData.TenantId = 7;
                SysEnvironment.LoginData.OperatorData.BranchId = 3;
                try
                {
                    var proxy = new KitchenPrintProxy();
                    proxy.KitchenMoreModel.IsPrintBillMemo = false;
                    proxy.KitchenMoreModel.IsKitPrintOper = true;
                    proxy.KitchenMoreModel.KitPrintTailFontSize = "大号";
                    proxy.KitchenMoreModel.KitPrintTailBlankRowCount = 3;
                    proxy.SaveAll();
                    var again = new KitchenPrintProxy();
                    again.GetTemplate(0);
                    var m = again.KitchenMoreModel;
                    return new[] { m.IsPrintBillMemo.ToString(), m.IsKitPrintOper.ToString(), m.KitPrintTailFontSize, m.KitPrintTailBlankRowCount.ToString() };
                }
                finally
                {
                    ((System.Data.Common.DbConnection)typeof(SysCreateDb).GetField("_connectstring", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Close();
                }
            }
        }

        private string[] RunTill(Func<Till, string[]> _call)
        {
            string config = Path.Combine(Path.GetTempPath(), fixture.DatabaseName + ".config");
            File.WriteAllText(config, "<configuration><appSettings>"
                + "<add key=\"PgServerIP\" value=\"127.0.0.1\" /><add key=\"PgDatabase\" value=\"" + fixture.DatabaseName + "\" />"
                + "<add key=\"PgUser\" value=\"issfoodv6\" /><add key=\"PgPassword\" value=\"&lt;password&gt;;Pooling=false\" />"
                + "</appSettings></configuration>");
            AppDomain domain = AppDomain.CreateDomain("till", null, new AppDomainSetup() { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                return _call((Till)domain.CreateInstanceAndUnwrap(typeof(Till).Assembly.FullName, typeof(Till).FullName));
            }
            finally
            {
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }

        /// <summary>
        /// The settings kept only in memory until the page saves (bill memo off, operator on, the
        /// tail's font and blank rows) are what the next kitchen print reads for the default template.
        /// </summary>
        [Fact]
        public void SavedMoreSettingsAreReadBackForTheDefaultTemplate()
        {
            Assert.Equal(new[] { "False", "True", "大号", "3" }, RunTill(till => till.SaveAndReadBack()));
        }
    }
}
