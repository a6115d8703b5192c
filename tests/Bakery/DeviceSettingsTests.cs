using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.Modules;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Client;
using Enterprise.Tests.SqlServer;
using Xunit;

namespace Enterprise.Tests.Bakery
{
    /// <summary>
    /// The back office's device settings (设备设置, FrmMivotorSettingForDevice): what is saved for
    /// this till (its POS number, found by the machine's name) is what the screen shows when it
    /// is opened again.
    /// </summary>
    public class DeviceSettingsTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture fixture;

        public DeviceSettingsTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
        }

        internal static void CreateTables()
        {
            foreach (string t in new[] { "t_sys_pos_status", "t_sys_system", "t_sys_pos_printer", "t_sys_pos_display" })
            {
                try { DBHelper.ExecuteSql("drop table " + t); } catch (Exception) { }
            }
            DBHelper.ExecuteSql("create table t_sys_pos_status (posid varchar(10), hostip varchar(50), hostname varchar(50))");
            DBHelper.ExecuteSql("insert into t_sys_pos_status (posid, hostname) values ('P01', @host)", new System.Data.SqlClient.SqlParameter("@host", SysEnvironment.ComputerName));
            DBHelper.ExecuteSql("create table t_sys_system (branch_no varchar(10), sys_var_id varchar(60), sys_var_name nvarchar(60), sys_var_value nvarchar(200), oper_id varchar(10))");
            DBHelper.ExecuteSql("create table t_sys_pos_printer (flowid int, branch_no varchar(10), dev_name nvarchar(40), dev_std int, port_type varchar(10), baudrate int, parity char(1), databit int, stopbit int, flag_dtr int, flag_rts int, printer_type int, printer_delay int, printer_hz varchar(1), printer_init varchar(40), printer_big varchar(40), printer_cut varchar(40))");
            DBHelper.ExecuteSql("create table t_sys_pos_display (flowid int, branch_no varchar(10), dev_name nvarchar(40), dev_std int, port_type varchar(10), baudrate int, parity char(1), databit int, stopbit int, flag_dtr int, flag_rts int, disp_lines int, disp_lang varchar(4), disp_length int, init_cmd varchar(40), disp_cmd_10 varchar(40), disp_cmd_11 varchar(40), disp_cmd_12 varchar(40), disp_cmd_20 varchar(40), disp_cmd_21 varchar(40), disp_cmd_22 varchar(40), disp_light int, disp_black varchar(40), disp_price varchar(40), disp_total varchar(40), disp_paid varchar(40), disp_chge varchar(40), func_sound int, sound_cmd1 varchar(40), sound_cmd2 varchar(40), sound_cmd3 varchar(40))");
        }

        private static T Field<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        [Fact]
        public void ANewCustomerDisplayIsSavedAndOpensWithItsSettings()
        {
            Assert.True(fixture.Connected);
            CreateTables();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is FrmDeviceDisplayer) && f.Visible && f.Modal);
                if (box != null)
                    box.Close();
            };
            timer.Start();
            try
            {
                using (var form = new FrmDeviceDisplayer(""))
                {
                    form.Show();
                    Field<TextBox>(form, "tbxName").Text = "VFD-8";
                    Field<ComboBox>(form, "combLines").SelectedIndex = 1;
                    Field<TextBox>(form, "tbxInit").Text = "27,64";
                    Field<TextBox>(form, "tbxTotal").Text = "27,115,50";
                    form.GetType().GetMethod("btnOk_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                }
                using (var form = new FrmDeviceDisplayer("VFD-8"))
                {
                    form.Show();
                    Assert.True(Field<TextBox>(form, "tbxName").ReadOnly);
                    Assert.Equal("2", Field<ComboBox>(form, "combLines").Text);
                    Assert.Equal("27,64", Field<TextBox>(form, "tbxInit").Text);
                    Assert.Equal("27,115,50", Field<TextBox>(form, "tbxTotal").Text);
                    Assert.Equal("2400", Field<TextBox>(form, "tbxBaudrate").Text);
                }
            }
            finally
            {
                timer.Dispose();
            }
        }

        [Fact]
        public void DownloadingScaleGoodsWritesTheScaleFileAndOpensTheDownload()
        {
            Assert.True(fixture.Connected);
            CreateTables();
            foreach (string t in new[] { "t_rm_balance_branch", "t_bd_item_info" })
            {
                try { DBHelper.ExecuteSql("drop table " + t); } catch (Exception) { }
            }
            DBHelper.ExecuteSql("create table t_bd_item_info (item_no varchar(20), item_name nvarchar(40), item_subno varchar(20), unit_no nvarchar(10), sale_price decimal(16,4))");
            DBHelper.ExecuteSql("insert into t_bd_item_info values ('0001', N'面包', '01', N'个', 12.5)");
            DBHelper.ExecuteSql("create table t_rm_balance_branch (flow varchar(10), branch_no varchar(10), partno varchar(10), id varchar(20), item_no varchar(20), weighing varchar(1), usedate varchar(10), bartype varchar(10), unit varchar(10), tare decimal(16,4), packtype varchar(10), packweight decimal(16,4), packerror varchar(10), account varchar(10), other1 varchar(10), other2 varchar(10), other3 varchar(10), other4 varchar(10), other5 varchar(10), other6 varchar(10), other7 varchar(10), other8 varchar(10))");
            DBHelper.ExecuteSql("insert into t_rm_balance_branch values ('1', @branch, '1', '1', '0001', '1', '3', '', '', 0, '0', 0, '0', '0', '0', '0', '0', '0', '0', '0', '0', '0')",
                new System.Data.SqlClient.SqlParameter("@branch", EVMETOR.Renbenor.Common.Global.GVar.StockNo ?? string.Empty));
            string plu = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "plu.txt";
            if (System.IO.File.Exists(plu)) System.IO.File.Delete(plu);
            bool downloadShown = false;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is FrmMivotorSettingForDevice) && f.Visible && f.Modal);
                if (box != null)
                {
                    downloadShown |= box is FrmElectronicWeigher;
                    box.Close();
                }
            };
            timer.Start();
            try
            {
                using (var form = new FrmMivotorSettingForDevice())
                {
                    form.Show();
                    TreeView tree = Field<TreeView>(form, "tvMain");
                    tree.SelectedNode = tree.Nodes.Find("tvBalance", true)[0];
                    Field<ComboBox>(form, "cbBBarscale").Text = "2 德利";
                    DataGridView goods = Field<DataGridView>(form, "dgItem");
                    Assert.Equal(1, goods.Rows.Count);
                    goods.Rows[0].Selected = true;
                    form.GetType().GetMethod("btn_downloadItems", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                }
            }
            finally
            {
                timer.Dispose();
            }
            // PLU 1, weighed, 12.50, department 01, item code padded to 13, 3 days, the name.
            Assert.Equal("0000010001250010001000000000003面包", System.IO.File.ReadAllText(plu, System.Text.Encoding.GetEncoding("gb2312")).Trim());
            Assert.True(downloadShown);
            Assert.Equal("1", DBHelper.GetData("select weighing from t_rm_balance_branch where item_no = '0001'").Rows.Cast<DataRow>().Single()[0].ToString());
        }

        [Fact]
        public void SavedScaleAndPrinterPortsAreShownWhenReopened()
        {
            Assert.True(fixture.Connected);
            CreateTables();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is FrmMivotorSettingForDevice) && f.Visible && f.Modal);
                if (box != null)
                    box.Close();
            };
            timer.Start();
            try
            {
                using (var form = new FrmMivotorSettingForDevice())
                {
                    form.Show();
                    TreeView tree = Field<TreeView>(form, "tvMain");
                    tree.SelectedNode = tree.Nodes.Find("tvScale", true)[0];
                    Field<ComboBox>(form, "cbbScalePort").Text = "COM3";
                    Field<ComboBox>(form, "cbbScalebond").Text = "4800";
                    Field<ComboBox>(form, "combPrintPort").Text = "COM2";
                    form.GetType().GetMethod("btnSave_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                }

                DataTable saved = DBHelper.GetData("select sys_var_value from t_sys_system where branch_no = 'P01' and sys_var_id = 'device_scale_port'");
                Assert.Equal("COM3", saved.Rows.Cast<DataRow>().Single()[0].ToString());

                using (var form = new FrmMivotorSettingForDevice())
                {
                    form.Show();
                    Assert.Equal("COM3", Field<ComboBox>(form, "cbbScalePort").Text);
                    Assert.Equal("4800", Field<ComboBox>(form, "cbbScalebond").Text);
                    Assert.Equal("COM2", Field<ComboBox>(form, "combPrintPort").Text);
                }
            }
            finally
            {
                timer.Dispose();
            }
        }

        [Fact]
        public void AColourSavedAsTextDoesNotStopTheScreenOpening()
        {
            Assert.True(fixture.Connected);
            CreateTables();
            DBHelper.ExecuteSql("insert into t_sys_system (branch_no, sys_var_id, sys_var_value) values ('P01', 'device_color_red', 'abc')");
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is FrmMivotorSettingForDevice) && f.Visible && f.Modal);
                if (box != null)
                    box.Close();
            };
            timer.Start();
            try
            {
                using (var form = new FrmMivotorSettingForDevice())
                {
                    form.Show();
                    TreeView tree = Field<TreeView>(form, "tvMain");
                    tree.SelectedNode = tree.Nodes.Find("tvDouble", true)[0];
                    Assert.Equal("abc", Field<Control>(form, "tbRed").Text);
                }
            }
            finally
            {
                timer.Dispose();
            }
        }
    }
}
