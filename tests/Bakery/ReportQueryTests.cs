using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.Modules.Rpt;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.DAL;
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
    }
}
