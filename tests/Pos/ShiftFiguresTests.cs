using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Enterprise.Tests.Middleware;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.TransferShift.Reports;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.TransferShift;
using Xunit;
using ShiftMain = Evmetor.Client.WinApps.POS.SmartPos.Modules.TransferShift.FrmMain;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 报表 and 交班 show the sales of the shift when they open: the bills, the category sales.
    /// </summary>
    public class ShiftFiguresTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public ShiftFiguresTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        private static void ShowFigures(Form _module, List<string> _seen)
        {
            _seen.Add("sold " + TillModuleSession.SellInCash());
            var report = TillModuleSession.Open("report");
            var main = TillModuleSession.Field(report, "main");
            _seen.Add("report " + Bills((TransferReport)TillModuleSession.Field(TillModuleSession.Field(main, "summary"), "report")));
            var categories = ((DataGridView)TillModuleSession.Field(TillModuleSession.Field(main, "detail"), "dg")).DataSource as List<CategorySaleData>;
            _seen.Add("categories " + string.Join(",", categories.Select(c => c.PayAmt.ToString("0.00"))));
            var shift = (ShiftMain)TillModuleSession.Open("transferShift");
            TillModuleSession.PumpUntil(() => shift.IsInited);
            _seen.Add("handover " + Bills(shift.transferReport));
        }

        private static string Bills(TransferReport _report)
        {
            var row = _report.lvReport.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == "账单数");
            return row == null ? "" : row.SubItems[1].Text;
        }

        [Fact]
        public void ReportAndHandoverShowTheShiftsSales()
        {
            Assert.Equal(new[] { "sold 30.00", "report 1", "categories 28.00,2.00", "handover 1" },
                TillModuleSession.Start(fixture, "saleDefault", typeof(ShiftFiguresTests), nameof(ShowFigures)));
        }
    }
}
