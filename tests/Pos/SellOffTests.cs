using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Enterprise.Tests.Middleware;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.SellOff.SetQuantity;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Microsoft.WinControls.Default.ScrollNavigate;
using Xunit;
using SellOffMain = Evmetor.Client.WinApps.POS.SmartPos.Modules.SellOff.Index.FrmMain;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 沽清: the module opens (it hung while its two divider lines fought their docking), a tapped
    /// category lists its dishes (dishes without a picture too), and a tapped dish asks for its
    /// remaining count (FrmSetQuantity).
    /// </summary>
    public class SellOffTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public SellOffTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        private static void AskCount(SellOffMain _sellOff, List<string> _seen)
        {
            var list = _sellOff.chooseView.chooseList;
            // The cashier taps the first category (热菜) to list its dishes.
            ((ScrollNavigatorEx)TillModuleSession.Field(list, "navigator")).SetCurrentItem(0, true);
            TillModuleSession.PumpUntil(() => Dishes(list.dg).Any());
            _seen.Add(string.Join(",", Dishes(list.dg).Select(c => ((ItemData)c.Value).ItemName)));
            TillModuleSession.OnModal = f =>
            {
                var quantity = f as FrmSetQuantity;
                if (quantity == null)
                    return false;
                _seen.Add("count asked for " + quantity.SellOffData.ItemName);
                quantity.DialogResult = DialogResult.Cancel;
                return true;
            };
            list.dg.CurrentCell = Dishes(list.dg).First(c => ((ItemData)c.Value).ItemName == "宫保鸡丁");
            TillModuleSession.Call(list, "dg_afterCellMouseDownClick", list.dg, null, null);
            TillModuleSession.OnModal = null;
        }

        private static IEnumerable<DataGridViewCell> Dishes(DataGridView _grid)
        {
            return _grid.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Where(c => c.Value is ItemData);
        }

        [Fact]
        public void TheModuleListsACategorysDishesAndAsksADishsCount()
        {
            Assert.Equal(new[] { "米饭,宫保鸡丁", "count asked for 宫保鸡丁" },
                TillModuleSession.Start(fixture, "sellOff", typeof(SellOffTests), nameof(AskCount)));
        }
    }
}
