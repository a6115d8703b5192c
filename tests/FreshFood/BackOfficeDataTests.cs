using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.FOOD.BLL;
using Enterprise.Tests.SqlServer;
using EVMETOR.Renbenor.DAL;
using Xunit;
using IEntity = EVMETOR.Renbenor.Model.IEntity;
using t_pm_sheet_detail = EVMETOR.Renbenor.Model.t_pm_sheet_detail;
using t_pm_sheet_master = EVMETOR.Renbenor.Model.t_pm_sheet_master;

namespace Enterprise.Tests.FreshFood
{
    /// <summary>The fresh-food back office's business layer (055) on its data layer (059), against the SQL Server stand-in.</summary>
    public class BackOfficeDataTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture fixture;

        public BackOfficeDataTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void LoginReadsTheOperatorMarksTheSessionAndBuildsTheDataGrantList()
        {
            Assert.True(fixture.Connected);
            DBHelper.ExecuteSql(@"create table t_sys_operator (oper_id varchar(10) primary key, oper_name nvarchar(20), oper_pw varchar(40),
                oper_status nvarchar(10), cashier_status nvarchar(10), cashier_pro_id varchar(80), last_time datetime, branch_no varchar(10))");
            DBHelper.ExecuteSql("create table t_sys_oper_data_grant (oper_id varchar(10), item_no varchar(20), grant_type char(1))");
            DBHelper.ExecuteSql("insert into t_sys_operator (oper_id, oper_name, oper_status) values ('0001', N'张三', N'正常')");
            DBHelper.ExecuteSql("insert into t_sys_oper_data_grant values ('0001', '01', '0'), ('0001', ' 02 ', '0'), ('0001', '', '0'), ('0001', '09', '1')");

            var bll = new SYSOperatorBll();
            Assert.True(bll.Exists("0001"));
            Assert.False(bll.Exists("0002"));
            Assert.Equal("张三", bll.GetOperInfo("0001").Rows[0]["oper_name"]);

            // FrmLogin: mark the cashier logged in, on this machine and process
            bll.UpdateCashierStatus("0001", true);
            bll.SetCashierProID("0001");
            Assert.True(bll.UpdateLastTime("0001"));
            DataRow row = bll.GetOperInfo("0001").Rows[0];
            Assert.Equal("登录", row["cashier_status"]);
            Assert.NotEqual(DBNull.Value, row["last_time"]);
            Assert.False(bll.IsCashierProIdExist("0001"));   // this very process holds the login
            DBHelper.ExecuteSql("update t_sys_operator set cashier_pro_id = 'another-till|1' where oper_id = '0001'");
            Assert.True(bll.IsCashierProIdExist("0001"));    // logged in on another machine
            bll.UpdateCashierStatus("0001", false);
            Assert.Equal("退出", bll.GetOperInfo("0001").Rows[0]["cashier_status"]);

            // class grants, blank ones skipped; the super operator 1001 gets none
            Assert.Equal("'01','02'", bll.GetDataGrant("0001", "0"));
            Assert.Equal("'09'", bll.GetDataGrant("0001", "1"));
            Assert.Equal("", bll.GetDataGrant("1001", "0"));
        }

        [Fact]
        public void PurchaseSheetIsSavedReopenedWithNamesChangedApprovedOnceAndDeleted()
        {
            Assert.True(fixture.Connected);
            DBHelper.ExecuteSql(@"create table t_pm_sheet_master (sheet_no varchar(20) primary key, trans_no char(2), db_no char(1), branch_no varchar(10),
                d_branch_no varchar(10), voucher_no varchar(20), supcust_no varchar(10), coin_no varchar(5), pay_way varchar(5), pay_date datetime,
                approve_flag char(1), oper_date datetime, work_date datetime, valid_date datetime, order_amt decimal(16,4), order_status char(1),
                order_man varchar(10), oper_id varchar(10), confirm_man varchar(10), trans_flag char(1), acct_flag char(1), sheet_amt decimal(16,4),
                branch_flag char(1), com_flag char(1), in_flag char(1), memo nvarchar(100), print_num int, modified_id varchar(10), modified_date datetime)");
            DBHelper.ExecuteSql(@"create table t_pm_sheet_detail (sheet_no varchar(20), item_no varchar(20), real_qty decimal(16,4),
                valid_price decimal(16,4), sub_amt decimal(16,4), other1 varchar(20), unit_no2 varchar(10))");
            DBHelper.ExecuteSql(@"create table t_bd_item_info (item_no varchar(20), item_subno varchar(20), item_rem varchar(20), item_name nvarchar(40),
                item_size varchar(20), unit_no nvarchar(10), item_clsno varchar(10), purchase_spec decimal(16,4), combine_sta char(1), item_stock char(1))");
            DBHelper.ExecuteSql("create table t_bd_item_cls (item_clsno varchar(10), item_clsname nvarchar(20))");
            DBHelper.ExecuteSql("create table t_bd_item_much_unit (item_no varchar(20), unit_no varchar(10), unit_spec decimal(16,4))");
            DBHelper.ExecuteSql("create table t_bd_supcust_info (supcust_no varchar(10), supcust_flag char(1), sup_name nvarchar(40))");
            DBHelper.ExecuteSql("create table t_bd_branch_info (branch_no varchar(10), branch_name nvarchar(40))");
            DBHelper.ExecuteSql("insert into t_bd_supcust_info values ('S01', 'S', N'鲜果供应')");
            DBHelper.ExecuteSql("insert into t_bd_branch_info values ('001', N'一店')");

            var master = new t_pm_sheet_master
            {
                sheet_no = "PI001", trans_no = "PI", branch_no = "001", supcust_no = "S01", approve_flag = "0",
                oper_id = "0001", oper_date = DateTime.Now, sheet_amt = 36m, order_status = "0", db_no = "+"
            };
            var details = new List<IEntity>
            {
                new t_pm_sheet_detail { sheet_no = "PI001", item_no = "0001", real_qty = 2m, valid_price = 12m, sub_amt = 24m },
                new t_pm_sheet_detail { sheet_no = "PI001", item_no = "0002", real_qty = 1m, valid_price = 12m, sub_amt = 12m },
            };
            var bll = new PMSheetMasterBll();
            bll.InsertSheet(master, details);

            var opened = (t_pm_sheet_master)bll.GetEntity("PI001");
            Assert.Equal("鲜果供应", opened.supcust_name);
            Assert.Equal("一店", opened.BranchName);
            Assert.Equal(36m, opened.sheet_amt);
            Assert.Equal(2, bll.GetDataBySheetNo("PI001").Rows.Count);

            // saving again replaces the whole detail set
            master.sheet_amt = 12m;
            bll.UpdateSheet(master, new List<IEntity> { details[1] });
            DataTable rows = bll.GetDataBySheetNo("PI001");
            Assert.Equal(1, rows.Rows.Count);
            Assert.Equal("0002", rows.Rows[0]["item_no"]);
            Assert.Equal(12m, ((t_pm_sheet_master)bll.GetEntity("PI001")).sheet_amt);

            master.confirm_man = "0002";
            Assert.False(bll.IsApprove(master));
            Assert.True(bll.Approve(master));
            Assert.True(bll.IsApprove(master));
            Assert.False(bll.Approve(master));   // an approved sheet is not approved twice

            Assert.True(bll.DeleteSheet(master));
            Assert.Null(bll.GetEntity("PI001"));
            Assert.Equal(0, bll.GetDataBySheetNo("PI001").Rows.Count);
        }
    }
}
