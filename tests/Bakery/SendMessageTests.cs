using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.Modules;
using EVMETOR.Renbenor.DAL;
using Enterprise.Tests.SqlServer;
using Xunit;

namespace Enterprise.Tests.Bakery
{
    /// <summary>
    /// The SMS dialog the delivery expiry reminder (FrmSH_ExpirationReminder) opens with its grid:
    /// sending queues one message row (mess_t_mess_flow) per ticked customer with a mobile number.
    /// </summary>
    public class SendMessageTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture fixture;

        public SendMessageTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void OneMessageIsQueuedPerTickedCustomerWithAMobile()
        {
            Assert.True(fixture.Connected);
            try { DBHelper.ExecuteSql("drop table mess_t_mess_flow"); } catch (Exception) { }
            DBHelper.ExecuteSql("create table mess_t_mess_flow (flow_id decimal(18,0), cust_no varchar(20), cust_name nvarchar(20), mobile varchar(20), oper_id varchar(6), oper_date datetime, mess nvarchar(200), branch_no varchar(10))");
            var grid = new DataTable();
            foreach (string c in new[] { "chk", "supcust_no", "sup_name", "mobile" })
                grid.Columns.Add(c);
            grid.Rows.Add("1", "C01", "张三", "13800000001");
            grid.Rows.Add("0", "C02", "李四", "13800000002");
            grid.Rows.Add("1", "C03", "王五", "");

            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is FrmSendMessage) && f.Visible && f.Modal);
                if (box != null)
                    box.Close();
            };
            timer.Start();
            try
            {
                using (var form = new FrmSendMessage { DtSrc = grid })
                {
                    form.Show();
                    ((TextBox)form.GetType().GetField("txtMess", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Text = "您的订奶明天到期";
                    form.GetType().GetMethod("btnSend_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                }
            }
            finally
            {
                timer.Dispose();
            }

            DataTable sent = DBHelper.GetData("select cust_no, mobile, mess from mess_t_mess_flow");
            Assert.Equal(1, sent.Rows.Count);
            Assert.Equal("C01", sent.Rows[0]["cust_no"].ToString().Trim());
            Assert.Equal("13800000001", sent.Rows[0]["mobile"].ToString().Trim());
            Assert.Equal("您的订奶明天到期", sent.Rows[0]["mess"].ToString().Trim());
        }
    }
}
