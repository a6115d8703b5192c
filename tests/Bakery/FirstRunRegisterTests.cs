using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Util;
using Enterprise.Tests.SqlServer;
using Xunit;

namespace Enterprise.Tests.Bakery
{
    /// <summary>
    /// The first-run screen (FrmRegister, which FrmBackground opens while the settings key is
    /// missing): the branch typed in is checked on the server before the settings are written.
    /// </summary>
    public class FirstRunRegisterTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture fixture;

        public FirstRunRegisterTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
        }

        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>Presses OK and returns the text of the message box it shows (which is closed).</summary>
        private static string PressOk(FrmRegister form)
        {
            // Under Mono the box is now and then not seen by the timer; press once more then.
            return PressOkOnce(form) ?? PressOkOnce(form);
        }

        private static string PressOkOnce(FrmRegister form)
        {
            string shown = null;
            // A form that an earlier test left open is not the message box.
            var before = Application.OpenForms.Cast<Form>().ToList();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !before.Contains(f) && f.Visible);
                if (box != null)
                {
                    timer.Stop();
                    // Mono's message box draws its text, kept in msgbox_text, instead of a label.
                    FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    shown = text != null ? (string)text.GetValue(box) : string.Join(" ", box.Controls.Cast<Control>().Select(c => c.Text));
                    box.Close();
                }
            };
            timer.Start();
            try
            {
                form.GetType().GetMethod("btnOK_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
            }
            finally
            {
                timer.Dispose();
            }
            return shown;
        }

        [Fact]
        public void HeadOfficeFrozenAndUnknownBranchesAreRefusedAndNoSettingsAreWritten()
        {
            Assert.True(fixture.Connected);
            AppInfo.InitDefualtAppInfo();
            string regPath = AppInfo.RegPath;
            if (SIRegEditor.CheckRegistryPath(regPath))
            {
                return; // a real installation on this machine: leave its settings alone
            }
            DBHelper.ExecuteSql("create table t_bd_branch_info (" +
                "branch_no varchar(6) primary key, branch_name nvarchar(40), property nvarchar(40), branch_man nvarchar(40), address nvarchar(40), zip nvarchar(40), branch_email nvarchar(40), branch_tel nvarchar(40), branch_fax nvarchar(40), display_flag nvarchar(40), area decimal(16,4), trade_type nvarchar(40), " +
                "com_grant nvarchar(40), account nvarchar(40), com_init nvarchar(40), indep_bal nvarchar(40), dc_no nvarchar(40), com_oper_up nvarchar(40), com_oper_down nvarchar(40), pi_limited decimal(16,4), dec_rate decimal(16,4), price_ratio decimal(16,4), price_option nvarchar(40), vip_flag nvarchar(40), " +
                "vip_quota decimal(16,4), vip_type nvarchar(40), ralvibex_flag nvarchar(40), query_local_flag nvarchar(40), operator_flag nvarchar(40), branch_clsno nvarchar(40), status nvarchar(40))");
            DBHelper.ExecuteSql("insert into t_bd_branch_info (branch_no, branch_name, property, trade_type, status) values ('000', N'总部', '0', '0', '0'), ('003', N'三号店', '0', '1', '1')");
            string port = fixture.Port;
            try
            {
                using (var form = new FrmRegister())
                {
                    Field<TextBox>(form, "txtServer").Text = "127.0.0.1";
                    Field<TextBox>(form, "txtPort").Text = port;
                    Field<TextBox>(form, "txtDbName").Text = "renbenor_test";

                    Field<TextBox>(form, "txtBranch").Text = "000";
                    Assert.Contains("总部", PressOk(form));
                    Field<TextBox>(form, "txtBranch").Text = "003";
                    Assert.Contains("冻结", PressOk(form));
                    Field<TextBox>(form, "txtBranch").Text = "009";
                    Assert.Contains("不存在", PressOk(form));
                    Assert.False(form.IsRegisterSuccess);
                    Assert.False(SIRegEditor.CheckRegistryPath(regPath));
                }
            }
            finally
            {
                int pos = regPath.IndexOf('\\');
                Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(regPath.Substring(pos + 1), false);
            }
        }
    }
}
