using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Enterprise.Tests.Middleware;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPos;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Login;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.SystemParm;
using Microsoft.WinControls.Common;
using Npgsql;
using Xunit;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 018's start after the till-role dialog: FrmLogin signs in offline against this till's login
    /// record in its PostgreSQL tables (036 SysCreateDb) and opens FrmIndex with the menu of
    /// menuDefault.xml.
    /// </summary>
    public class OfflineLoginTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public OfflineLoginTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        public class Till : MarshalByRefObject
        {
            public string[] Login(string _connectionString, bool _openModules)
            {
                string error = PrepareLogin(_connectionString);
                if (error != null)
                    return new[] { error };

                var seen = new List<string>();
                // A prompt would wait for a click: it is noted and closed.
                var closer = new Timer { Interval = 200 };
                closer.Tick += (s, e) =>
                {
                    foreach (Form prompt in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !(f is FrmIndex)).ToList())
                    {
                        seen.Add("prompt " + prompt.GetType().Name);
                        prompt.Close();
                    }
                };
                var timer = new Timer { Interval = 300 };
                timer.Tick += (s, e) =>
                {
                    var index = Application.OpenForms.OfType<FrmIndex>().FirstOrDefault();
                    if (index == null || !index.Visible)
                        return;
                    timer.Stop();
                    // Background uploads ask for the cloud sign-in, which is not to be had here, and show
                    // its failure through this hook (closing that prompt ends the till): the cashier's OK.
                    Evmetor.Client.WinApps.POS.SmartPosPro.LoginTool.LogError = _msg => true;
                    seen.Add(string.Join(",", index.menuBanner.items.Select(m => m.Name)));
                    if (_openModules)
                    {
                        foreach (var item in index.menuBanner.items)
                        {
                            index.LoadForm(item);
                            seen.Add(item.Name + " " + (index.GetChildForm(item.MenuItemData.StartClass) == index.GetCurrentForm()));
                        }
                    }
                    index.Close();
                };
                // The till reads its menu from beside the running exe, here the test runner's.
                string menu = Path.Combine(AppTool.GetRunPath(), "resources", "xml", "menuDefault.xml");
                bool placed = !File.Exists(menu);
                if (placed)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(menu));
                    File.WriteAllBytes(menu, File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "resources", "xml", "menuDefault.xml")));
                }
                try
                {
                    using (var frm = new FrmLogin())
                    {
                        frm.Show();
                        Set(frm, "txtTenantCode", "T7");
                        Set(frm, "txtAccount", "1001");
                        Set(frm, "txtPassword", "1234");
                        closer.Start();
                        timer.Start();
                        ((Button)typeof(FrmLogin).GetField("btnLogin", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm)).PerformClick();
                        seen.Insert(0, SysEnvironment.LoginData.OperatorData.UserName + "@" + SysEnvironment.TenantData.TenantCode);
                        return seen.ToArray();
                    }
                }
                finally
                {
                    if (placed)
                        Directory.Delete(Path.Combine(AppTool.GetRunPath(), "resources"), true);
                    timer.Stop();
                    closer.Stop();
                    ((System.Data.Common.DbConnection)typeof(SysCreateDb).GetField("_connectstring", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Close();
                }
            }

            /// <summary>
            /// The start's local set-up (FrmBackground): the AppData folder beside the exe, its cloudCY.db with the
            /// local settings' table (SQLiteCreateDb, as InitFace makes it), then InitLocalConnect.
            /// </summary>
            public static void LocalSetUp()
            {
                Evmetor.Client.WinApps.POS.Common.SQLite.SQLiteHelper.Instance.InitFace();
                Evmetor.Client.WinApps.POS.Common.SQLite.SQLiteCreateDb.CreateTables();
                Evmetor.Client.WinApps.POS.Common.SQLite.SQLiteCreateDb.UpdateSql();
                typeof(FrmBackground).GetMethod("InitLocalConnect", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            }

            /// <summary>The till's tables and this till's login record, as an online login leaves them.</summary>
            public static string PrepareLogin(string _connectionString)
            {
                var ext = Assembly.Load("System.Resources.Extensions, Version=8.0.0.0, Culture=neutral, PublicKeyToken=cc7b13ffcd2ddd51");
                AppDomain.CurrentDomain.AssemblyResolve += (o, a) => new AssemblyName(a.Name).Name == ext.GetName().Name ? ext : null;
                LocalSetUp();
                if (!SysCreateDb.TestNpgsql())
                    return "no database: " + SysNpgsqlInit.Instance.ConnectionStr;
                SysCreateDb.CreateTables();
                SysCreateDb.UpdateSql();
                SysCreateDb.UpdateColumnSql();
                SysCreateDb.UpdateColumnPrimarykeySql();
                string hash = BitConverter.ToString(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes("1234<password-salt>"))).Replace("-", "");
                using (var conn = new NpgsqlConnection(_connectionString))
                {
                    conn.Open();
                    var cmd = new NpgsqlCommand(@"delete from Operators; delete from LoginLogs;
                        insert into Operators (Id, TenantId, TenantCode, BranchId, Code, Name, Password, EmployeeId, Status, IsCashier, PosGrant, DiscountLimit, DiscountAmount)
                        values (1, 7, 'T7', 3, '1001', 'Cashier', @pwd, 1, 'Y', 'Y', 2147483647, 100, 0);
                        insert into LoginLogs (OperId, LoginType, Account, LastNetLinkTime, LastLoginTime, TenantId, TenantCode, TenantName, BranchId, BranchCode, BranchName, ClientIP, ClientGuid)
                        values (1, '1', '1001', now(), now() - interval '1 hour', 7, 'T7', 'Shop', 3, 'B3', 'Main', '127.0.0.1', @guid)", conn);
                    cmd.Parameters.AddWithValue("pwd", hash);
                    cmd.Parameters.AddWithValue("guid", SysTool.GetClientGuid());
                    cmd.ExecuteNonQuery();
                }

                // The account's valid date, as the last online login kept it (FrmIndex.ValidTS).
                SystemParamTool.SetValue("ValidDate", DateTime.Now.AddYears(1).ToString("yyyy-MM-dd"), 7);
                return null;
            }

            internal static void Set(Form _form, string _field, string _text)
            {
                ((TextBox)typeof(FrmLogin).GetField(_field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_form)).Text = _text;
            }

            /// <summary>Offline login with no tenant code by the account 12 bound to the cashier; a waiter ahead of
            /// it in the table is bound to 112. Answers who signed in, or the refusal.</summary>
            public string[] LoginByBoundAccount(string _connectionString)
            {
                string error = PrepareLogin(_connectionString);
                if (error != null)
                    return new[] { error };
                try
                {
                    using (var conn = new NpgsqlConnection(_connectionString))
                    {
                        conn.Open();
                        new NpgsqlCommand(@"insert into Operators (Id, TenantId, TenantCode, BranchId, Code, Name, EmployeeId, Status, IsCashier, PosGrant, DiscountLimit, DiscountAmount, BindAccount)
                            values (2, 7, 'T7', 3, '1002', 'Waiter', 2, 'Y', 'N', 0, 0, 0, '112,5');
                            update Operators set BindAccount = '5,12' where Id = 1", conn).ExecuteNonQuery();
                    }
                    string msg = "";
                    DateTime last = DateTime.Now;
                    bool done = new Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.LgoinService().OffLineLogin("", "12", "1234", ref msg, ref last);
                    return new[] { done ? SysEnvironment.LoginData.OperatorData.UserName : msg };
                }
                finally
                {
                    ((System.Data.Common.DbConnection)typeof(SysCreateDb).GetField("_connectstring", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Close();
                }
            }
        }

        [Fact]
        public void OfflineLoginOpensIndexWithTheMenu()
        {
            Assert.Equal(new[] { "Cashier@T7", "saleDefault,saleDesk,trade,member,sellOff,transferShift,report,setting,more" }, Run(false));
        }

        [Fact]
        public void BoundAccountSignsInItsOwnOperator()
        {
            Assert.Equal(new[] { "Cashier" }, Run(till => till.LoginByBoundAccount(fixture.ConnectionString)));
        }

        private string[] Run(bool _openModules)
        {
            return Run(till => till.Login(fixture.ConnectionString, _openModules));
        }

        private string[] Run(Func<Till, string[]> _call)
        {
            string config = Path.Combine(Path.GetTempPath(), fixture.DatabaseName + ".config");
            File.WriteAllText(config, "<configuration><appSettings>"
                + "<add key=\"PgServerIP\" value=\"127.0.0.1\" /><add key=\"PgDatabase\" value=\"" + fixture.DatabaseName + "\" />"
                + "<add key=\"PgUser\" value=\"issfoodv6\" /><add key=\"PgPassword\" value=\"&lt;password&gt;;Pooling=false\" />"
                + "</appSettings></configuration>");
            AppDomain domain = AppDomain.CreateDomain("till", null, new AppDomainSetup() { ApplicationBase = Path.GetDirectoryName(typeof(Till).Assembly.Location), ConfigurationFile = config });
            try
            {
                return _call((Till)domain.CreateInstanceAndUnwrap(typeof(Till).Assembly.FullName, typeof(Till).FullName));
            }
            finally
            {
                TillModuleSession.Unload(domain);
                File.Delete(config);
            }
        }
    }
}
