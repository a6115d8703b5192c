using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVMETOR.FOOD.Client;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.DAL;
using Enterprise.Tests.SqlServer;
using Xunit;

namespace Enterprise.Tests.FreshFood
{
    /// <summary>
    /// Line B's till on the shipped database (059 Database/isszmbalv3.sql, with its key rows), right after
    /// the dongle check and the login of 1001: opened as FrmMenu's 销售收银 opens it (Pos.FrmBackground,
    /// the first download, Pos.FrmMain) and worked through its own buttons: two items, 挂单 (hold) and
    /// again (recall), 结算 with 现金, then 退货 by the receipt (全退) with its cash refund; the till is
    /// online, so both receipts land in the server's flows. Then 数据重传 (4105) sends the till's backup
    /// of a receipt the server lacks through the upload procedures.
    /// </summary>
    public class TillSaleTests : IClassFixture<SqlServerFixture>
    {
        private const string Database = "isszmbalv3";
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        private static bool newTill = true;

        public TillSaleTests(SqlServerFixture fixture)
        {
            // A new till's folder: its start makes item.db and sale.db beside the exe (the other
            // line's till, started by other classes, keeps files of the same names there).
            if (newTill)
            {
                newTill = false;
                foreach (string file in new[] { "item.db", "sale.db" })
                    File.Delete(Path.Combine(Application.StartupPath, file));
            }
            if (!File.Exists(Path.Combine(fixture.DataDirectory, Database + ".db")))
            {
                string repo = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(TillSaleTests).Assembly.Location), "..", "..", "..", ".."));
                SqlServerStandIn.Program.LoadScript(fixture.DataDirectory, Database, Path.Combine(repo, "059_EVMETORFOODDAL", "Database", Database + ".sql"));
                DBHelper.SetSqlConn("127.0.0.1", fixture.Port, Database, "sa", "sa", "tests");
                // head office's goods, on sale by the piece
                DBHelper.ExecuteSql(@"insert into t_bd_item_info (item_no, item_name, item_subno, item_clsno, item_brand, unit_no, price, base_price, sale_price, vip_price,
                    measure_flag, main_supcust, status, display_flag, item_stock, sale_flag) values
                    ('200001', N'五花肉', '2001', '01', '01', N'斤', 12, 13, 16, 15, '0', '0001', '1', '1', '0', '0'),
                    ('200002', N'鸡蛋', '2002', '01', '01', N'斤', 4, 4.5, 5.5, 5.2, '0', '0001', '1', '1', '0', '0')");
                // member V01 of card type 01 (member price), charged 50; head office's stored-value payment (SAV) and its switch
                DBHelper.ExecuteSql(@"insert into t_rm_vip_info (card_id, card_no, card_type, vip_name, card_status, oper_id, branch_no, vip_start_date, vip_end_date,
                    sav_start_date, sav_end_date, use_num, residual_amt) values ('V01', 'V01', '01', N'会员', '0', '1001', '001006', '2020-01-01', '2099-12-31', '2020-01-01', '2099-12-31', 9999999, @amt)",
                    new System.Data.SqlClient.SqlParameter("@amt", new EVMETOR.FOOD.BLL.RMVipInfoBll().Encrypt("50")));
                DBHelper.ExecuteSql("insert into t_bd_payment_info (pay_way, pay_flag, pay_name, rate, available, status) values ('SAV', '0', N'储值卡', 1, '1', '1')");
                DBHelper.ExecuteSql("insert into t_sys_system (sys_var_id, sys_var_name, sys_var_value, branch_no) values ('pos_vip_sav', N'储值', '1', '000')");
            }
            Assert.True(DBHelper.SetSqlConn("127.0.0.1", fixture.Port, Database, "sa", "sa", "tests"));
            typeof(AppInfo).GetField("_branchNo", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, "001006");
            typeof(AppInfo).GetField("_branchType", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, "1");
            using (var background = new FrmBackground())
            {
                Assert.True((bool)typeof(FrmBackground).GetMethod("SetSysInfo", Any).Invoke(background, null));
            }
            GOper.OperId = "1001";
            GOper.FuncGrantData = null;
        }

        private static object Call(object target, string name, params object[] args)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(Any | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
                if (m != null) return m.Invoke(target, args);
            }
            throw new MissingMethodException(target.GetType().Name, name);
        }

        private static object Field(object target, string name)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any | BindingFlags.DeclaredOnly);
                if (f != null) return f.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        /// <summary>A click on a till button (its Click handlers run).</summary>
        private static void Press(Control button)
        {
            typeof(Control).GetMethod("OnClick", Any).Invoke(button, new object[] { EventArgs.Empty });
        }

        private static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c)) yield return d;
            }
        }

        /// <summary>
        /// Answers the dialogs the till opens while a button runs, as the cashier does: 退货原因 OK,
        /// Yes to 是否按单退货, the receipt number, 全退, the newest hold, 现金 in the pay window; returns the message texts.
        /// </summary>
        private static List<string> Answering(Action press, string receipt)
        {
            var shown = new List<string>();
            var timer = new Timer { Interval = 150 };
            timer.Tick += (s, e) =>
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                if (top == null || top is EVMETOR.FOOD.Client.Pos.FrmMain) return;
                timer.Stop();
                FieldInfo text = top.GetType().GetField("msgbox_text", Any);
                if (text != null)
                {
                    shown.Add((string)text.GetValue(top));
                    (top.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes") ?? top.Controls.OfType<Button>().First()).PerformClick();
                }
                else shown.Add(top.GetType().Name);
                if (top is EVMETOR.FOOD.Client.Pos.FrmReturnMemo)
                    Call(top, "btnOK_Click", null, EventArgs.Empty);
                else if (top is EVMETOR.FOOD.Client.Pos.FrmInputRetFlowNo)
                {
                    if (receipt == null)
                    {
                        top.Close();   // the receipt was refused once: no second try
                    }
                    else
                    {
                        ((Control)Field(top, "txtInput")).Text = receipt;
                        receipt = null;
                        // Enter after this tick, so that the timer answers a refusal it shows.
                        top.BeginInvoke((Action)(() => Call(top, "FrmInputRetFlowNo_KeyDown", top, new KeyEventArgs(Keys.Enter))));
                    }
                }
                else if (top is EVMETOR.FOOD.Client.Pos.FrmHungBill)
                {
                    var list = (DataGridView)Field(top, "dgvFlow");   // the newest hold is the last
                    list.CurrentCell = list.Rows[list.Rows.Count - 1].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                    Call(top, "btnOK_Click", null, EventArgs.Empty);
                }
                else if (top is EVMETOR.FOOD.Client.Pos.FrmReturnItem)
                    Call(top, "btnAllRet_Click", null, EventArgs.Empty);
                else if (top is EVMETOR.FOOD.Client.Pos.FrmPay)
                    Press((Control)Field(top, "buttonForPos1"));   // 现金
                timer.Start();
            };
            timer.Start();
            try
            {
                press();
            }
            finally
            {
                timer.Dispose();
            }
            return shown;
        }

        /// <summary>Closes the till (Yes to its question); a sale that a failed step left unpaid is dropped first,
        /// as the till refuses to close on one, so that the test fails rather than waits.</summary>
        private static void Leave(EVMETOR.FOOD.Client.Pos.FrmMain till)
        {
            ((BindingSource)Field(till, "_bindingSaleFlow")).Clear();
            Answering(() => till.Close(), null);
        }

        /// <summary>Opens 销售收银 from the menu, gives the till the screen (maximized: no window manager runs under
        /// Xvfb to give it), runs the job in it and leaves it; returns what the job threw.</summary>
        private static Exception InTill(Action<EVMETOR.FOOD.Client.Pos.FrmMain> job)
        {
            Exception failure = null;
            var open = new Timer { Interval = 200 };
            open.Tick += (s, e) =>
            {
                var till = Application.OpenForms.OfType<EVMETOR.FOOD.Client.Pos.FrmMain>().FirstOrDefault(f => f.Visible);
                if (till == null) return;
                open.Stop();
                till.Bounds = Screen.PrimaryScreen.Bounds;
                try
                {
                    job(till);
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                finally
                {
                    Leave(till);
                }
            };
            try
            {
                using (var menu = new FrmMenu())
                {
                    menu.Show();
                    open.Start();
                    Call(menu, "Menu_Click", Field(menu, "btnPOSSale"), EventArgs.Empty);
                }
            }
            finally
            {
                open.Dispose();
                EVMETOR.FOOD.Base.GConn.ChangeToLocal();
            }
            return failure;
        }

        [Fact]
        public void TwoItemsAreHeldRecalledPaidInCashAndReturnedByTheReceipt()
        {
            Exception failure = null;
            int held = -1, recalled = -1;
            List<string> returned = null;
            // The till's start uploads offline sales left in the local sale file (shared with line A's till
            // and earlier runs); this sale's receipts are the server's flows that come after it.
            Func<List<object>> flows = () => DBHelper.GetData("select distinct flow_no from t_rm_payflow").Rows.Cast<DataRow>().Select(r => r[0]).ToList();
            List<object> before = null;
            var open = new Timer { Interval = 200 };
            open.Tick += (s, e) =>
            {
                var till = Application.OpenForms.OfType<EVMETOR.FOOD.Client.Pos.FrmMain>().FirstOrDefault(f => f.Visible);
                if (till == null) return;
                open.Stop();
                try
                {
                    before = flows();
                    List<Control> controls = All(till).ToList();
                    Press(controls.First(c => "200001".Equals(c.Tag)));
                    Press(controls.First(c => "200002".Equals(c.Tag)));
                    Control hold = (Control)Field(till, "btnSaleForGdj");
                    Press(hold);
                    held = till.ListSaleFlow.Count;
                    Answering(() => Press(hold), null);   // the till's other holds are listed to choose from
                    recalled = till.ListSaleFlow.Count;
                    returned = Answering(() => Press((Control)Field(till, "btnSaleForTot")), null);
                    string receipt = flows().Except(before).Single().ToString();
                    returned.AddRange(Answering(() => Press((Control)Field(till, "btnSaleForRet")), receipt));
                    returned.AddRange(Answering(() => Press((Control)Field(till, "btnSaleForTot")), null));
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                finally
                {
                    Answering(() => till.Close(), null);   // Yes to 您确定要退出前台收银系统吗？
                }
            };
            try
            {
                using (var menu = new FrmMenu())
                {
                    menu.Show();
                    open.Start();
                    // 销售收银: the menu hides, the till's host form runs the till modally, and the menu comes back
                    Call(menu, "Menu_Click", Field(menu, "btnPOSSale"), EventArgs.Empty);
                    Assert.True(menu.Visible);
                }
            }
            finally
            {
                open.Dispose();
                EVMETOR.FOOD.Base.GConn.ChangeToLocal();   // the till went online; later tests start offline
            }
            Assert.True(failure == null, failure + " / " + string.Join(" / ", returned ?? new List<string>()));
            Assert.Equal(0, held);
            Assert.Equal(2, recalled);
            var pays = DBHelper.GetData("select flow_no, pay_way, pay_amount, sell_way from t_rm_payflow where branch_no = '001006' order by flow_no").Rows.Cast<DataRow>()
                .Where(r => !before.Contains(r["flow_no"])).ToList();
            string paid = string.Join(",", pays.Select(r => r["flow_no"] + "|" + r["pay_way"] + "|" + Convert.ToDecimal(r["pay_amount"]).ToString("0.##") + "|" + r["sell_way"]));
            Assert.True(System.Text.RegularExpressions.Regex.IsMatch(paid, @"^\d{16}\|RMB\|21\.5\|A,\d{16}\|RMB\|-21\.5\|B$"), paid + " / " + string.Join(" / ", returned));
            DataTable lines = DBHelper.GetData("select item_no, sale_qnty, sell_way from t_rm_saleflow where flow_no = @flow order by item_no",
                new System.Data.SqlClient.SqlParameter("@flow", pays[1]["flow_no"]));
            Assert.Equal(new[] { "200001|-1|B", "200002|-1|B" }, lines.Rows.Cast<DataRow>().Select(r => r["item_no"] + "|" + Convert.ToDecimal(r["sale_qnty"]).ToString("0.##") + "|" + r["sell_way"]));
        }
        [Fact]
        public void TheKeyBarsKeysRunTheirFunctionsAndExitLeavesTheTill()
        {
            Exception failure = null;
            var seen = new List<string>();
            var open = new Timer { Interval = 200 };
            open.Tick += (s, e) =>
            {
                var till = Application.OpenForms.OfType<EVMETOR.FOOD.Client.Pos.FrmMain>().FirstOrDefault(f => f.Visible);
                if (till == null) return;
                open.Stop();
                try
                {
                    var other = (Control)Field(till, "plOtherFuncEx");
                    Press((Control)Field(till, "btnSaleForOther"));
                    seen.Add("其他:" + other.Visible);
                    Press((Control)Field(till, "btnSaleForOther"));
                    seen.Add("其他:" + other.Visible);
                    foreach (string key in new[] { "btnQL", "btnQp", "btnAqp" })
                    {
                        ((Control)Field(till, "lbMessage")).Text = string.Empty;
                        Press((Control)Field(till, key));
                        seen.Add(((Control)Field(till, "lbMessage")).Text);
                    }
                    // 退出: Yes to 您确定要退出前台收银系统吗？
                    seen.AddRange(Answering(() => Press((Control)Field(till, "btnSaleForExit")), null));
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                finally
                {
                    if (till.Visible) Answering(() => till.Close(), null);
                }
            };
            try
            {
                using (var menu = new FrmMenu())
                {
                    menu.Show();
                    open.Start();
                    Call(menu, "Menu_Click", Field(menu, "btnPOSSale"), EventArgs.Empty);
                    Assert.True(menu.Visible);
                }
            }
            finally
            {
                open.Dispose();
                EVMETOR.FOOD.Base.GConn.ChangeToLocal();
            }
            Assert.True(failure == null, failure + " / " + string.Join(" / ", seen));
            Assert.Equal(new[] { "其他:True", "其他:False" }, seen.Take(2));
            Assert.DoesNotContain(string.Empty, seen.Skip(2).Take(3));
            Assert.Contains(seen.Skip(5), t => t.Contains("退出"));
        }

        [Fact]
        public void TheOtherListsCellsAreAsWideAsTheBottomKeysLieOnTheScreenAndOpenByAClick()
        {
            Exception failure = null;
            var seen = new List<string>();
            var open = new Timer { Interval = 200 };
            open.Tick += (s, e) =>
            {
                var till = Application.OpenForms.OfType<EVMETOR.FOOD.Client.Pos.FrmMain>().FirstOrDefault(f => f.Visible);
                if (till == null) return;
                open.Stop();
                try
                {
                    till.Bounds = Screen.PrimaryScreen.Bounds;   // maximized: no window manager runs under Xvfb to give it the screen
                    Enterprise.Tests.Pos.TillModuleSession.Pump(500);
                    Control key = (Control)Field(till, "btnSaleForRet");
                    Enterprise.Tests.Pos.TillModuleSession.Click((Control)Field(till, "btnSaleForOther"));
                    List<Control> cells = ((Control)Field(till, "plOtherFuncEx")).Controls.Cast<Control>().Where(c => c.Tag != null).ToList();
                    seen.Add(string.Join(",", cells.Select(c => (Math.Abs(c.Width - key.Width) <= 1 && c.Height == key.Height) + " " + key.Width).Distinct()));
                    // right of the sale list and the function column, over the item picker: the middle of every entry on the screen
                    seen.Add(string.Join(",", cells.Where(c => !Screen.PrimaryScreen.Bounds.Contains(c.PointToScreen(new System.Drawing.Point(c.Width / 2, c.Height / 2)))).Select(c => c.Tag)));
                    // 本店库存, 系统公告, 会员查询, 更改密码 (the last column), 快速调价, 帮助, 积分兑换, 会员维护 and 调货申请单 open their forms, each closed as it shows (the newest window, over any form left open before); 连秤重置 (the last row) answers
                    var closer = new Timer { Interval = 200 };
                    closer.Tick += (t, a) =>
                    {
                        Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.TopLevel && (f.Modal || f.Owner == null && f.GetType().Namespace.StartsWith("EVMETOR.FOOD.Client.")) && !(f is EVMETOR.FOOD.Client.Pos.FrmMain) && f.GetType().Name != "FrmBackground");
                        if (dialog == null) return;
                        seen.Add(dialog.GetType().Name);
                        dialog.Close();
                    };
                    closer.Start();
                    try
                    {
                        foreach (string entry in new[] { "本店库存", "系统公告", "会员查询", "更改密码", "快速调价", "帮助", "积分兑换", "会员维护", "调货申请单", "连秤重置" })
                        {
                            int count = seen.Count;
                            if (entry != "本店库存") Enterprise.Tests.Pos.TillModuleSession.Click((Control)Field(till, "btnSaleForOther"));
                            Enterprise.Tests.Pos.TillModuleSession.Click(cells.Single(c => c.Tag.ToString().Replace(" ", string.Empty) == entry));
                            if (entry == "连秤重置") seen.Add(((Control)Field(till, "lbMessage")).Text);
                            Enterprise.Tests.Pos.TillModuleSession.PumpUntil(() => seen.Count > count);
                        }
                    }
                    finally
                    {
                        closer.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                finally
                {
                    Answering(() => till.Close(), null);
                }
            };
            try
            {
                using (var menu = new FrmMenu())
                {
                    menu.Show();
                    open.Start();
                    Call(menu, "Menu_Click", Field(menu, "btnPOSSale"), EventArgs.Empty);
                }
            }
            finally
            {
                open.Dispose();
                EVMETOR.FOOD.Base.GConn.ChangeToLocal();
            }
            Assert.True(failure == null, failure + " / " + string.Join(" / ", seen));
            // each cell a bottom key's size (less the cells' seam), the key as the bar lays it on the screen (a tenth of it, less margins)
            Assert.True(seen[0].StartsWith("True ") && int.Parse(seen[0].Substring(5)) * 10 > Screen.PrimaryScreen.Bounds.Width * 9 / 10, seen[0]);
            Assert.Equal(new[] { "", "FrmQueryStock", "FrmSysMsg", "FrmQueryVip", "FrmChangePwd", "FrmChangeSalePrice", "FrmHelpInfo", "FrmPointExchange", "FrmVipInfo", "FrmSheetDY", "提示：可拿下当前商品后重新进行连续称重！" }, seen.Skip(1));
        }

        [Fact]
        public void TwoItemsStandInTheSaleGridUnderItsCaptionBarWithTheirTotal()
        {
            var seen = new List<string>();
            Exception failure = InTill(till =>
            {
                Pos.TillModuleSession.Click(All(till).First(c => "200001".Equals(c.Tag)));
                Pos.TillModuleSession.Pump(SystemInformation.DoubleClickTime);   // two taps closer than that are one double click
                Pos.TillModuleSession.Click(All(till).First(c => "200002".Equals(c.Tag)));
                var grid = (DataGridView)Field(till, "GvSaleFlow");
                var total = (Control)Field(till, "lbSaleTotalAmt");
                int height = ((System.Drawing.Size)Field(till, "_rowSize")).Height;
                seen.Add((grid.Height > ((Control)Field(till, "plSaleTitle")).Height) + " " + grid.Height);
                seen.Add(grid.DisplayedRowCount(false) + " " + string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Height == height)));
                // where the screen shows a control: its rectangle inside its parents
                Func<Control, System.Drawing.Rectangle> shown = c =>
                {
                    var r = c.RectangleToScreen(c.ClientRectangle);
                    for (Control parent = c.Parent; parent != null; parent = parent.Parent)
                        r.Intersect(parent.RectangleToScreen(parent.ClientRectangle));
                    return r;
                };
                seen.Add(total.Text + " " + (total.Visible && shown(total).Contains(total.PointToScreen(new System.Drawing.Point(total.Width / 2, total.Height / 2)))));
                // the labels that are not shown whole on the screen in the till, or that lie over another of them
                Func<string[], string> misplaced = names => string.Join(",", names.Where(n =>
                {
                    var c = (Control)Field(till, n);
                    return !c.Visible || c.FindForm() != till || c.Width == 0 || shown(c) != c.RectangleToScreen(c.ClientRectangle) || !Screen.PrimaryScreen.Bounds.Contains(shown(c))
                        || names.Any(o => o != n && shown((Control)Field(till, o)).IntersectsWith(shown(c)));
                }));
                // 数量 on the line just rung (鸡蛋 5.50): 200 of it, a total of four figures before the point
                Bakery.NewStoreTests.Boxes(() => Pos.TillModuleSession.Click((Control)Field(till, "btnSaleForNum")), f => f is EVMETOR.FOOD.Client.Pos.FrmInputNum, f => { Pos.TillModuleSession.Activate(f); Pos.TillModuleSession.Type("200\r"); });
                seen.Add(((Control)Field(till, "lbTotalAmt")).Text + " " + misplaced(new[] { "lbInput", "lbAmtTip", "lbTotalAmt" }));
                Answering(() => Pos.TillModuleSession.Click((Control)Field(till, "btnSaleForTot")), null);   // 结算 → 现金: no sale is left for the next start
                // the sale's figures beside their captions (上单号, 上单数量, 上单金额, 上单找零, 上单优惠)
                seen.Add(misplaced(new[] { "lbLastSheet", "lbLastSheetText", "lbLastQty", "lbLastQtyText", "lbLastAmt", "lbLastAmtText", "lbLastChg", "lbLastChgText", "lbLastPre", "lbLastPreText" }));
            });
            Assert.True(failure == null, failure + " / " + string.Join(" / ", seen));
            Assert.True(seen[0].StartsWith("True "), seen[0]);
            Assert.Equal("2 True,True", seen[1]);
            Assert.Equal(21.5m.ToString(EVMETOR.FOOD.Client.Pos.GParam.FormatMoney) + " True", seen[2]);
            Assert.Equal(1116m.ToString(EVMETOR.FOOD.Client.Pos.GParam.FormatMoney) + " ", seen[3]);
            Assert.Equal(string.Empty, seen[4]);
        }

        [Fact]
        public void TheMemberKeyRefusesAWrongCardTakesV01AtMemberPricesAndItsCardPays()
        {
            Exception failure = null;
            string wrong = null, boxes = null;
            decimal price = 0;
            var open = new Timer { Interval = 200 };
            open.Tick += (s, e) =>
            {
                var till = Application.OpenForms.OfType<EVMETOR.FOOD.Client.Pos.FrmMain>().FirstOrDefault(f => f.Visible);
                if (till == null) return;
                open.Stop();
                till.Bounds = Screen.PrimaryScreen.Bounds;   // maximized: no window manager runs under Xvfb to give it the screen
                try
                {
                    // 会员: the card window; a wrong card, then V01
                    boxes = Bakery.NewStoreTests.Boxes(() => Pos.TillModuleSession.Click((Control)Field(till, "btnSaleForVip")), f => f is EVMETOR.FOOD.VIP.FrmInputVip, f =>
                    {
                        var card = (Control)Field(f, "txtCardId");
                        Pos.TillModuleSession.Click(card);
                        wrong = Bakery.NewStoreTests.Boxes(() => Pos.TillModuleSession.Type("X99\r"));
                        Pos.TillModuleSession.Click(card);
                        boxes += Bakery.NewStoreTests.Boxes(() => Pos.TillModuleSession.Type("V01\r"));
                    });
                    Pos.TillModuleSession.Click(All(till).First(c => "200001".Equals(c.Tag)));
                    price = till.ListSaleFlow.Single().sale_price;
                    // 结算, then the card's key (f) in the pay window: V01's card pays the rest
                    boxes += Bakery.NewStoreTests.Boxes(() => Pos.TillModuleSession.Click((Control)Field(till, "btnSaleForTot")), f => f is EVMETOR.FOOD.Client.Pos.FrmPay, f =>
                        // the pay window takes the key once active, as a window manager makes a dialog that shows
                        boxes += Bakery.NewStoreTests.Boxes(() => { Pos.TillModuleSession.Activate(f); Pos.TillModuleSession.Type("f"); }, d => d is EVMETOR.FOOD.VIP.FrmSavPay, d =>
                        {
                            Pos.TillModuleSession.Click((Control)Field(d, "txtCardId"));
                            Pos.TillModuleSession.Type("V01\r");
                            Pos.TillModuleSession.Type("\r");
                        }));
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                finally
                {
                    Leave(till);
                }
            };
            try
            {
                using (var menu = new FrmMenu())
                {
                    menu.Show();
                    open.Start();
                    Call(menu, "Menu_Click", Field(menu, "btnPOSSale"), EventArgs.Empty);
                }
            }
            finally
            {
                open.Dispose();
                EVMETOR.FOOD.Base.GConn.ChangeToLocal();
            }
            Assert.True(failure == null, failure + " / " + wrong + " / " + boxes);
            Assert.Equal("[未输入有效会员卡号,请重新输入！]", wrong);
            Assert.Equal(15m, price);
            Assert.Equal(35m, new EVMETOR.FOOD.BLL.RMVipInfoBll().Decrypt(DBHelper.GetSingle("select residual_amt from t_rm_vip_info where card_id = 'V01'").ToString()));
        }

        [Fact]
        public void F6FindsTheNewestSaleWithItsLines()
        {
            Exception failure = null;
            string lines = null, boxes = null;
            var open = new Timer { Interval = 200 };
            open.Tick += (s, e) =>
            {
                var till = Application.OpenForms.OfType<EVMETOR.FOOD.Client.Pos.FrmMain>().FirstOrDefault(f => f.Visible);
                if (till == null) return;
                open.Stop();
                till.Bounds = Screen.PrimaryScreen.Bounds;   // maximized: no window manager runs under Xvfb to give it the screen
                try
                {
                    Pos.TillModuleSession.Click(All(till).First(c => "200002".Equals(c.Tag)));
                    Answering(() => Pos.TillModuleSession.Click((Control)Field(till, "btnSaleForTot")), null);
                    // F6 交易查询 opens on the till's newest receipt
                    Pos.TillModuleSession.Activate(till);
                    boxes = Bakery.NewStoreTests.Boxes(() => Pos.TillModuleSession.Press("F6"), f => f is EVMETOR.FOOD.Client.Pos.FrmQureyBill, f =>
                    {
                        lines = string.Join(",", ((DataGridView)Field(f, "dGVSaleFlow")).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["item_no"].Value + " " + r.Cells["item_name"].Value));
                        Pos.TillModuleSession.Click((Control)Field(f, "btnEsc"), null, false);
                    });
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                finally
                {
                    Leave(till);
                }
            };
            try
            {
                using (var menu = new FrmMenu())
                {
                    menu.Show();
                    open.Start();
                    Call(menu, "Menu_Click", Field(menu, "btnPOSSale"), EventArgs.Empty);
                }
            }
            finally
            {
                open.Dispose();
                EVMETOR.FOOD.Base.GConn.ChangeToLocal();
            }
            Assert.True(failure == null, failure + " / " + boxes);
            Assert.True("200002 鸡蛋" == lines, lines + " / " + boxes);
        }

        [Fact]
        public void F6sKeysShowTheirCaptions()
        {
            string boxes = null;
            var drawn = new List<string>();
            var blank = new List<string>();
            Exception failure = InTill(till =>
            {
                // F6 交易查询: each of its keys (their designer sets ForeColor Transparent) draws its caption dark on its light face
                Pos.TillModuleSession.Activate(till);
                boxes = Bakery.NewStoreTests.Boxes(() => Pos.TillModuleSession.Press("F6"), f => f is EVMETOR.FOOD.Client.Pos.FrmQureyBill, f =>
                {
                    foreach (var key in All(f).OfType<Microsoft.WinControls.Default.Buttons.ButtonEx>().Where(b => b.Enabled && !b.Focused))
                        using (var bitmap = new System.Drawing.Bitmap(key.Width, key.Height))
                        {
                            key.DrawToBitmap(bitmap, new System.Drawing.Rectangle(0, 0, key.Width, key.Height));
                            bool caption = false;
                            for (int x = 0; x < bitmap.Width && !caption; x++)
                                for (int y = 0; y < bitmap.Height && !caption; y++)
                                    caption = bitmap.GetPixel(x, y).GetBrightness() < 0.25f;
                            drawn.Add(key.Text);
                            if (!caption) blank.Add(key.Text);
                        }
                    Pos.TillModuleSession.Click((Control)Field(f, "btnEsc"), null, false);
                });
            });
            Assert.True(failure == null, failure + " / " + boxes);
            Assert.Contains("查询(Ent)", drawn);
            Assert.True(blank.Count == 0, string.Join(",", blank) + " / " + boxes);
        }

        [Fact]
        public void TheMemberWindowsPadTakesTheCardByItsConfirmKey()
        {
            Exception pad = null;
            string boxes = null;
            decimal price = 0;
            Exception failure = InTill(till =>
            {
                // 会员: V01 typed in, then the pad's 确定 (shown within the pad) takes it as Enter does
                boxes = Bakery.NewStoreTests.Boxes(() => Pos.TillModuleSession.Click((Control)Field(till, "btnSaleForVip")), f => f is EVMETOR.FOOD.VIP.FrmInputVip, f =>
                {
                    try
                    {
                        Pos.TillModuleSession.Click((Control)Field(f, "txtCardId"));
                        Pos.TillModuleSession.Type("V01");
                        Pos.TillModuleSession.Activate(f);   // the pad's keys go to the active window, as a window manager makes a dialog that shows
                        boxes += Bakery.NewStoreTests.Boxes(() => Pos.TillModuleSession.Click((Control)Field(Field(f, "NKey"), "btnConfirm")));
                    }
                    catch (Exception ex)
                    {
                        pad = ex;
                        f.Close();   // a 确定 off the pad leaves the window open: the test fails rather than waits
                    }
                });
                Pos.TillModuleSession.Click(All(till).First(c => "200001".Equals(c.Tag)));
                price = till.ListSaleFlow.Single().sale_price;
                Answering(() => Pos.TillModuleSession.Click((Control)Field(till, "btnSaleForTot")), null);   // 结算 → 现金: the member leaves with the sale
            });
            Assert.True(failure == null && pad == null, failure + " " + pad + " / " + boxes);
            Assert.Equal(15m, price);
        }

            [Fact]
        public void ReUploadFromTheMenuBringsTheTillsBackedUpReceiptToTheServer()
        {
            // the till's backup of a paid receipt (GLog.WriteUploadData after 结算), which the server lacks
            string dir = Application.StartupPath + @"\RenbenorData";
            foreach (string kind in new[] { "saleflow", "payflow", "acclist" })
                File.Delete(Path.Combine(Application.StartupPath, "RenbenorData", kind + DateTime.Now.ToString("yyyyMMdd") + ".txt"));
            EVMETOR.FOOD.Client.Pos.GSys.UploadFile = dir;
            string flow = "0102" + DateTime.Now.ToString("yyyyMMdd") + "0001";
            var lines = new List<EVMETOR.FOOD.Base.t_rm_saleflow>
            {
                new EVMETOR.FOOD.Base.t_rm_saleflow { flow_no = flow, flow_id = 1, branch_no = "001006", item_no = "200001", source_price = 16, sale_price = 16, sale_qnty = 1, sale_money = 16, sell_way = "A", oper_id = "1001", sale_man = "9999", oper_date = DateTime.Now },
                new EVMETOR.FOOD.Base.t_rm_saleflow { flow_no = flow, flow_id = 2, branch_no = "001006", item_no = "200002", source_price = 5.5m, sale_price = 5.5m, sale_qnty = 1, sale_money = 5.5m, sell_way = "A", oper_id = "1001", sale_man = "9999", oper_date = DateTime.Now },
            };
            var pays = new List<EVMETOR.FOOD.Base.t_rm_payflow>
            {
                new EVMETOR.FOOD.Base.t_rm_payflow { flow_no = flow, flow_id = 1, branch_no = "001006", pay_way = "RMB", coin_no = "RMB", coin_rate = 1, sale_amount = 21.5m, pay_amount = 21.5m, sell_way = "A", oper_id = "1001", cashier_no = "1001", oper_date = DateTime.Now },
            };
            EVMETOR.FOOD.Client.Pos.GLog.WriteUploadData(lines, pays, null);

            // 数据重传 (4105) from the menu: 重传 sends the day's backup through p_saleflow_upload and p_payflow_upload
            string result = null;
            var seen = new List<string>();
            var answer = new Timer { Interval = 200 };
            answer.Tick += (s, e) =>
            {
                seen.Add(string.Join(",", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + (f.Visible ? "+" : "-"))));
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "FrmReTransfer");
                if (form == null) return;
                var send = (Control)Field(form, "btnEnter");
                var close = (Control)Field(form, "btnEsc");
                if (result == null && send.Enabled && close.Enabled)
                {
                    result = string.Empty;
                    Call(form, "btnEnter_Click", send, EventArgs.Empty);
                }
                else if (result == string.Empty && close.Enabled)
                {
                    result = ((Control)Field(form, "lblMsg")).Text;
                    form.Close();
                }
            };
            using (var menu = new FrmMenu())
            {
                menu.Show();
                var func = (FuncMode)Call(menu, "GetFuncMode", "4105");
                Assert.True((bool)Call(menu, "OpenGrant", func));
                answer.Start();
                try
                {
                    EVMETOR.FOOD.Client.Pos.GInit.ReTransfer(func.GrantEdit);   // as FrmMenu.OpenFunction opens FrmReTransfer
                }
                finally
                {
                    answer.Dispose();
                }
            }
            Assert.True("重传成功!" == result, result + " " + string.Join(" / ", seen.Distinct()));
            Assert.Equal(2, Convert.ToInt32(DBHelper.GetSingle("select count(*) from t_rm_saleflow where flow_no = @flow", new System.Data.SqlClient.SqlParameter("@flow", flow))));
            Assert.Equal(21.5m, Convert.ToDecimal(DBHelper.GetSingle("select pay_amount from t_rm_payflow where flow_no = @flow and pay_way = 'RMB'", new System.Data.SqlClient.SqlParameter("@flow", flow))));
        }
    }
}
