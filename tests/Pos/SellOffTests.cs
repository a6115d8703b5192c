using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Enterprise.Tests.Middleware;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.SellOff.SetQuantity;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff;
using Microsoft.WinControls.Default.ScrollNavigate;
using Xunit;
using SaleMain = Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.FrmMain;
using SellOffMain = Evmetor.Client.WinApps.POS.SmartPos.Modules.SellOff.Index.FrmMain;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 沽清 (signed in online: the count goes to the cloud first): the module opens (it hung while
    /// its two divider lines fought their docking), a tapped category lists its dishes (dishes
    /// without a picture too), a tapped dish gets a remaining count (FrmSetQuantity) and is listed;
    /// the fast sale then takes it only as often as the count allows.
    /// </summary>
    public class SellOffTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public SellOffTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        private static void LimitAndSell(SellOffMain _sellOff, List<string> _seen)
        {
            var list = _sellOff.chooseView.chooseList;
            // The cashier taps the first category (热菜) to list its dishes.
            ((ScrollNavigatorEx)TillModuleSession.Field(list, "navigator")).SetCurrentItem(0, true);
            TillModuleSession.PumpUntil(() => Dishes(list.dg).Any());
            _seen.Add(string.Join(",", Dishes(list.dg).Select(c => ((ItemData)c.Value).ItemName)));
            TillModuleSession.OnModal = f =>
            {
                var quantity = f as FrmSetQuantity;
                if (quantity == null || quantity.DialogResult != DialogResult.None)
                    return false;
                quantity.txtRemainQuantity.Text = "1";
                TillModuleSession.Call(quantity, "Confirm");
                return true;
            };
            list.dg.CurrentCell = Dishes(list.dg).First(c => ((ItemData)c.Value).ItemName == "宫保鸡丁");
            TillModuleSession.Call(list, "dg_afterCellMouseDownClick", list.dg, null, null);
            TillModuleSession.OnModal = null;
            _seen.AddRange(_sellOff.chooseView.cart.cartList.dg.Rows.Cast<DataGridViewRow>().Select(r => r.DataBoundItem as SellOffData)
                .Select(d => "sold off " + d.ItemName + " " + d.RemainQuantity.ToString("0")));

            // The fast sale takes the dish only as often as its count allows.
            var sale = (SaleMain)TillModuleSession.Open("saleDefault");
            var saleList = sale.chooseView.chooseList;
            var grid = (DataGridView)TillModuleSession.Field(saleList, "dg");
            TillModuleSession.PumpUntil(() => Dishes(grid).Any());
            for (int i = 0; i < 2; i++)
            {
                grid.CurrentCell = Dishes(grid).First(c => ((ItemData)c.Value).ItemName == "宫保鸡丁");
                TillModuleSession.Call(saleList, "dg_afterCellMouseDownClick", grid, null, null);
                TillModuleSession.Pump(300);
            }
            _seen.Add("cart " + sale.Bean.SaleOrder.ItemList.Sum(item => item.SaleQuantity).ToString("0"));
        }

        private static IEnumerable<DataGridViewCell> Dishes(DataGridView _grid)
        {
            return _grid.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Where(c => c.Value is ItemData);
        }

        [Fact]
        public void ADishWithARemainingCountSellsNoMoreThanIt()
        {
            Assert.Equal(new[] { "米饭,宫保鸡丁", "sold off 宫保鸡丁 1", "prompt FrmPrompt 宫保鸡丁数量不足！ 确定 取消", "cart 1" },
                TillModuleSession.Start(fixture, "sellOff", typeof(SellOffTests), nameof(LimitAndSell), true));
        }
    }
}
