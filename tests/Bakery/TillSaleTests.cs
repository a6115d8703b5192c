using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Enterprise.Tests.Pos;
using EVMETOR.Renbenor.Client;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Util;
using Xunit;
using FuncMode = EVMETOR.Renbenor.Client.FormBase.FuncMode;
using Till = EVMETOR.Renbenor.Client.POS.FrmMain;
using static Enterprise.Tests.Bakery.NewStoreTests;

namespace Enterprise.Tests.Bakery
{
    /// <summary>
    /// Line A's till on the shipped database, opened from the main menu as NewStoreTests opens it:
    /// a sale rung up offline through the till's keys and buttons, and the upload and download the
    /// till runs when it opens online.
    /// </summary>
    public class TillSaleTests : IClassFixture<NewStoreDatabaseFixture>
    {
        private readonly NewStoreTests store;

        public TillSaleTests(NewStoreDatabaseFixture fixture)
        {
            store = new NewStoreTests(fixture);
        }

        /// <summary>Opens POS销售 from the menu (head office has registered this machine as till
        /// 0101), runs the job in the till and closes it; sales start offline again afterwards.</summary>
        private static bool newTill = true;

        private static void InTill(FrmMainEx main, Action<Till> job)
        {
            // A new till's folder: its start makes item.db and sale.db beside the exe (the other
            // line's till, started by other classes, keeps files of the same names there).
            if (newTill)
            {
                newTill = false;
                foreach (string file in new[] { "item.db", "sale.db" })
                    File.Delete(Path.Combine(Application.StartupPath, file));
            }
            if (Convert.ToInt32(DBHelper.GetSingle("select count(1) from t_sys_pos_status")) == 0)
                DBHelper.ExecuteSql("insert into t_sys_pos_status (posid, posdesc, hostip, hostname, status) values ('0101', N'1号收银机', '001', @host, '0')",
                    new System.Data.SqlClient.SqlParameter("@host", SysEnvironment.ComputerName));
            // The till's start downloads in full, as on a till whose item file is new: the item file
            // is shared by the test runs and the server keeps no change log for a partial download.
            EVMETOR.Renbenor.Common.AppInfo.IsAllDownload = true;
            var menu = Field<Dictionary<string, FuncMode>>(main, "_dicCurFuncsList");
            Till till = null;
            string shown = Boxes(() =>
            {
                Call(main, "OpenFunction", menu["4106"], "");
                var wait = System.Diagnostics.Stopwatch.StartNew();
                while (till == null && wait.Elapsed < TimeSpan.FromSeconds(60))
                    Application.DoEvents();
            }, f => f is Till && f.Visible, f => till = (Till)f);
            Assert.True(till != null, shown);
            // Maximized (its WindowState) as a window manager would; none runs under Xvfb.
            till.Bounds = Screen.PrimaryScreen.Bounds;
            try
            {
                job(till);
                // 退出, as the cashier leaves the till.
                Boxes(() => TillModuleSession.Click(Field<Control>(till, "btnSaleForExit")), yesTo: "退出前台收银系统");
            }
            finally
            {
                // After a failure: the till, and what it left open.
                if (!till.IsDisposed)
                    Boxes(() => till.Close(), yesTo: "退出前台收银系统");
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !(f is FrmMainEx)).ToList())
                    f.Dispose();
                GConn.ChangeToLocal();
            }
        }

        /// <summary>Types on the keyboard into the till (an item code and Enter: its PLU).</summary>
        private static string Type(Till till, string keys)
        {
            // The window that takes the keys is the active one (no window manager activates it here).
            TillModuleSession.Activate(till);
            return Boxes(() => TillModuleSession.Type(keys)) + Field<Label>(till, "lbMessage").Text;
        }

        /// <summary>Clicks a button of the till's bar, or 其他 and then one of its list by its caption.</summary>
        private static string Click(Till till, string button, string yesTo = null, Func<Form, bool> until = null, Action<Form> then = null)
        {
            return Boxes(() =>
            {
                if (!button.StartsWith("btn"))
                    TillModuleSession.Click(Field<Control>(till, "btnSaleForOther"));
                TillModuleSession.Click(button.StartsWith("btn") ? Field<Control>(till, button)
                    : Field<Control>(till, "plOtherFuncEx").Controls.Cast<Control>().First(c => button == ("" + c.Tag).Replace(" ", "")));
            }, until, then, yesTo);
        }

        /// <summary>结算, then 现金 for the whole amount on the pay screen (or for the cash typed there).</summary>
        private static string PayCash(Till till, string cash = null)
        {
            string paid = string.Empty;
            string shown = Click(till, "btnSaleForTot", until: f => f.GetType().Name == "FrmPay" && f.Visible, then: pay =>
            {
                // The active window, as a window manager makes a dialog that shows (and the till again after it).
                TillModuleSession.Activate(pay);
                if (cash != null)
                    TillModuleSession.Type(cash);
                paid = Boxes(() => TillModuleSession.Click(Field<Control>(pay, "buttonForPos1"))) + Field<Control>(pay, "lbMsg").Text;
            });
            return shown + paid + Field<Label>(till, "lbMessage").Text;
        }

        private static DataTable LocalSales()
        {
            return GConn.GetLocalDal().GetSaleHelper().GetData("select flow_no, item_no, sale_qnty, sale_money from t_rm_saleflow order by flow_no, flow_id");
        }

        [Fact]
        public void ASaleIsHeldRecalledPaidInCashAndReturnedOffline()
        {
            store.InMainWindow(main =>
            {
                HeadOfficeItems();
                InTill(main, till =>
                {
                    var earlier = LocalSales().Rows.Cast<DataRow>().Select(r => r["flow_no"]).ToList();
                    string shown = Click(till, "网络切换", yesTo: "转为断网销售");
                    Assert.False(GConn.IsConnectServer, shown);
                    shown += Type(till, "2001\r") + Type(till, "2002\r");
                    var lines = Field<List<EVMETOR.Renbenor.Model.Pos.t_rm_saleflow>>(till, "_listSaleFlow");
                    Assert.True(2 == lines.Count, shown);
                    Func<IEnumerable<string>> heldSales = () => new HungBillBll().GetHungBill().Rows.Cast<DataRow>().Select(r => r["flow_no"].ToString().Trim()).ToList();
                    var before = heldSales();
                    shown += Click(till, "挂单");
                    Assert.True(0 == lines.Count, shown);
                    // Recalled from the list of held sales when the till holds others.
                    string held = heldSales().Except(before).Single();
                    shown += Click(till, "挂单", until: f => f.GetType().Name == "FrmHungBill" && f.Visible, then: list =>
                    {
                        var grid = Field<DataGridView>(list, "dgvFlow");
                        TillModuleSession.ClickCell(grid, grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["flow_no"].Value.ToString().Trim() == held).Cells[0]);
                        TillModuleSession.Click((Control)TillModuleSession.Field(list, "btnOK"), _pump: false);
                    });
                    Assert.True(2 == lines.Count, shown);
                    shown += PayCash(till);
                    // 退货 by its key: the stored key is "a".
                    shown += Type(till, "a");
                    shown += Type(till, "2001\r");
                    shown += PayCash(till);
                    var sales = LocalSales().Rows.Cast<DataRow>().Where(r => !earlier.Contains(r["flow_no"])).ToList();
                    Assert.True("2001|1|6,2002|1|5,2001|-1|-6" == string.Join(",", sales.Select(r =>
                        r["item_no"] + "|" + Convert.ToDecimal(r["sale_qnty"]).ToString("0") + "|" + Convert.ToDecimal(r["sale_money"]).ToString("0"))), shown);
                    // Paid in cash (RMB): 11 for the sale, -6 back for the return.
                    var pays = GConn.GetLocalDal().GetSaleHelper().GetData("select flow_no, pay_way, pay_amount from t_rm_payflow order by flow_no").Rows.Cast<DataRow>();
                    Assert.Equal("RMB|11,RMB|-6", string.Join(",", pays.Where(r => sales.Any(l => l["flow_no"].Equals(r["flow_no"])))
                        .Select(r => r["pay_way"].ToString().Trim() + "|" + Convert.ToDecimal(r["pay_amount"]).ToString("0"))));
                });
            });
        }

        [Fact]
        public void TwoItemsRungUpShowInTheSaleGridUnderItsCaptionWithTheirTotal()
        {
            store.InMainWindow(main =>
            {
                HeadOfficeItems();
                InTill(main, till =>
                {
                    string shown = Type(till, "2001\r") + Type(till, "2002\r");
                    var grid = till.GvSaleFlow;
                    // Each row two lines high: at least the code's row height (tHeight; ResetRowSize may stretch it).
                    string heights = string.Join("/", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Height));
                    Assert.True(grid.Height > Field<Control>(till, "plSaleTitle").Height && 2 == grid.DisplayedRowCount(false)
                        && grid.Rows.Cast<DataGridViewRow>().All(r => r.Height >= till.tHeight), shown + grid.Height + ": " + heights);
                    // The sum of 吐司 6 and 蛋挞 5, inside each panel that holds it (plSaleTitle_Paint lets it stick out 2 pixels).
                    var total = Field<Label>(till, "lbSaleTotalAmt");
                    var seen = total.RectangleToScreen(total.ClientRectangle);
                    seen.Inflate(-2, 0);
                    for (Control c = total.Parent; c != null; c = c.Parent)
                        Assert.True(total.Visible && c.RectangleToScreen(c.ClientRectangle).Contains(seen), c.Name + seen);
                    Assert.Equal("11.00", total.Text);
                    // 应收 and the big total clear of the input line, and after a cash sale of 20.00 the 上单
                    // captions and figures: each shown whole inside every panel that holds it, so on the screen.
                    Func<string, Rectangle> seenOf = name => { var l = Field<Label>(till, name); return l.RectangleToScreen(l.ClientRectangle); };
                    Func<string, bool> shows = name =>
                    {
                        for (Control c = Field<Label>(till, name).Parent; c != null; c = c.Parent)
                            if (!c.RectangleToScreen(c.ClientRectangle).Contains(seenOf(name)))
                                return false;
                        return Field<Label>(till, name).Visible && seenOf(name).Width > 0;
                    };
                    var tip = new[] { "lbAmtTip", "lbTotalAmt" };
                    Assert.True(tip.All(l => shows(l) && !seenOf(l).IntersectsWith(seenOf("lbInput"))), string.Join(" ", tip.Concat(new[] { "lbInput" }).Select(l => l + seenOf(l))));
                    shown += PayCash(till, "20");
                    var last = new[] { "Sheet", "Qty", "Amt", "Chg", "Pre" }.SelectMany(l => new[] { "lbLast" + l, "lbLast" + l + "Text" });
                    Assert.True(last.All(shows) && Field<Label>(till, "lbLastAmtText").Text == "11.00" && Field<Label>(till, "lbLastChgText").Text == "9.00",
                        shown + string.Join(" ", last.Select(l => Field<Label>(till, l).Text + seenOf(l))));
                });
            });
        }

        [Fact]
        public void AnItemIsSoldOnlineByItsCode()
        {
            store.InMainWindow(main =>
            {
                HeadOfficeItems();
                InTill(main, till =>
                {
                    // The shipped settings (no pos_item_local): the till online asks head office for the
                    // item, and the paid sale is saved there.
                    Func<List<string>> sold = () => DBHelper.GetData("select flow_no, sale_qnty, sale_money from t_rm_saleflow where item_no = '2001'").Rows.Cast<DataRow>()
                        .Select(r => r[0] + "|" + Convert.ToDecimal(r[1]).ToString("0") + "|" + Convert.ToDecimal(r[2]).ToString("0")).ToList();
                    var earlier = sold();
                    string shown = Type(till, "2001\r") + PayCash(till);
                    Assert.True(GConn.IsConnectServer && sold().Except(earlier).Select(l => l.Substring(l.IndexOf('|'))).SequenceEqual(new[] { "|1|6" }), shown);
                });
            });
        }

        [Fact]
        public void AnOfflineSaleIsUploadedAndTheItemFileDownloadedWhenTheTillOpensOnline()
        {
            store.InMainWindow(main =>
            {
                HeadOfficeItems();
                string flowNo = null;
                InTill(main, till =>
                {
                    string shown = Click(till, "网络切换", yesTo: "转为断网销售") + Type(till, "2002\r") + PayCash(till);
                    flowNo = LocalSales().Rows.Cast<DataRow>().Select(r => r["flow_no"].ToString()).LastOrDefault();
                    Assert.True(flowNo != null, shown);
                });
                // Head office renames an item meanwhile; the till's next start online uploads and downloads.
                DBHelper.ExecuteSql("update t_bd_item_info set item_name = N'葡式蛋挞' where item_no = '2002'");
                InTill(main, till =>
                {
                    Assert.Empty(LocalSales().Rows);
                    DataTable sale = DBHelper.GetData("select item_no, sale_qnty, sale_money from t_rm_saleflow where flow_no = @flow", new System.Data.SqlClient.SqlParameter("@flow", flowNo));
                    Assert.Equal("2002|1|5", string.Join(",", sale.Rows.Cast<DataRow>().Select(r => r[0] + "|" + Convert.ToDecimal(r[1]).ToString("0") + "|" + Convert.ToDecimal(r[2]).ToString("0"))));
                    Assert.Equal(5m, Convert.ToDecimal(DBHelper.GetSingle("select sum(pay_amount) from t_rm_payflow where flow_no = @flow", new System.Data.SqlClient.SqlParameter("@flow", flowNo))));
                    Assert.Equal("葡式蛋挞", GConn.GetLocalDal().GetItemHelper().GetSingle("select item_name from t_bd_item_info where item_no = '2002'"));
                });
                // A till restarted online without its flow number file (another run of the same
                // till) continues after the server's last flow number of the day.
                File.Delete(EVMETOR.Renbenor.Common.Global.GSys.FlowNoFile);
                InTill(main, till => Assert.Equal(int.Parse(flowNo.Substring(flowNo.Length - 4)) + 1, EVMETOR.Renbenor.Common.Global.GSale.FlowNo));
            });
        }

        /// <summary>Head office's member M002 (the shipped card type 01: member prices, stored value) with 20
        /// on the card, 2001's member price 5.5, and the items the till sells online from its item file.</summary>
        private static void Member()
        {
            HeadOfficeItems();
            if (Convert.ToInt32(DBHelper.GetSingle("select count(1) from t_rm_vip_info where card_id = 'M002'")) > 0)
                return;
            DBHelper.ExecuteSql("update t_bd_item_info set vip_price = 5.5 where item_no = '2001'");
            DBHelper.ExecuteSql(@"insert into t_rm_vip_info (card_id, card_no, card_type, vip_name, card_status, oper_id, branch_no, vip_start_date, vip_end_date,
                sav_start_date, sav_end_date, residual_amt, ralvibex_num, dec_num, now_ralvibex_num, use_num) values ('M002', 'M002', '01', N'李四', '0', '1001', '001',
                '2020-01-01', '2099-12-31', '2020-01-01', '2099-12-31', @amt, 0, 0, 0, 100)", new System.Data.SqlClient.SqlParameter("@amt", new EVMETOR.FOOD.BLL.RMVipInfoBll().Encrypt("20")));
        }

        /// <summary>Presses a key of the till that opens a dialog, and runs the job in that dialog once it shows.</summary>
        private static string InDialog(Till till, string key, string dialog, Action<Form> job)
        {
            string inside = string.Empty;
            string shown = Boxes(() =>
            {
                TillModuleSession.Activate(till);
                TillModuleSession.Press(key);
            }, f => f.GetType().Name == dialog && f.Visible, f =>
            {
                TillModuleSession.Activate(f);
                inside = Boxes(() => job(f));
            });
            return shown + inside;
        }

        [Fact]
        public void AMemberAttachedOnlineBuysAtTheMemberPrice()
        {
            store.InMainWindow(main =>
            {
                Member();
                InTill(main, till =>
                {
                    // 会员 by its key "m", then the card number.
                    string shown = InDialog(till, "m", "FrmInputVip", f => TillModuleSession.Type("M002\r")) + Type(till, "2001\r");
                    var lines = Field<List<EVMETOR.Renbenor.Model.Pos.t_rm_saleflow>>(till, "_listSaleFlow");
                    Assert.True(1 == lines.Count && 5.5m == lines[0].sale_price, shown);
                    shown += PayCash(till);
                    Assert.True(GConn.IsConnectServer, shown);
                    Assert.Equal(5.5m, Convert.ToDecimal(DBHelper.GetSingle("select sum(sale_money) from t_rm_saleflow where card_id = 'M002'")));
                });
            });
        }

        [Fact]
        public void AMemberPaysByHerStoredValueCard()
        {
            store.InMainWindow(main =>
            {
                Member();
                // Head office's stored-value pay way and its switch (read by the till from store 000).
                if (Convert.ToInt32(DBHelper.GetSingle("select count(1) from t_bd_payment_info where pay_way = 'SAV'")) == 0)
                    DBHelper.ExecuteSql("insert into t_bd_payment_info (pay_way, pay_flag, pay_name, rate) values ('SAV', '0', N'储值卡', 1)");
                if (Convert.ToInt32(DBHelper.GetSingle("select count(1) from t_sys_system where sys_var_id = 'pos_vip_sav'")) == 0)
                    DBHelper.ExecuteSql("insert into t_sys_system (branch_no, sys_var_id, sys_var_name, sys_var_value) values ('000', 'pos_vip_sav', N'储值消费', '1')");
                Func<decimal> balance = () => new EVMETOR.FOOD.BLL.RMVipInfoBll().Decrypt(DBHelper.GetSingle("select residual_amt from t_rm_vip_info where card_id = 'M002'").ToString());
                decimal before = balance();
                InTill(main, till =>
                {
                    string shown = InDialog(till, "m", "FrmInputVip", f => TillModuleSession.Type("M002\r")) + Type(till, "2001\r");
                    // 结算, then 储值卡: the card number and Enter, and Enter on the amount due (5.5).
                    shown += Click(till, "btnSaleForTot", until: f => f.GetType().Name == "FrmPay" && f.Visible, then: pay =>
                    {
                        TillModuleSession.Activate(pay);
                        shown += Boxes(() => TillModuleSession.Click(Field<Control>(pay, "buttonForPos11")), f => f.GetType().Name == "FrmSavPay" && f.Visible, card =>
                        {
                            TillModuleSession.Activate(card);
                            TillModuleSession.Click(Field<Control>(card, "txtCardId"));
                            shown += Boxes(() => TillModuleSession.Type("M002\r\r"));
                        }) + Field<Control>(pay, "lbMsg").Text;
                    });
                    Assert.True(before - 5.5m == balance(), shown);
                });
            });
        }

        [Fact]
        public void AnOnlineSaleIsListedByTheBillQueryAndReprinted()
        {
            store.InMainWindow(main =>
            {
                Member();
                // The receipts printed are written to the day's 小票 file (head office's billprintlog).
                DBHelper.ExecuteSql("insert into t_sys_system (branch_no, sys_var_id, sys_var_name, sys_var_value) values ('001', 'billprintlog', 'billprintlog', '1')");
                InTill(main, till =>
                {
                    var earlier = DBHelper.GetData("select distinct flow_no from t_rm_saleflow").Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToList();
                    string shown = Type(till, "2001\r") + Type(till, "2002\r") + PayCash(till);
                    string flow = DBHelper.GetData("select distinct flow_no from t_rm_saleflow").Rows.Cast<DataRow>().Select(r => r[0].ToString()).Except(earlier).Single();
                    string bills = EVMETOR.Renbenor.Common.Global.GSys.BillFile;
                    int printed = File.Exists(bills) ? File.ReadAllLines(bills).Length : 0;
                    List<string> listed = null;
                    // F6 交易查询: the flow number and Enter list its lines; F2 打印 reprints it.
                    shown += InDialog(till, "F6", "FrmQureyBill", f =>
                    {
                        TillModuleSession.Type(flow + "\r");
                        listed = TillModuleSession.Shown(Field<DataGridView>(f, "dGVSaleFlow"));
                        TillModuleSession.Press("F2");
                        TillModuleSession.Press("Escape", false);
                    });
                    Assert.True(2 == listed.Count(r => r.Contains(flow)) && listed.Any(r => r.Contains("吐司")), shown + string.Join("|", listed));
                    string reprint = string.Join("\n", File.ReadAllLines(bills).Skip(printed));
                    Assert.True(reprint.Contains("6.00") && reprint.Contains("5.00") && reprint.Contains("11.00"), shown + reprint);
                });
            });
        }

        [Fact]
        public void TheCashierStatementOpensOnline()
        {
            store.InMainWindow(main =>
            {
                InTill(main, till =>
                {
                    // F11 收银对账 shows the cashier's statement since the last one; 退出 closes it.
                    List<string> statement = null;
                    string shown = InDialog(till, "F11", "FrmAccount", f =>
                    {
                        statement = Field<ListBox>(f, "listBox").Items.Cast<string>().ToList();
                        TillModuleSession.Click(Field<Control>(f, "btnCance"), _pump: false);
                    });
                    Assert.True(statement != null && statement.Any(l => l.Contains("收银对账单")) && statement.Any(l => l.Contains("1001")), shown);
                });
            });
        }

        [Fact]
        public void ANonTradeIncomeIsSavedOnlineAndListedIn4108()
        {
            store.InMainWindow(main =>
            {
                // Head office's non-trade pay way (pay_flag 1).
                if (Convert.ToInt32(DBHelper.GetSingle("select count(1) from t_bd_payment_info where pay_way = 'F31'")) == 0)
                    DBHelper.ExecuteSql("insert into t_bd_payment_info (pay_way, pay_flag, pay_name) values ('F31', '1', N'废品收入')");
                string shown = string.Empty;
                InTill(main, till =>
                {
                    // The save's answer comes after the dialog has closed.
                    shown = Boxes(() => Click(till, "非交易", until: f => f.GetType().Name == "FrmPrilevo" && f.Visible, then: dialog =>
                    {
                        TillModuleSession.Activate(dialog);
                        TillModuleSession.Click(Field<Control>(dialog, "txtAmt"));
                        TillModuleSession.Press("End");
                        for (int i = 0; i < 4; i++)
                            TillModuleSession.Press("BackSpace", false);
                        TillModuleSession.Type("12.5");
                        TillModuleSession.Click(Field<Control>(dialog, "radIn"));
                        TillModuleSession.Click(Field<Control>(dialog, "btnOK"));
                    }));
                    Assert.True(GConn.IsConnectServer, shown);
                });
                DataGridView list = AccountReportTests.Query(main, "ucModelSale", "4108", "非交易收入");
                Assert.True(TillModuleSession.Shown(list).Any(r => r.Contains("废品收入") && r.Contains("12.5")), shown);
            });
        }

        [Fact]
        public void TheEntriesOfTheOtherListRunTheirFunctions()
        {
            store.InMainWindow(main =>
            {
                InTill(main, till =>
                {
                    string all = string.Empty;
                    foreach (var entry in new[] { "数据重传|FrmReTransfer", "本店库存|FrmQueryStock", "跨店库存|FrmQueryStock", "会员查询|FrmQueryVip",
                        "会员维护|FrmVipInfo", "客户信息|FrmCustPos", "系统公告|暂无系统公告", "打印切换|是否屏蔽当前小票打印", "更改密码|收银员[1001]的密码不允许在前台修改" })
                    {
                        string[] parts = entry.Split('|');
                        string opened = string.Empty;
                        var open = Application.OpenForms.Cast<Form>().ToList();
                        string shown = Click(till, parts[0],
                            until: f => f.Visible && !open.Contains(f) && f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic) == null,
                            then: f =>
                            {
                                opened = f.GetType().Name;
                                // Escape, taken by the dialog's own loop once it is the active window.
                                TillModuleSession.Activate(f);
                                TillModuleSession.Press("Escape", false);
                            }) + Field<Label>(till, "lbMessage").Text;
                        all += parts[0] + ": " + opened + shown + " ";
                        Assert.True((opened + shown).Contains(parts[1]), all);
                    }
                });
            });
        }
    }
}
