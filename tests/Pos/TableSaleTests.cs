using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Enterprise.Tests.Middleware;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.OpenDesk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Npgsql;
using Xunit;
using DeskMain = Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index.FrmMain;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 桌台: the module lists the area's tables (with today's bookings, 041 DeskSubDao); a table is
    /// opened with its guests (FrmOpen) and its order is stored.
    /// </summary>
    public class TableSaleTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public TableSaleTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        private static void OpenTable(DeskMain _desks, List<string> _seen)
        {
            var grid = _desks.defaultView.deskList.dg;
            TillModuleSession.PumpUntil(() => grid.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Any(c => c.Value is DeskData));
            var cells = grid.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Where(c => c.Value is DeskData).ToList();
            _seen.Add(string.Join(",", cells.Select(c => ((DeskData)c.Value).DeskName)));
            grid.CurrentCell = cells[1];
            TillModuleSession.Pump(300);
            _seen.Add("table " + _desks.Bean.DeskData.DeskName);
            // The open dialog takes three guests; the dishes dialog that follows is left.
            bool confirmed = false;
            TillModuleSession.OnModal = f =>
            {
                var open = f as FrmOpen;
                if (open != null && confirmed)
                    return false;
                if (open == null && !(f is Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.CookBook.FrmCookBook))
                    return false;
                if (open == null)
                {
                    _seen.Add("then " + f.GetType().Name);
                    f.DialogResult = DialogResult.Cancel;
                    f.Visible = false;
                    return true;
                }
                confirmed = true;
                ((Microsoft.WinControls.Default.TextBoxUC)TillModuleSession.Field(open, "txtConsumer")).Text = "3";
                TillModuleSession.Call(open, "Confirm");
                return true;
            };
            _desks.defaultView.detail.leftPanel.Open();
            TillModuleSession.OnModal = null;
            using (var conn = new NpgsqlConnection(TillModuleSession.ConnectionString))
            {
                conn.Open();
                _seen.Add("guests " + new NpgsqlCommand("select string_agg(ConsumerCount::text, ',') from BillInfo", conn).ExecuteScalar());
                _seen.Add("in use " + new NpgsqlCommand("select string_agg(Name || ' ' || UseState, ',') from Tables where coalesce(UseState, 0) <> 0", conn).ExecuteScalar());
            }
        }

        [Fact]
        public void TablesAreListedAndOneIsOpenedWithItsGuests()
        {
            Assert.Equal(new[] { "A1,A2,A3,A4", "table A2", "then FrmCookBook", "guests 3", "in use A2 9" },
                TillModuleSession.Start(fixture, "saleDesk", typeof(TableSaleTests), nameof(OpenTable)));
        }
    }
}
