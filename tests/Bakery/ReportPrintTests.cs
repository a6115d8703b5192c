using System.Data;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.DAL;
using Enterprise.Tests.Pos;
using Xunit;

namespace Enterprise.Tests.Bakery
{
    /// <summary>
    /// Line A's report printing on the shipped database: a report run from the main menu prints
    /// through FrmReportPrint, which fills 029's CommRdlc table and loads the BaseInfo layout.
    /// </summary>
    public class ReportPrintTests : IClassFixture<NewStoreDatabaseFixture>
    {
        private readonly NewStoreTests store;

        public ReportPrintTests(NewStoreDatabaseFixture fixture)
        {
            store = new NewStoreTests(fixture);
        }

        [Fact]
        public void TheOperatorLogPrintsItsRowsFromTheMainMenu()
        {
            store.InMainWindow(main =>
            {
                DBHelper.ExecuteSql("insert into t_sys_operator_log (flow_id, oper_date, oper_id, trans_no, description, branch_no) values (1, getdate(), '1001', 'PI', N'审核', '001')");
                var rpts = NewStoreTests.Open(main, "B106");
                var report = (FrmRptQuery)NewStoreTests.Field<SplitContainer>(rpts, "splitList").Panel2.Controls[0];
                var grid = NewStoreTests.Field<DataGridView>(report, "dgvSearch");
                var search = NewStoreTests.Field<Control>(report, "btnSearch");
                NewStoreTests.Boxes(() => TillModuleSession.Click(search));
                TillModuleSession.PumpUntil(() => search.Enabled && grid.DataSource is DataTable);

                // 打印: the rows are fetched again (FrmProcessing, whose wait dialog closes each
                // time the fetch ends; one left open would hang the print) and handed to the preview.
                Microsoft.Reporting.WinForms.LocalReport printed = null;
                for (int print = 0; print < 10; print++)
                {
                    printed = null;
                    string shown = NewStoreTests.Boxes(() => TillModuleSession.Click(NewStoreTests.Field<ToolStrip>(report, "tlMain").Items["tliPrint"]), f => f is FrmReportPrint, f =>
                    {
                        printed = NewStoreTests.Field<Microsoft.Reporting.WinForms.ReportViewer>(f, "RvPrint").LocalReport;
                        // Maximized (its WindowState) as a window manager would; none runs under Xvfb.
                        f.Bounds = Screen.PrimaryScreen.Bounds;
                        TillModuleSession.Click(NewStoreTests.Field<Control>(f, "btnExit"), _pump: false);
                    });
                    Assert.True(printed != null, print + ": " + shown);
                }
                Assert.StartsWith(report.Text + "_", printed.DisplayName);
                Assert.Equal(report.Text, printed.GetParameters().Single(p => p.Name == "print_title").Values.Single());
                DataRow row = ((DataTable)printed.SubreportDataSources["ReportDB"].Value).Rows.Cast<DataRow>().Single();
                Assert.Equal("1001|PI", row["oper_id"].ToString().Trim() + "|" + row["model_name"]);
            });
        }
    }
}
