using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.POS;
using EVMETOR.Renbenor.Client.POS.Dal.SqlDal;
using EVMETOR.Renbenor.DAL;
using Enterprise.Tests.SqlServer;
using Xunit;

namespace Enterprise.Tests.Bakery
{
    /// <summary>
    /// The till's look-up and input dialogs that its keys open (029 POS), as the cashier uses them.
    /// </summary>
    public class TillDialogTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture fixture;

        public TillDialogTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
            GConn.SetServerDal(new SqlDal());
        }

        private static object Call(object form, string name, params object[] args)
        {
            return form.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(form, args);
        }

        [Fact]
        public void DeliveryCustomerFoundByPhoneIsHandedToTheSlip()
        {
            Assert.True(fixture.Connected);
            try { DBHelper.ExecuteSql("drop table t_rm_salecust_info_temp"); } catch (Exception) { }
            DBHelper.ExecuteSql("create table t_rm_salecust_info_temp (temp_cust_no varchar(20) primary key, cust_name nvarchar(40), cust_man nvarchar(20), " +
                "cust_addr nvarchar(100), cust_tel varchar(20), cust_other1 nvarchar(40), cust_other2 nvarchar(40))");
            DBHelper.ExecuteSql("insert into t_rm_salecust_info_temp values ('C01', 'Li', 'Li Wei', 'East Road 1', '13800001111', 'gate 2', ''), " +
                "('C02', 'Wang', 'Wang Fang', 'West Road 9', '13900002222', '', '')");

            using (var form = new FrmCustInfoTemp())
            {
                form.Show();
                var find = (TextBox)typeof(EVMETOR.Renbenor.Client.POS.FrmBase.FrmLookup).GetField("txtFind", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                var grid = (DataGridView)typeof(EVMETOR.Renbenor.Client.POS.FrmBase.FrmLookup).GetField("dgvList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                Assert.Equal(2, grid.Rows.Count);

                find.Text = "0000222";
                Call(form, "Find");
                Assert.Equal(1, grid.Rows.Count);

                Call(form, "btnOK_Click", null, EventArgs.Empty);
                Assert.False(form.IsCancel);
                Assert.Equal("C02", form.RetCustInfo.temp_cust_no);
                Assert.Equal("West Road 9", form.RetCustInfo.cust_addr);
            }
        }

        [Fact]
        public void GroupBuyVouchersAddUpToOnePayment()
        {
            using (var form = new FrmInputMultTGJ())
            {
                var table = new DataTable();
                table.Columns.Add("no");
                table.Columns.Add("amt");
                table.Rows.Add("TG01", "50");
                table.Rows.Add("TG02", "30.5");
                form.DtTGQ = table;

                Call(form, "btnOK_Click", null, EventArgs.Empty);

                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(80.5m, form.TotalMoney);
                Assert.Equal("TG01,TG02", form.StrQNo);
            }
        }
    }
}
