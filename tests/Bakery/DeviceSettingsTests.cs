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
            DBHelper.ExecuteSql("create table t_sys_pos_status (posid varchar(10), hostip varchar(50))");
            DBHelper.ExecuteSql("insert into t_sys_pos_status (posid, hostip) values ('P01', @host)", new System.Data.SqlClient.SqlParameter("@host", SysEnvironment.ComputerName));
            DBHelper.ExecuteSql("create table t_sys_system (branch_no varchar(10), sys_var_id varchar(60), sys_var_name nvarchar(60), sys_var_value nvarchar(200), oper_id varchar(10))");
            DBHelper.ExecuteSql("create table t_sys_pos_printer (flowid int, branch_no varchar(10), dev_name nvarchar(40), dev_std int, port_type varchar(10), baudrate int, parity char(1), databit int, stopbit int, flag_dtr int, flag_rts int, printer_type int, printer_delay int, printer_hz varchar(1), printer_init varchar(40), printer_big varchar(40), printer_cut varchar(40))");
            DBHelper.ExecuteSql("create table t_sys_pos_display (flowid int, branch_no varchar(10), dev_name nvarchar(40), dev_std int, port_type varchar(10), baudrate int, parity char(1), databit int, stopbit int, flag_dtr int, flag_rts int, disp_lines int, disp_lang varchar(4), disp_length int, init_cmd varchar(40), disp_cmd_10 varchar(40), disp_cmd_11 varchar(40), disp_cmd_12 varchar(40), disp_cmd_20 varchar(40), disp_cmd_21 varchar(40), disp_cmd_22 varchar(40), disp_light int, disp_black varchar(40), disp_price varchar(40), disp_total varchar(40), disp_paid varchar(40), disp_chge varchar(40), func_sound int, sound_cmd1 varchar(40), sound_cmd2 varchar(40), sound_cmd3 varchar(40))");
        }

        private static T Field<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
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
    }
}
