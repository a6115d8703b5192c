using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Enterprise.Tests.Middleware;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPos.Index.Controls.AssistDialogs;
using Npgsql;
using Xunit;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 018's lock screen: the logged-in operator unlocks with the password kept in the till's own
    /// PostgreSQL tables (036 SysCreateDb) on this machine; a wrong one keeps the screen locked.
    /// The account summary's password dialog checks the last signed-in operator the same way.
    /// The till runs in its own app domain with the appSettings SysNpgsqlInit reads.
    /// </summary>
    public class LockScreenTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public LockScreenTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// The till's side: its tables, one operator with this till's login record, the lock screen.
        /// </summary>
        public class Till : MarshalByRefObject
        {
            public string[] Unlock(string _connectionString, string _wrong, string _right)
            {
                string error = Prepare(_connectionString);
                if (error != null)
                    return new[] { error };

                try
                {
                    using (var frm = new FrmLockScreen())
                    {
                        frm.Show();
                        frm.txtPassword.Text = _wrong;
                        frm.btnUnlock.PerformClick();
                        string afterWrong = frm.Visible + " " + frm.lblMessage.Text;
                        frm.txtPassword.Text = _right;
                        frm.btnUnlock.PerformClick();
                        return new[] { afterWrong, frm.DialogResult.ToString() };
                    }
                }
                finally
                {
                    ((System.Data.Common.DbConnection)typeof(SysCreateDb).GetField("_connectstring", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Close();
                }
            }

            /// <summary>
            /// The check the account summary's password dialog (FrmPassword) makes before it opens the
            /// back office: the password of the operator last signed in on this till.
            /// </summary>
            public string[] CheckLastOperator(string _connectionString, string _wrong, string _right)
            {
                string error = Prepare(_connectionString);
                if (error != null)
                    return new[] { error };

                try
                {
                    var proxy = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Login.LoginProxy();
                    var wrong = proxy.ValidatePassword(_wrong);
                    var right = proxy.ValidatePassword(_right);
                    return new[] { wrong.Data + " " + wrong.ErrMessage, right.Data + " " + right.ErrMessage };
                }
                finally
                {
                    ((System.Data.Common.DbConnection)typeof(SysCreateDb).GetField("_connectstring", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Close();
                }
            }

            private static string Prepare(string _connectionString)
            {
                if (!SysCreateDb.TestNpgsql())
                    return "no database: " + SysNpgsqlInit.Instance.ConnectionStr;
                SysCreateDb.CreateTables();
                string hash = BitConverter.ToString(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes("1234<password-salt>"))).Replace("-", "");
                using (var conn = new NpgsqlConnection(_connectionString))
                {
                    conn.Open();
                    var cmd = new NpgsqlCommand(@"delete from Operators; delete from LoginLogs;
                        insert into Operators (Id, TenantId, TenantCode, BranchId, Code, Name, Password, EmployeeId, Status, IsCashier, PosGrant, DiscountLimit, DiscountAmount)
                        values (1, 7, 'T7', 3, '001', 'Cashier', @pwd, 1, 'Y', 'Y', 0, 100, 0);
                        insert into LoginLogs (OperId, LoginType, Account, LastNetLinkTime, LastLoginTime, TenantId, TenantCode, TenantName, BranchId, BranchCode, BranchName, ClientIP, ClientGuid)
                        values (1, 'DL', '001', now(), now(), 7, 'T7', '', 3, '', '', '127.0.0.1', @guid)", conn);
                    cmd.Parameters.AddWithValue("pwd", hash);
                    cmd.Parameters.AddWithValue("guid", SysTool.GetClientGuid());
                    cmd.ExecuteNonQuery();
                }
                SysEnvironment.LoginData.OperatorData.UserCode = "001";
                SysEnvironment.LoginData.OperatorData.TenantCode = "T7";
                return null;
            }
        }

        [Fact]
        public void RightPasswordUnlocksWrongOneKeepsLocked()
        {
            Assert.Equal(new[] { "True 密码错误，请重新输入！", "OK" }, Run(till => till.Unlock(fixture.ConnectionString, "9999", "1234")));
        }

        [Fact]
        public void LastOperatorsRightPasswordPassesTheCheckWrongOneFails()
        {
            Assert.Equal(new[] { "False 密码错误，请重新输入！", "True " }, Run(till => till.CheckLastOperator(fixture.ConnectionString, "9999", "1234")));
        }

        private string[] Run(Func<Till, string[]> _call)
        {
            string config = Path.Combine(Path.GetTempPath(), fixture.DatabaseName + ".config");
            // Not pooled, so the fixture can drop the database once the till's connections close.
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
    }
}
