using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.Modules.Rpt;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.DAL;
using Enterprise.Tests.Pos;
using Enterprise.Tests.SqlServer;
using Xunit;

namespace Enterprise.Tests.Bakery
{
    /// <summary>
    /// A report form of the back office (Modules/Rpt on FrmRptQuery) run as the menu opens it: its
    /// conditions go to the query method the menu names (RptQueryBll by reflection), on the SQL
    /// Server stand-in, and the rows fill its grid.
    /// </summary>
    public class ReportQueryTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture fixture;

        public ReportQueryTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void OperatorLogReportListsTheOperatorsEntriesOfTheBranchWithTheSheetName()
        {
            Assert.True(fixture.Connected);
            DBHelper.ExecuteSql("create table t_sys_operator_log (branch_no varchar(6), oper_id varchar(4), trans_no varchar(10), oper_date datetime, oper_text nvarchar(80))");
            DBHelper.ExecuteSql("create table t_sys_operator (oper_id varchar(4), oper_name nvarchar(20))");
            DBHelper.ExecuteSql("create table t_sys_sheet_no (sheet_id varchar(10), sheet_name nvarchar(20))");
            DBHelper.ExecuteSql("insert into t_sys_operator (oper_id, oper_name) values ('1001', '张三'), ('1002', '李四')");
            DBHelper.ExecuteSql("insert into t_sys_sheet_no (sheet_id, sheet_name) values ('PI', '采购入库单')");
            DBHelper.ExecuteSql("insert into t_sys_operator_log (branch_no, oper_id, trans_no, oper_date, oper_text) values " +
                "('001', '1001', 'PI', getdate(), '审核'), ('001', '1002', 'PI', getdate(), '审核'), " +
                "('002', '1001', 'PI', getdate(), '审核'), ('001', '1001', 'PI', dateadd(day, -90, getdate()), '审核')");
            GVar.BranchNo = "001";

            FrmSysLog form = new FrmSysLog { InvokeMethodName = "GetSysLog", SubReportName = "FrmSysLog" };
            Control search = (Control)typeof(FrmSysLog).GetField("btnSearch", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            DataGridView grid = (DataGridView)typeof(FrmSysLog).GetField("dgvSearch", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            DataTable rows = null;
            Stopwatch wait = Stopwatch.StartNew();
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                if ((search.Enabled && grid.DataSource is DataTable) || wait.Elapsed > TimeSpan.FromSeconds(20))
                {
                    timer.Stop();
                    rows = grid.DataSource as DataTable;
                    form.Close();
                }
            };
            form.Shown += (s, e) =>
            {
                // The operator typed in the condition, then 查询 pressed.
                Control oper = (Control)typeof(FrmSysLog).GetField("ucOper", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                oper.GetType().GetProperty("Value").SetValue(oper, "1001");
                typeof(FrmSysLog).GetMethod("btnSearch_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { search, EventArgs.Empty });
                timer.Start();
            };
            Application.Run(form);
            timer.Dispose();

            Assert.NotNull(rows);
            DataRow row = Assert.Single(rows.Rows.Cast<DataRow>());
            Assert.Equal("1001", row["oper_id"]);
            Assert.Equal("张三", row["oper_name"]);
            Assert.Equal("采购入库单", row["model_name"]);
        }

        [Fact]
        public void SalerCommissionSummaryCountsOnlyTheOperatorsGrantedCategoryAtTheTypedRate()
        {
            Assert.True(fixture.Connected);
            DBHelper.ExecuteSql("create table t_bd_item_info (item_no varchar(20), item_name nvarchar(40), item_clsno varchar(10), item_brand varchar(10), dpfm_type char(1), return_rate decimal(16,4))");
            DBHelper.ExecuteSql("create table t_da_saleman_daysum (branch_no varchar(6), sale_id varchar(10), item_no varchar(20), oper_date datetime, pos_qty decimal(16,4), pos_ret_qty decimal(16,4), " +
                "pos_send_qty decimal(16,4), pos_amt decimal(16,4), pos_ret_amt decimal(16,4), sale_rate decimal(16,4), cost_price decimal(16,4))");
            DBHelper.ExecuteSql("create table t_bd_branch_info (branch_no varchar(6), branch_name nvarchar(20))");
            DBHelper.ExecuteSql("create table t_rm_saleman (branch_no varchar(6), sale_id varchar(10), sale_name nvarchar(20))");
            DBHelper.ExecuteSql("insert into t_bd_item_info (item_no, item_name, item_clsno, item_brand, dpfm_type, return_rate) values " +
                "('100001', '面包', '0101', '01', '0', 0), ('200001', '牛奶', '0201', '02', '0', 0)");
            DBHelper.ExecuteSql("insert into t_bd_branch_info (branch_no, branch_name) values ('001', '总店')");
            DBHelper.ExecuteSql("insert into t_rm_saleman (branch_no, sale_id, sale_name) values ('001', '01', '王五')");
            string day = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd");
            DBHelper.ExecuteSql("insert into t_da_saleman_daysum (branch_no, sale_id, item_no, oper_date, pos_qty, pos_ret_qty, pos_send_qty, pos_amt, pos_ret_amt, sale_rate, cost_price) values " +
                "('001', '01', '100001', '" + day + "', 10, 0, 0, 100, 0, 0.1, 6), ('001', '01', '200001', '" + day + "', 5, 0, 0, 50, 0, 0.1, 4)");
            GVar.BranchNo = "001";
            // An operator whose data grant lets only category 01 through, as the login sets it.
            string grantType = GOper.DataGrantType, clsGrant = GOper.ItemClsDataGrant;
            GOper.DataGrantType = "0";
            GOper.ItemClsDataGrant = "'01'";
            DataTable rows = null;
            try
            {
                FrmMivotorSalerCommSummary form = new FrmMivotorSalerCommSummary { InvokeMethodName = "GetMivotorSalerCommSummary", SubReportName = "FrmMivotorSalerCommSummary" };
                Control search = (Control)typeof(FrmRptQuery).GetField("btnSearch", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                DataGridView grid = (DataGridView)typeof(FrmRptQuery).GetField("dgvSearch", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                Stopwatch wait = Stopwatch.StartNew();
                Timer timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    if ((search.Enabled && grid.DataSource is DataTable) || wait.Elapsed > TimeSpan.FromSeconds(20))
                    {
                        timer.Stop();
                        rows = grid.DataSource as DataTable;
                        form.Close();
                    }
                };
                form.Shown += (s, e) =>
                {
                    // A flat rate of 5% typed in 提成比率, then 查询 pressed.
                    ((Control)typeof(FrmMivotorSalerCommSummary).GetField("txtRate", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Text = "0.05";
                    typeof(FrmRptQuery).GetMethod("btnSearch_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { search, EventArgs.Empty });
                    timer.Start();
                };
                Application.Run(form);
                timer.Dispose();
            }
            finally
            {
                GOper.DataGrantType = grantType;
                GOper.ItemClsDataGrant = clsGrant;
            }

            Assert.NotNull(rows);
            DataRow row = Assert.Single(rows.Rows.Cast<DataRow>());
            Assert.Equal("01", row["sale_id"]);
            Assert.Equal(100m, Convert.ToDecimal(row["sale_money"]));
            Assert.Equal(5m, Convert.ToDecimal(row["dpfm_amt"]));
        }

        [Fact]
        public void MemberItemSaleDetailCostsAWholesaleSheetAtItsCostPrice()
        {
            Assert.True(fixture.Connected);
            string[] tables = { "t_bd_branch_info", "t_bd_item_info", "t_bd_base_code", "t_rm_saleflow", "t_rm_saleman", "t_rm_payflow", "t_rm_vip_acclist", "t_rm_vip_info", "t_wm_sheet_master", "t_wm_sheet_detail" };
            foreach (string t in tables)
                try { DBHelper.ExecuteSql("drop table " + t); } catch (Exception) { }
            DBHelper.ExecuteSql("create table t_bd_branch_info (branch_no varchar(6), branch_name nvarchar(20), trade_type int)");
            DBHelper.ExecuteSql("create table t_bd_item_info (item_no varchar(20), item_name nvarchar(40), item_clsno varchar(10), item_brand varchar(10), main_supcust varchar(10), " +
                "pro_code1 varchar(10), pro_code2 varchar(10), pro_code3 varchar(10), pro_code4 varchar(10), pro_code5 varchar(10), pro_code6 varchar(10))");
            DBHelper.ExecuteSql("create table t_bd_base_code (type_no varchar(4), code_id varchar(10), code_name nvarchar(20))");
            DBHelper.ExecuteSql("create table t_rm_saleflow (flow_id int, flow_no varchar(20), branch_no varchar(6), item_no varchar(20), source_price decimal(16,4), sale_price decimal(16,4), sale_qnty decimal(16,4), " +
                "cost_price decimal(16,4), sale_money decimal(16,4), sell_way char(1), oper_id varchar(4), sale_man varchar(10), oper_date datetime, shift_no varchar(2), card_id varchar(20))");
            DBHelper.ExecuteSql("create table t_rm_saleman (branch_no varchar(6), sale_id varchar(10), sale_name nvarchar(20))");
            DBHelper.ExecuteSql("create table t_rm_payflow (flow_no varchar(20), card_id varchar(20), branch_no varchar(6), oper_date datetime)");
            DBHelper.ExecuteSql("create table t_rm_vip_acclist (flow_id int, flow_no varchar(20), branch_no varchar(6), card_id varchar(20), oper_id varchar(4), ope_date datetime, ralvibex_num decimal(16,4), oper_type char(1))");
            DBHelper.ExecuteSql("create table t_rm_vip_info (card_id varchar(20), card_no varchar(20), vip_name nvarchar(20), birthday datetime, vip_add nvarchar(40), vip_tel varchar(20), mobile varchar(20), vip_email varchar(40), " +
                "annex_property1 nvarchar(20), annex_property2 nvarchar(20), annex_property3 nvarchar(20), annex_property4 nvarchar(20), annex_property5 nvarchar(20), " +
                "annex_property6 nvarchar(20), annex_property7 nvarchar(20), annex_property8 nvarchar(20), annex_property9 nvarchar(20), annex_property10 nvarchar(20))");
            DBHelper.ExecuteSql("create table t_wm_sheet_master (sheet_no varchar(20), trans_no varchar(4))");
            DBHelper.ExecuteSql("create table t_wm_sheet_detail (sheet_no varchar(20), item_no varchar(20), orgi_price decimal(16,4), valid_price decimal(16,4), real_qty decimal(16,4), cost_price decimal(16,4), sale_price decimal(16,4))");
            DBHelper.ExecuteSql("insert into t_bd_branch_info (branch_no, branch_name, trade_type) values ('001', '总店', 0)");
            DBHelper.ExecuteSql("insert into t_bd_item_info (item_no, item_name, item_clsno, item_brand, main_supcust) values ('100001', '面包', '01', '01', '0001')");
            DBHelper.ExecuteSql("insert into t_rm_vip_info (card_id, card_no, vip_name) values ('V001', '8001', '张三')");
            string day = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd");
            DBHelper.ExecuteSql("insert into t_rm_vip_acclist (flow_id, flow_no, branch_no, card_id, oper_id, ope_date, ralvibex_num, oper_type) values (1, 'SO001001', '001', 'V001', '1001', '" + day + "', 30, '0')");
            // A wholesale sheet to the member: 3 breads sold at 10.00 that cost 6.00 each.
            DBHelper.ExecuteSql("insert into t_wm_sheet_master (sheet_no, trans_no) values ('SO001001', 'SO')");
            DBHelper.ExecuteSql("insert into t_wm_sheet_detail (sheet_no, item_no, orgi_price, valid_price, real_qty, cost_price, sale_price) values ('SO001001', '100001', 10, 10, 3, 6, 10)");
            GVar.BranchNo = "001";

            DataTable rows = null;
            try
            {
                FrmVipItemSaleDetail form = new FrmVipItemSaleDetail { InvokeMethodName = "GetVipItemSaleDetail", SubReportName = "FrmVipItemSaleDetail" };
                Button search = (Button)typeof(FrmRptQuery).GetField("btnSearch", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                DataGridView grid = (DataGridView)typeof(FrmRptQuery).GetField("dgvSearch", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                Stopwatch wait = Stopwatch.StartNew();
                Timer timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    if ((search.Enabled && grid.DataSource is DataTable) || wait.Elapsed > TimeSpan.FromSeconds(20))
                    {
                        timer.Stop();
                        rows = grid.DataSource as DataTable;
                        form.Close();
                    }
                };
                form.Shown += (s, e) =>
                {
                    TillModuleSession.Click(search);
                    timer.Start();
                };
                Application.Run(form);
                timer.Dispose();
            }
            finally
            {
                foreach (string t in tables)
                    try { DBHelper.ExecuteSql("drop table " + t); } catch (Exception) { }
            }

            Assert.NotNull(rows);
            DataRow row = Assert.Single(rows.Rows.Cast<DataRow>());
            Assert.Equal(30m, Convert.ToDecimal(row["sale_money"]));
            Assert.Equal(18m, Convert.ToDecimal(row["cost_amt"]));
        }

        [Fact]
        public void BrandCommissionRateBoxTakesAFractionTyped()
        {
            Assert.True(fixture.Connected);
            FrmWsmOperCommPpSummary form = new FrmWsmOperCommPpSummary { InvokeMethodName = "GetWsmOperCommPpSummary", SubReportName = "FrmWsmOperCommPpSummary" };
            Control rate = (Control)typeof(FrmWsmOperCommPpSummary).GetField("txtRate", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            string typed = null;
            form.Shown += (s, e) =>
            {
                // 提成比率 (0.00) cleared and 5% typed as 0.05.
                TillModuleSession.Click(rate);
                TillModuleSession.Press("End");
                for (int i = 0; i < 6; i++)
                    TillModuleSession.Press("BackSpace");
                TillModuleSession.Type("0.05");
                typed = rate.Text;
                form.Close();
            };
            Application.Run(form);

            Assert.Equal("0.05", typed);
        }
    }
}
