using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Client.Pos;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Util;
using Enterprise.Tests.SqlServer;
using Xunit;

namespace Enterprise.Tests.FreshFood
{
    /// <summary>
    /// The till's cashier screen (057 Pos.FrmScreen, which the till shows when it locks): only the
    /// cashier's own password unlocks it, against the SQL Server stand-in.
    /// </summary>
    public class TillCashierScreenTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture fixture;

        public TillCashierScreenTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
        }

        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>Presses OK and returns the text of the message box it shows (which is closed), if any.</summary>
        private static string PressOk(FrmScreen form)
        {
            string shown = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                FieldInfo text = null;
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && (text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)) != null);
                if (box != null)
                {
                    timer.Stop();
                    shown = (string)text.GetValue(box);
                    box.Close();
                }
            };
            timer.Start();
            try
            {
                Field<Button>(form, "btnOK").PerformClick();
            }
            finally
            {
                timer.Dispose();
            }
            return shown;
        }

        [Fact]
        public void LockedTillOpensOnlyWithTheCashiersPassword()
        {
            Assert.True(fixture.Connected);
            DBHelper.ExecuteSql(@"create table t_sys_operator (oper_id varchar(10) primary key, oper_name nvarchar(20), oper_pw varchar(40), confirm_pw varchar(40),
                cash_grant varchar(40), limit_discount decimal(16,4), save_discount decimal(16,4), contral_center varchar(10), price_grant varchar(10), group_id varchar(10),
                charge varchar(10), grant_type varchar(10), area_manager varchar(10), oper_status nvarchar(10), oper_type varchar(10), last_time datetime,
                output_rate decimal(16,4), branch_no varchar(10), data_grant varchar(10))");
            DBHelper.ExecuteSql("insert into t_sys_operator (oper_id, oper_name, oper_pw, oper_status) values ('0002', N'李四', '" + SIEncrypt.Encrypt("123") + "', N'正常')");
            GConn.SetServerDal(new SqlDal());
            GConn.ChangeToServer();
            GSale.CashierNo = "0002";

            using (var form = new FrmScreen(GSale.CashierNo))
            {
                form.Show();
                Field<TextBox>(form, "txtPwd").Text = "999";
                Assert.Contains("密码不正确", PressOk(form));
                Assert.True(form.IsCancel);

                Field<TextBox>(form, "txtPwd").Text = "123";
                PressOk(form);
                Assert.False(form.IsCancel);
                Assert.Equal("0002", GSale.CashierNo);
            }
        }
    }
}
