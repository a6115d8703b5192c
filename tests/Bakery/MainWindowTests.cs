using System.Collections;
using System.Reflection;
using EVMETOR.Renbenor.Client;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.DAL;
using Enterprise.Tests.SqlServer;
using Xunit;

namespace Enterprise.Tests.Bakery
{
    /// <summary>
    /// The back office's main window, as FrmLogin opens it after the dongle check: FrmMainEx is
    /// built (its constructor sets the window style through user32) with the menu rows of
    /// t_sys_menu flagged net_flag = 1, less the ids it always drops, and shows its alerts.
    /// </summary>
    public class MainWindowTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture fixture;

        public MainWindowTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void MainWindowIsBuiltWithTheMenuOfTheDatabase()
        {
            Assert.True(fixture.Connected);
            foreach (string sql in new[]
            {
                "create table t_sys_menu (menu_id varchar(10), menu_name nvarchar(40), menu_code varchar(20), menu_type varchar(2), open_type varchar(2), open_parameter varchar(50), branch_flag varchar(2), normal_flag varchar(2), flag1 varchar(2), flag2 varchar(2), flag3 varchar(2), memo nvarchar(50), net_flag varchar(2), net_menu_code varchar(60), net_open_parameter varchar(50), net_parent_mode varchar(10))",
                "insert into t_sys_menu (menu_id, menu_name, open_type, net_flag, net_menu_code, net_parent_mode) values ('1101', N'商品档案', '0', '1', 'FrmItemInfo', '11')",
                "insert into t_sys_menu (menu_id, menu_name, open_type, net_flag, net_menu_code, net_parent_mode) values ('1102', N'旧菜单', '0', '0', 'FrmOld', '11')",
                "insert into t_sys_menu (menu_id, menu_name, open_type, net_flag, net_menu_code, net_parent_mode) values ('5308', N'上户', '0', '1', 'FrmSH', '53')",
                "create table t_sys_system (branch_no varchar(10), sys_var_id varchar(60), sys_var_name nvarchar(60), sys_var_value nvarchar(200), pos_id varchar(10))",
                "create table t_sys_pos_status (posid varchar(10), hostip varchar(50))",
                "create table t_im_branch_stock (branch_no varchar(10), item_no varchar(20), stock_qty decimal(16,4))",
                "create table t_im_stock_target (branch_no varchar(10), item_no varchar(20), min_qty decimal(16,4), max_qty decimal(16,4))",
                "create table t_pm_sheet_master (sheet_no varchar(20), trans_no varchar(4), branch_no varchar(10), approve_flag varchar(1), order_status varchar(1))",
                "create table t_im_sheet_master (sheet_no varchar(20), trans_no varchar(4), d_branch_no varchar(10), approve_flag varchar(1), in_flag varchar(1), md_flag varchar(1), db_no varchar(20), voucher_no varchar(20), oper_date datetime)",
                "create table t_bd_branch_info (branch_no varchar(10), branch_name nvarchar(40), trade_type varchar(2), property varchar(2), account varchar(40), address varchar(40), area varchar(40), branch_clsno varchar(40), branch_email varchar(40), branch_fax varchar(40), branch_man varchar(40), branch_tel varchar(40), com_grant varchar(40), com_init varchar(40), com_oper_down varchar(40), com_oper_up varchar(40), dc_no varchar(40), dec_rate varchar(40), display_flag varchar(40), indep_bal varchar(40), operator_flag varchar(40), pi_limited varchar(40), price_option varchar(40), price_ratio varchar(40), query_local_flag varchar(40), ralvibex_flag varchar(40), status varchar(40), vip_flag varchar(40), vip_quota varchar(40), vip_type varchar(40), zip varchar(40))",
                "insert into t_bd_branch_info (branch_no, branch_name, trade_type, property) values ('001', N'总部', '0', '0')",
                "create table t_rm_vip_type (type_id varchar(4), type_name nvarchar(20))",
                "create table t_rm_vip_info (card_id varchar(20), card_type varchar(4), card_status varchar(1), branch_no varchar(10), birthday datetime, bth_flag nvarchar(4))",
            })
            {
                DBHelper.ExecuteSql(sql);
            }
            GVar.BranchNo = "001";
            GVar.SysVerNo = "0";

            using (var form = new FrmMainEx())
            {
                form.Show();
                var menu = (IDictionary)typeof(FrmMainEx).GetField("_dicCurFuncsList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                Assert.Equal(1, menu.Count);
                Assert.True(menu.Contains("1101"));
                Assert.True(form.Visible);
                form.Close();
            }
        }
    }
}
