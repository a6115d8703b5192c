using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Enterprise.Tests.Middleware;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Trade.Detail;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Microsoft.WinControls;
using Microsoft.WinControls.Common;
using Xunit;
using TradeMain = Evmetor.Client.WinApps.POS.SmartPos.Modules.Trade.FrmMain;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 账单: a press on a bill's 查看 (a hot area of the grid's rich-label cell, raised by 022
    /// DataGridViewEx as a button click) opens the bill's detail.
    /// </summary>
    public class BillDetailTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public BillDetailTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        private static void ViewBill(Form _module, List<string> _seen)
        {
            _seen.Add("sold " + TillModuleSession.SellInCash());
            var trade = (TradeMain)TillModuleSession.Open("trade");
            var grid = trade.dg;
            TillModuleSession.PumpUntil(() => grid.Rows.Count > 0);
            var cell = grid.Rows[0].Cells["ItemName"];
            grid.Refresh();
            TillModuleSession.Pump(300);
            HotArea area = cell.GetHotAreas()?.FirstOrDefault();
            _seen.Add("area " + area?.Action);
            if (area == null)
                return;
            TillModuleSession.OnModal = f =>
            {
                var detail = f as FrmDetail;
                if (detail == null)
                    return false;
                _seen.Add("detail " + detail.SaleData.SaleAmount.ToString("0.00") + " " + string.Join(",", detail.SaleData.ItemList.Select(i => i.ItemName)));
                TillModuleSession.OnModal = null;
                detail.DialogResult = DialogResult.Cancel;
                return true;
            };
            var down = new DataGridViewCellMouseEventArgs(cell.ColumnIndex, cell.RowIndex, area.Bounds.X + area.Bounds.Width / 2, area.Bounds.Y + area.Bounds.Height / 2,
                new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            TillModuleSession.Call(grid, "OnCellMouseDown", down);
            TillModuleSession.OnModal = null;
        }

        [Fact]
        public void ViewOpensTheBillsDetail()
        {
            var seen = TillModuleSession.Start(fixture, "saleDefault", typeof(BillDetailTests), nameof(ViewBill));
            Assert.Equal(new[] { "sold 30.00", "area detail", "detail 30.00 宫保鸡丁,米饭" }, seen.Take(3));
        }
    }
}
