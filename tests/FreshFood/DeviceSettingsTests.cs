using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.Modules;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.DAL;
using Enterprise.Tests.SqlServer;
using Xunit;

namespace Enterprise.Tests.FreshFood
{
    /// <summary>
    /// 057's device settings (设备设置, FrmMivotorSettingForDevice, opened from the menu and the
    /// login's settings list): what is saved for this till (its POS number, found by the machine's
    /// name) is what the screen shows when it is opened again.
    /// </summary>
    public class DeviceSettingsTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture fixture;

        public DeviceSettingsTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
        }

        private static T Field<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        [Fact]
        public void SavedScaleAndPrinterPortsAreShownWhenReopened()
        {
            Assert.True(fixture.Connected);
            Enterprise.Tests.Bakery.DeviceSettingsTests.CreateTables();
            DBHelper.ExecuteSql("alter table t_sys_pos_status add hostname varchar(50)");
            DBHelper.ExecuteSql("update t_sys_pos_status set hostname = @host", new SqlParameter("@host", SysEnvironment.ComputerName));
            try { DBHelper.ExecuteSql("drop table t_sys_scales_type"); } catch (Exception) { }
            DBHelper.ExecuteSql("create table t_sys_scales_type (type_id varchar(10), type_name nvarchar(40), hard_type int)");
            DBHelper.ExecuteSql("insert into t_sys_scales_type (type_id, type_name, hard_type) values ('99', '普通收银机', @hard)", new SqlParameter("@hard", (int)AppInfo.HardFlag));
            // This till already has its PC scale type (99: a plain till, no scale bundle).
            DBHelper.ExecuteSql("insert into t_sys_system (branch_no, sys_var_id, sys_var_value) values ('P01', 'pos_pc_scalestype', '99')");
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
