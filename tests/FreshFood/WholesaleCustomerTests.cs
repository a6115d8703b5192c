using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVMETOR.FOOD.Client;
using EVMETOR.FOOD.Client.Modules;
using EVMETOR.Renbenor.DAL;
using Enterprise.Tests.SqlServer;
using Xunit;

namespace Enterprise.Tests.FreshFood
{
    /// <summary>
    /// 057's wholesale customer screen (Modules.FrmWsmCustomerInput) on the SQL Server stand-in: a
    /// customer opened for editing shows its stored choices and is saved with them.
    /// </summary>
    public class WholesaleCustomerTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture fixture;

        public WholesaleCustomerTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
        }

        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>Presses Save and returns the text of the message box it shows (which is closed).</summary>
        private static string PressSave(Form form)
        {
            string shown = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic) != null);
                if (box != null)
                {
                    timer.Stop();
                    shown = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
                    box.Close();
                }
            };
            timer.Start();
            try
            {
                form.GetType().GetMethod("btnSave_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
            }
            finally
            {
                timer.Dispose();
            }
            return shown;
        }

        [Fact]
        public void CustomerOpensWithItsStoredChoicesAndIsSavedWithThem()
        {
            Assert.True(fixture.Connected);
            DBHelper.ExecuteSql(@"create table t_bd_supcust_area (supcust_clsno varchar(10), supcust_clsname nvarchar(20), supcust_flag char(1),
                supcust_cls_parent varchar(10), supcust_display_flag char(1), supcust_comp_rate decimal(8,4))");
            DBHelper.ExecuteSql("insert into t_bd_supcust_area values ('01', N'城区', 'C', '', '1', 0), ('02', N'郊区', 'C', '', '1', 0)");
            DBHelper.ExecuteSql("create table t_bd_base_code (type_no varchar(4), code_id varchar(10), code_name nvarchar(20))");
            DBHelper.ExecuteSql("insert into t_bd_base_code values ('CT', '1', N'超市')");
            DBHelper.ExecuteSql(@"create table t_bd_supcust_info (supcust_no varchar(10), supcust_flag char(1), sup_name nvarchar(40), region_no varchar(10),
                sup_type varchar(10), sup_man nvarchar(20), sup_addr nvarchar(60), zip varchar(10), sup_email varchar(40), sup_tel varchar(20), sup_fax varchar(20),
                sup_acct_back nvarchar(40), sup_acct_no varchar(30), sup_tax_no varchar(30), display_flag char(1), check_out_flag char(1), check_out_date decimal(8,0),
                check_out_day decimal(8,0), credit_amt decimal(16,4), sub_no varchar(20), pay_flag char(1), order_flag char(1), purchase_day decimal(8,0),
                po_cycle decimal(8,0), ralvibex_level char(1), reg_type char(1), oper_id varchar(10), purchase_week varchar(10), sale_way char(1), shopcard varchar(30),
                modify_date datetime, settle_branch varchar(10), com_flag char(1), mobile varchar(20), discount decimal(8,4), trans_flag char(1), vip_card_id varchar(20),
                memo nvarchar(100), receive_management char(1), mbranch_no varchar(10), use_way char(1))");
            DBHelper.ExecuteSql(@"insert into t_bd_supcust_info (supcust_no, supcust_flag, sup_name, region_no, sup_type, check_out_flag, check_out_date,
                pay_flag, order_flag, ralvibex_level, discount, mbranch_no, use_way, oper_id)
                values ('C01', 'C', N'鲜果批发', '02', '1', '2', 15, '1', '0', 'A', 0.95, '001', '1', '')");
            GVar.BranchNo = "001";

            using (var form = new FrmWsmCustomerInput("02", "C01", new FuncMode { GrantEdit = true }))
            {
                form.Show();
                Assert.Equal("冻结", Field<ComboBox>(form, "cmbPayflag").Text);
                Assert.Equal("指定日期", Field<ComboBox>(form, "cmbCheckOutFlag").Text);
                Assert.Equal("会员价1", Field<ComboBox>(form, "cmbRalvibexFlag").Text);
                Assert.Equal("品牌", Field<ComboBox>(form, "cmbUseWay").Text);
                Field<TextBox>(form, "txtSupName").Text = "鲜果批发二店";
                Assert.Contains("成功", PressSave(form));
            }

            DataTable dt = DBHelper.GetData("select sup_name, region_no, pay_flag, check_out_flag, ralvibex_level, use_way from t_bd_supcust_info where supcust_no = 'C01'");
            Assert.Equal(1, dt.Rows.Count);
            Assert.Equal("鲜果批发二店", dt.Rows[0]["sup_name"]);
            Assert.Equal("02", dt.Rows[0]["region_no"].ToString().Trim());
            Assert.Equal("1", dt.Rows[0]["pay_flag"]);
            Assert.Equal("2", dt.Rows[0]["check_out_flag"]);
            Assert.Equal("A", dt.Rows[0]["ralvibex_level"]);
            Assert.Equal("1", dt.Rows[0]["use_way"]);
        }
    }
}
