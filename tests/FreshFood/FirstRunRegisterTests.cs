using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVMETOR.FOOD.Client;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Util;
using Enterprise.Tests.SqlServer;
using Xunit;

namespace Enterprise.Tests.FreshFood
{
    /// <summary>
    /// The fresh-food first-run screen (057 FrmRegister, which FrmBackground opens while the
    /// sisszmbal settings key is missing): the store code typed in is checked on the server before
    /// any setting is written.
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

        private static string MessageText(Form form)
        {
            FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return text != null ? (string)text.GetValue(form) : null;
        }

        /// <summary>Presses OK and returns the text of the message box it shows (which is closed).</summary>
        internal static string PressOk(FrmRegister form)
        {
            // Under Mono the box is now and then not seen by the timer; press once more then.
            return PressOkOnce(form) ?? PressOkOnce(form);
        }

        private static string PressOkOnce(FrmRegister form)
        {
            string shown = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Mono's message box keeps its text in msgbox_text; a form left open by another test is not it.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && MessageText(f) != null);
                if (box != null)
                {
                    timer.Stop();
                    shown = MessageText(box);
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
        public void ShortUnknownManagedAndFrozenStoreCodesAreRefusedAndNoSettingsAreWritten()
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
                "vip_quota decimal(16,4), vip_type nvarchar(40), ralvibex_flag nvarchar(40), query_local_flag nvarchar(40), operator_flag nvarchar(40), branch_clsno nvarchar(40), zbtg_flag nvarchar(40), version_flag nvarchar(40), num_oper nvarchar(40), status nvarchar(40))");
            DBHelper.ExecuteSql("insert into t_bd_branch_info (branch_no, branch_name, property, trade_type, status) values ('001006', N'代管店', '2', '6', '0'), ('001003', N'三号店', '2', '1', '1')");
            try
            {
                using (var form = new FrmRegister())
                {
                    Field<TextBox>(form, "txtServer").Text = "127.0.0.1";
                    Field<TextBox>(form, "txtPort").Text = fixture.Port;
                    Field<TextBox>(form, "txtDbName").Text = "renbenor_test";

                    Field<TextBox>(form, "txtBranch").Text = "001";
                    Assert.Contains("6位", PressOk(form));
                    Field<TextBox>(form, "txtBranch").Text = "001009";
                    Assert.Contains("不存在", PressOk(form));
                    Field<TextBox>(form, "txtBranch").Text = "001006";
                    Assert.Contains("代管店", PressOk(form));
                    Field<TextBox>(form, "txtBranch").Text = "001003";
                    Assert.Contains("冻结", PressOk(form));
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
