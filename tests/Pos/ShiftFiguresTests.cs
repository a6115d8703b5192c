using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Enterprise.Tests.Middleware;
using Xunit;
using TransferShiftMain = Evmetor.Client.WinApps.POS.SmartPos.Modules.TransferShift.FrmMain;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 报表 and 交班, opened from the left bar after a sale, show the day's figures on the screen: the
    /// bills and their amount (营业概况), the category sales (营业数据); 交班's 查询 takes the period of its header.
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
            var report = TillModuleSession.Menu("report");
            TillModuleSession.Pump(1000);
            _seen.AddRange(TillModuleSession.Shown(report).Select(t => "report " + t));
            var shift = TillModuleSession.Menu("transferShift");
            TillModuleSession.Pump(1000);
            _seen.AddRange(TillModuleSession.Shown(shift).Select(t => "handover " + t));
        }

        [Fact]
        public void ReportAndHandoverShowTheShiftsSales()
        {
            var seen = TillModuleSession.Start(fixture, "saleDefault", typeof(ShiftFiguresTests), nameof(ShowFigures));
            Assert.Equal("sold 30.00", seen[0]);
            // 营业概况 and 营业数据 (the dishes sold), each figure shown once: no second, empty set of panels.
            foreach (string shown in new[] { "report 营业概况", "report 账单数 1 30.00", "report 现金 1 30.00", "report 营业数据", "report 宫保鸡丁 1.0000 28.00", "report 米饭 1.0000 2.00", "handover 账单数 1 30.00" })
                Assert.Single(seen, shown);
            Assert.Single(seen, t => t.StartsWith("report 账单数"));
            // Cash on the cloud's pay modes is received income.
            Assert.Single(seen, t => System.Text.RegularExpressions.Regex.IsMatch(t, "^report 已收营业收入 +30.00$"));
            Assert.Single(seen, t => System.Text.RegularExpressions.Regex.IsMatch(t, "^report 未收营业收入 +0.00$"));
        }

        private static void QueryALaterPeriod(Form _module, List<string> _seen)
        {
            _seen.Add("sold " + TillModuleSession.SellInCash());
            var shift = (TransferShiftMain)TillModuleSession.Menu("transferShift");
            var header = shift.header;
            var search = header.btnSearch;
            _seen.Add("search " + search.Text + " inside " + header.ClientRectangle.Contains(search.Bounds)
                + " on top " + (header.GetChildAtPoint(new Point(search.Left + search.Width / 2, search.Top + search.Height / 2)) == search));
            // A period after the sale: the year of 结束时间 up two, that of 开始时间 up one (a click on the year, then the key Up).
            foreach (var date in new[] { header.dtpTo, header.dtpTo, header.dtpFrom })
            {
                TillModuleSession.Click(date, new Point(12, date.Height / 2));
                TillModuleSession.Press("Up");
            }
            TillModuleSession.Click(search);
            TillModuleSession.Pump(1000);
            _seen.AddRange(TillModuleSession.Shown(shift).Select(t => "handover " + t));
        }

        [Fact]
        public void HandoverQueriesTheHeadersPeriodOnTheFirstOpen()
        {
            var seen = TillModuleSession.Start(fixture, "saleDefault", typeof(ShiftFiguresTests), nameof(QueryALaterPeriod));
            Assert.Equal("sold 30.00", seen[0]);
            Assert.Equal("search 查询 inside True on top True", seen[1]);
            // 查询 took the period after the sale: its bill left the figures.
            Assert.Single(seen, "handover 账单数 0 0.00");
            Assert.DoesNotContain(seen, t => t.StartsWith("prompt "));
        }
    }
}
