using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Enterprise.Tests.Middleware;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.CookBook;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.OpenDesk;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.SelectDesk;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.SelectMutilOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.OtherSetting;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SQLite;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using Microsoft.WinControls;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.CheckBoxList;
using Newtonsoft.Json.Linq;
using Npgsql;
using Xunit;
using DeskMain = Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index.FrmMain;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 桌台: the module lists the area's tables (with today's bookings, 041 DeskSubDao); a table is
    /// opened with its guests (FrmOpen), two dishes are ordered (FrmCookBook) and sent to the
    /// kitchen, urged, paid in cash from the quick pay bar (online: the checkout's upload hands the
    /// desks' states to the cloud stand-in), and the table is cleared; an open
    /// table's order is transferred to another table (转桌), and a second table is joined to an
    /// open table's order (并桌) and the joined order is paid in cash.
    /// </summary>
    public class TableSaleTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public TableSaleTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        private static string Query(string _sql)
        {
            using (var conn = new NpgsqlConnection(TillModuleSession.ConnectionString))
            {
                conn.Open();
                return Convert.ToString(new NpgsqlCommand(_sql, conn).ExecuteScalar());
            }
        }

        /// <summary>The tile of the table _name in a table grid.</summary>
        private static DataGridViewCell Tile(DataGridView _grid, string _name)
        {
            TillModuleSession.PumpUntil(() => _grid.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Any(c => (c.Value as DeskData)?.DeskName == _name));
            return _grid.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).First(c => (c.Value as DeskData)?.DeskName == _name);
        }

        /// <summary>Clicks a cell of a grid where it is shown.</summary>
        private static void ClickCell(DataGridView _grid, DataGridViewCell _cell)
        {
            var bounds = _grid.GetCellDisplayRectangle(_cell.ColumnIndex, _cell.RowIndex, false);
            TillModuleSession.Click(_grid, new System.Drawing.Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2));
        }

        /// <summary>Clicks the key _code of a number pad.</summary>
        private static void ClickKey(Control _keyboard, string _code)
        {
            TillModuleSession.Click(TillModuleSession.Controls(_keyboard).First(c => _code.Equals(c.Tag) && c.Visible));
        }

        /// <summary>Clicks the free table _name's tile: 开台 with three guests (typed into 人数, the number pad's 确定), then the two dishes and 下单.</summary>
        private static void OpenTable(DeskMain _desks, string _name, List<string> _seen)
        {
            var grid = _desks.defaultView.deskList.dg;
            var tile = Tile(grid, _name);
            _seen.Add(string.Join(",", grid.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Select(c => (c.Value as DeskData)?.DeskName).Where(n => n != null)));
            bool opened = false, ordered = false, saved = false;
            TillModuleSession.OnModal = f =>
            {
                var open = f as FrmOpen;
                var cookBook = f as FrmCookBook;
                if (open != null && !opened)
                {
                    opened = true;
                    _seen.Add("open " + _name);
                    var keyboard = (Control)TillModuleSession.Field(open, "keyBoard");
                    open.BeginInvoke(new Action(() => { TillModuleSession.Click((Control)TillModuleSession.Field(open, "txtConsumer")); TillModuleSession.Type("3"); ClickKey(keyboard, "enter"); }));
                    return true;
                }
                if (cookBook == null || ordered)
                    return open != null ? open.DialogResult == DialogResult.None : cookBook != null && !saved;
                ordered = true;
                cookBook.BeginInvoke(new Action(() =>
                {
                    var dishes = (DataGridView)TillModuleSession.Field(cookBook.innerForm.chooseView.chooseList, "dg");
                    TillModuleSession.PumpUntil(() => dishes.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Any(c => c.Value is ItemData));
                    foreach (var dish in dishes.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Where(c => c.Value is ItemData).ToList())
                        ClickCell(dishes, dish);
                    _seen.Add("cart " + string.Join(",", TillModuleSession.Shown(cookBook.innerForm.chooseView.cart.cartList.dg)));
                    TillModuleSession.Click((Control)TillModuleSession.Field(cookBook, "btnSave"));
                    saved = true;
                }));
                return true;
            };
            ClickCell(grid, tile);
            TillModuleSession.PumpUntil(() => ordered && !Application.OpenForms.OfType<FrmCookBook>().Any());
            TillModuleSession.OnModal = null;
            TillModuleSession.Pump(500);
        }

        /// <summary>Clicks a button of the table's action bar.</summary>
        private static void ClickAction(DeskMain _desks, string _button)
        {
            TillModuleSession.Click((Control)TillModuleSession.Field(_desks.defaultView.detail.leftPanel, _button));
        }

        /// <summary>Clicks the 现金 tile of the quick pay bar under the table's order.</summary>
        private static void PayInCash(DeskMain _desks)
        {
            var payModes = (CheckBoxListEx)TillModuleSession.Field(TillModuleSession.Field(_desks.defaultView.detail.footer, "quickPayView"), "ckList");
            TillModuleSession.Click(TillModuleSession.Controls(payModes).OfType<CheckBoxEx>().First(c => ((PayModeData)c.Data).PayModeCode == "CAS"));
            TillModuleSession.Pump(500);
        }

        private static void SellAtTable(DeskMain _desks, List<string> _seen)
        {
            // The store clears its tables by hand after checkout (其他: 自动清台 off).
            new OtherSettingProxy("AutoClearDesk") { AutoClearDesk = false }.Save();
            OpenTable(_desks, "A2", _seen);
            _seen.Add("guests " + Query("select string_agg(ConsumerCount::text, ',') from BillInfo"));
            _seen.Add("ordered " + Query("select string_agg(ItemName || ' ' || ProgressState, ',' order by RowNo) from SaleFlows"));
            _seen.Add("in use " + Query("select string_agg(Name || ' ' || UseState, ',') from Tables where coalesce(UseState, 0) <> 0"));
            ClickAction(_desks, "btnUrge");
            _seen.Add("urged " + Query("select string_agg(ItemName || ' ' || ProgressState, ',' order by RowNo) from SaleFlows"));
            PayInCash(_desks);
            // The paid bill leaves the open orders for the till's sales.
            _seen.Add("paid " + Query("select count(*) from BillInfo") + " open, sold " + Query("select string_agg(SaleMoney::text, ',') from OffBillInfo"));
            _seen.Add("after pay " + Query("select string_agg(Name || ' ' || UseState, ',') from Tables where coalesce(UseState, 0) <> 0"));
            // The cashier picks the paid table in the reloaded list and clears it.
            var grid = _desks.defaultView.deskList.dg;
            ClickCell(grid, Tile(grid, "A2"));
            ClickAction(_desks, "btnClear");
            _seen.Add("cleared " + Query("select string_agg(Name || ' ' || UseState, ',') from Tables where coalesce(UseState, 0) <> 0"));
            // The checkout's one-off upload (043 DataExchangeProxy.UploadData: ten tasks, 5 s apart)
            // ends before the till's domain is unloaded, which Mono can't do during its HTTP calls.
            TillModuleSession.Pump(55000);
        }

        /// <summary>In the table dialog (FrmSelectDesk): notes the tables offered, clicks _name's tile and 确定.</summary>
        private static bool PickTable(Form _form, string _name, List<string> _seen, ref bool _picked)
        {
            var select = _form as FrmSelectDesk;
            if (select == null || _picked)
                return select != null && select.DialogResult == DialogResult.None;
            _picked = true;
            var grid = ((SelectDeskList)TillModuleSession.Field(select, "deskList")).dg;
            var tile = Tile(grid, _name);
            _seen.Add("offered " + string.Join(",", grid.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Select(c => (c.Value as DeskData)?.DeskName).Where(n => n != null)));
            select.BeginInvoke(new Action(() => { ClickCell(grid, tile); TillModuleSession.Click((Control)TillModuleSession.Field(select, "btnConfirm")); }));
            return true;
        }

        private static void TransferTable(DeskMain _desks, List<string> _seen)
        {
            OpenTable(_desks, "A2", _seen);
            // 转桌 to A3, picked in the table dialog.
            bool picked = false;
            TillModuleSession.OnModal = f => PickTable(f, "A3", _seen, ref picked);
            ClickAction(_desks, "btnTransferDesk");
            TillModuleSession.OnModal = null;
            // The desk states' background upload (DeskList.UploadData: three cloud sign-in tries 1 s
            // apart, then its HTTP post) ends before the till's domain is unloaded (Mono hangs then).
            TillModuleSession.Pump(5000);
            _seen.Add("order at " + Query("select string_agg(t.Name, ',') from TableBill b join Tables t on t.Id = b.DeskId"));
        }

        /// <summary>Clicks the row's button _action in the strip the row shows under its dish once it is clicked.</summary>
        private static void ClickRowButton(DataGridView _grid, string _dish, string _action)
        {
            var cell = _grid.Rows.Cast<DataGridViewRow>().First(r => ((SaleItemData)r.DataBoundItem).ItemName == _dish).Cells["ItemName"];
            var bounds = _grid.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, false);
            if (!(cell.GetHotAreas() ?? new List<HotArea>()).Any(a => a.Action == _action))
            {
                TillModuleSession.Click(_grid, new System.Drawing.Point(bounds.X + 60, bounds.Y + 10));
                TillModuleSession.Pump(300);
                bounds = _grid.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, false);
            }
            var button = cell.GetHotAreas().First(a => a.Action == _action).Bounds;
            TillModuleSession.Click(_grid, new System.Drawing.Point(bounds.X + button.X + button.Width / 2, bounds.Y + button.Y + button.Height / 2));
        }

        /// <summary>Notes a prompt's text and clicks its 确认 (a reason asked for is typed first).</summary>
        private static bool Confirm(Form _form, List<string> _seen, HashSet<Form> _handled)
        {
            var confirm = _form as FrmConfirmDialog;
            if (confirm == null || !_handled.Add(confirm))
                return confirm != null;
            _seen.Add("asked " + confirm.lblPrompt.Text);
            confirm.BeginInvoke(new Action(() =>
            {
                if (confirm is FrmInputDescription reason)
                {
                    TillModuleSession.Click(reason.txtValue);
                    TillModuleSession.Type("cold");
                }
                TillModuleSession.Click(confirm.btnConfirm);
            }));
            return true;
        }

        private static void ReturnADish(DeskMain _desks, List<string> _seen)
        {
            // The till prints its kitchen tickets itself (主收银): a 副收银 with no master fails the return's ticket.
            var role = new SQLiteSyncSaleProxy();
            role.SyncSaleType = SyncSaleType.Server;
            try
            {
                ReturnADishAsMaster(_desks, _seen);
            }
            finally
            {
                role.SyncSaleType = SyncSaleType.Client;
            }
        }

        private static void ReturnADishAsMaster(DeskMain _desks, List<string> _seen)
        {
            OpenTable(_desks, "A2", _seen);
            // 退菜 on 米饭: the row's 退菜 button in the table's dish list; one portion is only confirmed.
            var grid = _desks.defaultView.detail.cartList.dg;
            var handled = new HashSet<Form>();
            TillModuleSession.OnModal = f => Confirm(f, _seen, handled);
            // The order's footer as the return leaves it (the table's timed refresh lists the order the table held before).
            var footer = TillModuleSession.Controls((Control)TillModuleSession.Field(_desks.defaultView.detail.cartList, "summaryPanel")).OfType<Label>().First();
            var footers = new List<string>();
            footer.TextChanged += (s, e) => footers.Add(footer.Text);
            // The table's order is listed without its update time (041 desk-orders), so the first
            // press reloads it and asks to press again.
            for (int press = 0; press < 2; press++)
            {
                ClickRowButton(grid, "米饭", "return");
                TillModuleSession.Pump(1000);
            }
            _seen.Add("footer " + (footers.FirstOrDefault(t => t.Contains("原价:28.00")) ?? string.Join(",", footers)));
            TillModuleSession.Pump(500);
            _seen.Add("flows " + Query("select string_agg(ItemName || ' ' || SaleQty::numeric(9,0) || ' ' || coalesce(ReturnSaleQty, 0)::numeric(9,0) || ' ' || ProgressState || ' ' || SaleMoney::numeric(9,2), ',' order by RowNo) from SaleFlows"));
            _seen.Add("bill " + Query("select string_agg(SaleMoney::text, ',') from BillInfo"));
            _seen.Add("log " + Query("select string_agg(ItemName || ' ' || Qty, ',') from ReturnItemLogs where BillNo in (select BillNo from BillInfo)"));
            // 整单退菜 returns the rest of the order, with the reason typed.
            ClickAction(_desks, "btnReturn");
            TillModuleSession.Pump(1000);
            TillModuleSession.OnModal = null;
            _seen.Add("whole " + Query("select count(*) from BillInfo") + " open, flows " + Query("select string_agg(ItemName || ' ' || coalesce(ReturnSaleQty, 0)::numeric(9,0) || ' ' || ProgressState, ',' order by RowNo) from SaleFlows"));
            _seen.Add("log " + Query("select string_agg(ItemName || ' ' || Qty || ' ' || Type, ',' order by ItemName) from ReturnItemLogs"));
            _seen.Add("in use " + Query("select string_agg(Name || ' ' || UseState, ',') from Tables where coalesce(UseState, 0) <> 0"));
            TillModuleSession.Pump(5000);
        }

        private static void ReturnAMobileOrder(DeskMain _desks, List<string> _seen)
        {
            var role = new SQLiteSyncSaleProxy();
            role.SyncSaleType = SyncSaleType.Server;
            try
            {
                OpenTable(_desks, "A2", _seen);
                // The table's order came from the mobile ordering (FromType 155); the cashier picks the table again.
                Query("update BillInfo set FromType = 155");
                var grid = _desks.defaultView.deskList.dg;
                ClickCell(grid, Tile(grid, "A2"));
                // 整单退菜 with the reason typed: the mobile side's rejection fails (no mobile server here) and its retry is not taken.
                var handled = new HashSet<Form>();
                TillModuleSession.OnModal = f => Confirm(f, _seen, handled);
                ClickAction(_desks, "btnReturn");
                TillModuleSession.Pump(1000);
                TillModuleSession.OnModal = null;
                _seen.Add("whole " + Query("select count(*) from BillInfo") + " open, flows " + Query("select string_agg(ItemName || ' ' || coalesce(ReturnSaleQty, 0)::numeric(9,0) || ' ' || ProgressState, ',' order by RowNo) from SaleFlows"));
                TillModuleSession.Pump(5000);
            }
            finally
            {
                role.SyncSaleType = SyncSaleType.Client;
            }
        }

        private static void MergeTables(DeskMain _desks, List<string> _seen)
        {
            // A2's order is moved to A3 (转桌), then A1 is joined to it (并桌).
            TransferTable(_desks, _seen);
            var grid = _desks.defaultView.deskList.dg;
            ClickCell(grid, Tile(grid, "A3"));
            // 并桌: the dialog's 加桌 picks A1 in the table dialog, then the number pad's 确定.
            bool added = false, picked = false, joined = false, confirmed = false;
            TillModuleSession.OnModal = f =>
            {
                var open = f as FrmOpen;
                if (open == null)
                    return PickTable(f, "A1", _seen, ref picked);
                if (!added)
                {
                    added = true;
                    open.BeginInvoke(new Action(() => { TillModuleSession.Click((Control)TillModuleSession.Field(open, "btnAdd")); joined = true; }));
                }
                else if (joined)
                {
                    joined = false;
                    open.BeginInvoke(new Action(() => { ClickKey((Control)TillModuleSession.Field(open, "keyBoard"), "enter"); confirmed = true; }));
                }
                // A dialog that 确定 left open (its error shown) is noted and closed: the test fails, not hangs.
                return !confirmed || open.DialogResult != DialogResult.None;
            };
            ClickAction(_desks, "btnAdd");
            TillModuleSession.PumpUntil(() => confirmed && !Application.OpenForms.OfType<FrmOpen>().Any());
            TillModuleSession.OnModal = null;
            // As after 转桌, the desk states' upload ends first.
            TillModuleSession.Pump(5000);
            // One order (A2's, with its dishes) holds both tables, A3 (where it was moved) as the master.
            _seen.Add(Query("select count(*) from BillInfo") + " order at " + Query("select string_agg(t.Name || ' ' || b.IsMaster, ',' order by t.Name) from TableBill b join Tables t on t.Id = b.DeskId")
                + ", dishes " + Query("select count(*) from SaleFlows f join TableBill b on b.OrderNo = f.BillNo where b.IsMaster = '1'"));
            _seen.Add("in use " + Query("select string_agg(Name || ' ' || UseState, ',' order by Name) from Tables where coalesce(UseState, 0) <> 0"));
            // 现金 on A3 settles the joined order (其他: 自动清台 on, as shipped): the dialog of the
            // orders to settle (A3's ticked), 确定.
            new OtherSettingProxy("AutoClearDesk") { AutoClearDesk = true }.Save();
            ClickCell(grid, Tile(grid, "A3"));
            bool settled = false, paid = false;
            TillModuleSession.OnModal = f =>
            {
                var orders = f as FrmSelectDeskOrderMutil;
                if (orders == null || settled)
                    return orders != null && !paid;
                settled = true;
                _seen.Add("settle " + orders.Title);
                orders.BeginInvoke(new Action(() => { TillModuleSession.Click((Control)TillModuleSession.Field(orders, "btnConfirm")); paid = true; }));
                return true;
            };
            PayInCash(_desks);
            TillModuleSession.PumpUntil(() => paid && !Application.OpenForms.OfType<FrmSelectDeskOrderMutil>().Any());
            TillModuleSession.OnModal = null;
            TillModuleSession.Pump(1000);
            _seen.Add("paid " + Query("select count(*) from BillInfo") + " open, sold " + Query("select string_agg(SaleMoney::text, ',') from OffBillInfo")
                + ", dishes " + Query("select string_agg(ItemName, ',' order by ItemName) from OffSaleFlows where BillNo in (select BillNo from OffBillInfo)"));
            _seen.Add("after pay " + Query("select string_agg(Name || ' ' || UseState, ',' order by Name) from Tables where coalesce(UseState, 0) <> 0"));
            // As after the first checkout, its upload ends before the domain is unloaded.
            TillModuleSession.Pump(55000);
        }

        [Fact]
        public void ATableIsOpenedOrderedUrgedPaidInCashAndCleared()
        {
            NoOrders();
            // Online: the checkout's upload sends the desks' states (044 UploadDataService.UploadDesk), which the cloud holds.
            var seen = TillModuleSession.Start(fixture, "saleDesk", typeof(TableSaleTests), nameof(SellAtTable), true,
                _cloud => "cloud " + string.Join(",", ((IDictionary<string, JObject>)TillModuleSession.Field(_cloud, "_desks")).Values.Select(d => d["DeskCode"] + " " + d["UseState"]).OrderBy(d => d)));
            // Progress 2: the kitchen ticket is out; 5: urged. Table state 1: in use; 2: to be cleared.
            Assert.Equal(new[] { "A1,A2,A3,A4", "open A2", Cart, "guests 3", "ordered 宫保鸡丁 2,米饭 2", "in use A2 1", "urged 宫保鸡丁 5,米饭 5",
                "paid 0 open, sold 30.00", "after pay A2 2", "cleared ", "cloud A1 0,A2 0,A3 0,A4 0" }, seen);
        }

        [Fact]
        public void AnOpenTablesOrderIsTransferredToAnother()
        {
            NoOrders();
            Assert.Equal(new[] { "A1,A2,A3,A4", "open A2", Cart, "offered A1,A3,A4", "order at A3" },
                TillModuleSession.Start(fixture, "saleDesk", typeof(TableSaleTests), nameof(TransferTable)));
        }

        [Fact]
        public void ADishIsReturnedFromAnOpenTablesOrder()
        {
            NoOrders();
            // Progress 6: returned; the row stays with no quantity left, and the bill and the order's footer lose its price.
            // 整单退菜 then returns the order (log type 1; the row's return is type 2) and frees the table.
            Assert.Equal(new[] { "A1,A2,A3,A4", "open A2", Cart, "asked 原订单已被修改，现已加载最新订单，请重新操作", "asked 该菜品将会删除！真的要退吗？",
                "footer 数量:1  原价:28.00  优惠:0.00  应收:28.00", "flows 宫保鸡丁 1 0 2 28.00,米饭 0 1 6 0.00", "bill 28.00", "log 米饭 1.00",
                "asked 请输入退菜理由：", "whole 0 open, flows ", "log 宫保鸡丁 1.00 1,米饭 1.00 2,米饭 0.00 1", "in use " },
                TillModuleSession.Start(fixture, "saleDesk", typeof(TableSaleTests), nameof(ReturnADish)));
        }

        [Fact]
        public void AMobileOrderWhoseRejectionIsNotMadeStaysOpen()
        {
            NoOrders();
            Assert.Equal(new[] { "A1,A2,A3,A4", "open A2", Cart, "asked 请输入退菜理由：", "prompt MessageBoxForm Yes No", "whole 1 open, flows 宫保鸡丁 0 2,米饭 0 2" },
                TillModuleSession.Start(fixture, "saleDesk", typeof(TableSaleTests), nameof(ReturnAMobileOrder)));
        }

        [Fact]
        public void TwoTablesAreMergedIntoOneOrderPaidInCash()
        {
            NoOrders();
            // Table state 9: the joined table is opening. The cash sale frees both tables.
            Assert.Equal(new[] { "A1,A2,A3,A4", "open A2", Cart, "offered A1,A3,A4", "order at A3", "offered A1,A2,A4", "1 order at A1 0,A3 1, dishes 2", "in use A1 9,A3 1",
                "settle 请选择要结算的单据", "paid 0 open, sold 30.00, dishes 宫保鸡丁,米饭", "after pay " },
                TillModuleSession.Start(fixture, "saleDesk", typeof(TableSaleTests), nameof(MergeTables)));
        }

        /// <summary>The cart of 单台点菜 after the two dishes as shown: 行, 数量 and 金额 of each (the name is painted, not a cell value).</summary>
        private const string Cart = "cart 1 1 28,2 1 2";

        /// <summary>The tables are free and hold no orders (the tests of the class share the till's database).</summary>
        private void NoOrders()
        {
            using (var conn = new NpgsqlConnection(fixture.ConnectionString))
            {
                conn.Open();
                new NpgsqlCommand(@"do $$ begin if to_regclass('tablebill') is not null then
                    delete from TableBill; delete from SaleFlows; delete from PayFlows; delete from BillInfo; update Tables set UseState = 0; end if; end $$", conn).ExecuteNonQuery();
            }
        }
    }
}
