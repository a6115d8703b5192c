using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Enterprise.Tests.Middleware;
using Evmetor.Client.WinApps.POS.SmartPos;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Payment.Main;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Trade.CookBook;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Trade.Detail;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Trade.Detail.ReturnCause;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using Evmetor.Client.WinApps.POS.SysBase.SysCtrls.AmoutSummary;
using Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment;
using Microsoft.WinControls;
using Microsoft.WinControls.Common;
using Npgsql;
using Xunit;
using TradeMain = Evmetor.Client.WinApps.POS.SmartPos.Modules.Trade.FrmMain;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 账单 (signed in online, the bill uploaded to the cloud stand-in): a click on a bill's 查看
    /// opens its detail with every dish; 退款 reloads the bill from the cloud and 整单退款 returns
    /// it there (a cash bill in cash, unasked), as 部分退款 does one dish of two (the other's − on
    /// the refund grid); the next 退款 reloads it with its returned dishes.
    /// 重新结账 refunds the bill and opens its order again; paid there, it is a new sale in 营业概况.
    /// </summary>
    public class BillDetailTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public BillDetailTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>Clicks the first bill's 查看 and works in its detail once shown (the refund's questions answered: 是, the first reason, 确认; 反结账's 确认;
        /// 重新结账's order gets one more 米饭 and is paid: its 收款 box, then 结账).</summary>
        private static void InDetail(DataGridView _bills, List<string> _seen, Action<FrmDetail> _work)
        {
            var cell = _bills.Rows[0].Cells["ItemName"];
            _bills.Refresh();
            TillModuleSession.Pump(300);
            HotArea view = cell.GetHotAreas().First(a => a.Action == "detail");
            bool started = false, ended = false, answering = false;
            var answered = new Dictionary<Form, int>();
            var giveUp = DateTime.Now.AddSeconds(30);
            TillModuleSession.OnModal = f =>
            {
                var detail = f as FrmDetail;
                if (detail != null)
                {
                    if (!started && detail.salePanel != null && detail.salePanel.dg.Rows.Count > 0)
                    {
                        started = true;
                        detail.BeginInvoke(new Action(() =>
                        {
                            try
                            {
                                TillModuleSession.Pump(500);
                                _work(detail);
                            }
                            catch (Exception ex)
                            {
                                _seen.Add(ex.Message);
                            }
                            ended = true;
                            if (!detail.IsDisposed)
                                detail.DialogResult = DialogResult.Cancel;
                        }));
                    }
                    // A detail that shows no dishes within 30 s, or stays open after the work, is left to the closer (and noted).
                    return (started || DateTime.Now < giveUp) && !ended;
                }
                var cookBook = f as FrmCookBook;
                var pay = f as FrmPay;
                if (cookBook != null || pay != null)
                {
                    // 重新结账's order screen (its footer noted) and its pay dialog.
                    if (answered.ContainsKey(f))
                        return true;
                    answered[f] = 1;
                    f.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            TillModuleSession.Pump(500);
                            if (pay != null)
                            {
                                TillModuleSession.Activate(pay);
                                var pad = TillModuleSession.Controls(pay.paySummary).OfType<NumKeyBoard>().First();
                                _seen.Add("pad rows " + string.Join(",", new[] { "7", "4", "1", "0" }.Select(k => TillModuleSession.Controls(pad).First(c => c.Text == k).Height)));
                                TillModuleSession.Click(pay.paySummary.txtCash);
                                TillModuleSession.Click(TillModuleSession.Controls(pay.paySummary).First(c => c.Text == "结账" && c.Visible), null, false);
                                return;
                            }
                            _seen.AddRange(TillModuleSession.Controls(cookBook).OfType<OrderAmountSummaryPanel>().SelectMany(TillModuleSession.Shown).Select(t => "reopened " + t));
                            var dishes = (DataGridView)TillModuleSession.Field(cookBook.innerForm.chooseView.chooseList, "dg");
                            TillModuleSession.ClickCell(dishes, dishes.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).First(c => (c.Value as ItemData)?.ItemName == "米饭"));
                            TillModuleSession.Click((Control)TillModuleSession.Field(cookBook.innerForm.chooseView.cart.bottomPanel_trade, "btnSave"), null, false);
                        }
                        catch (Exception ex)
                        {
                            _seen.Add(ex.Message);
                            f.DialogResult = DialogResult.Cancel;
                        }
                    }));
                    return true;
                }
                // A question is answered by clicks; one that is still open after three tries (or whose
                // click failed) is cancelled and noted, so the test fails instead of waiting for it.
                var reason = f as FrmRetunCauseInfo;
                var confirm = f as FrmConfirmDialog;
                Control answer = reason != null ? (Control)TillModuleSession.Field(reason, "btnConfirm")
                    : confirm != null && confirm.Prompt.Contains("反结账") ? confirm.btnConfirm
                    : f.GetType().Name == "MessageBoxForm" ? f.Controls.Cast<Control>().FirstOrDefault(c => c is Button && (c.Text == "Yes" || c.Text == "是")) : null;
                if (answer == null)
                    return false;
                if (answering)
                    return true;
                answered.TryGetValue(f, out int tries);
                answered[f] = ++tries;
                if (tries == 1)
                    _seen.Add("asked " + f.GetType().Name);
                if (tries > 3)
                {
                    _seen.Add("unanswered " + f.GetType().Name);
                    f.DialogResult = DialogResult.Cancel;
                    return true;
                }
                answering = true;
                f.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (reason != null)
                            TillModuleSession.Click((Control)TillModuleSession.Field(reason, "customPanel3"));
                        TillModuleSession.Click(answer);
                    }
                    catch (Exception ex)
                    {
                        _seen.Add(ex.Message);
                        answered[f] = 3;
                    }
                    answering = false;
                }));
                return true;
            };
            TillModuleSession.ClickCell(_bills, cell, new System.Drawing.Point(view.Bounds.X + view.Bounds.Width / 2, view.Bounds.Y + view.Bounds.Height / 2));
            TillModuleSession.PumpUntil(() => ended && !Application.OpenForms.OfType<FrmDetail>().Any());
            TillModuleSession.OnModal = null;
        }

        private static Control Footer(FrmDetail _detail, string _button)
        {
            return (Control)TillModuleSession.Field(_detail.footer, _button);
        }

        /// <summary>The amounts of the return bills the till stored.</summary>
        private static string ReturnBills()
        {
            using (var conn = new NpgsqlConnection(TillModuleSession.ConnectionString))
            {
                conn.Open();
                using (var reader = new NpgsqlCommand("select b.salemoney, string_agg(p.paymentcode || ' ' || p.payamt::numeric(15,2)::text, ',') from offbillinfo b left join offpayflows p on p.billno = b.billno where b.saletype = 1 group by b.billno, b.salemoney order by b.billno", conn).ExecuteReader())
                {
                    var bills = new List<string>();
                    while (reader.Read())
                        bills.Add(reader.GetDecimal(0).ToString("0.00") + " " + (reader.IsDBNull(1) ? "" : reader.GetString(1)));
                    return "return bills " + string.Join(",", bills);
                }
            }
        }

        /// <summary>A cash sale of the two dishes, its bill's detail opened from 账单 and put in refund mode; _refund refunds it; the returns shown by the next 退款.</summary>
        private static void Refund(List<string> _seen, Action<FrmDetail> _refund)
        {
            _seen.Add("sold " + TillModuleSession.SellInCash());
            var trade = (TradeMain)TillModuleSession.Menu("trade");
            TillModuleSession.PumpUntil(() => trade.dg.Rows.Count > 0);
            InDetail(trade.dg, _seen, detail =>
            {
                _seen.Add("dishes " + string.Join(",", TillModuleSession.Shown(detail.salePanel.dg)));
                TillModuleSession.Click(Footer(detail, "btnRefund"));
                _seen.Add("refund mode " + Footer(detail, "btnOrderRefund").Visible);
                _refund(detail);
            });
            _seen.Add(ReturnBills());
            InDetail(trade.dg, _seen, detail =>
            {
                TillModuleSession.Click(Footer(detail, "btnRefund"));
                _seen.Add("returned " + string.Join(",", TillModuleSession.Shown(detail.returnPanel.dg)));
            });
        }

        private static void RefundBill(Form _module, List<string> _seen)
        {
            Refund(_seen, detail => TillModuleSession.Click(Footer(detail, "btnOrderRefund")));
        }

        /// <summary>部分退款: the − of 米饭's row on the refund grid clicked (its quantity to return 1 → 0), then 确认退款: 宫保鸡丁 alone goes back.</summary>
        private static void RefundOneDish(Form _module, List<string> _seen)
        {
            Refund(_seen, detail =>
            {
                var grid = detail.salePanel.dg;
                var cell = grid.Rows.Cast<DataGridViewRow>().First(r => ((SaleItemData)r.DataBoundItem).ItemName == "米饭").Cells["ItemName"];
                grid.Refresh();
                TillModuleSession.Pump(300);
                HotArea sub = cell.GetHotAreas()?.FirstOrDefault(a => a.Action == "btnSub");
                if (sub == null)
                {
                    _seen.Add("no − on 米饭");
                    return;
                }
                TillModuleSession.ClickCell(grid, cell, new System.Drawing.Point(sub.Bounds.X + sub.Bounds.Width / 2, sub.Bounds.Y + sub.Bounds.Height / 2));
                TillModuleSession.Click(Footer(detail, "brnConfirmRefund"));
            });
        }

        /// <summary>重新结账 of the cash bill: the order screen it opens, paid again with one more 米饭; 营业概况's income then.</summary>
        private static void ReopenBill(Form _module, List<string> _seen)
        {
            _seen.Add("sold " + TillModuleSession.SellInCash());
            var trade = (TradeMain)TillModuleSession.Menu("trade");
            TillModuleSession.PumpUntil(() => trade.dg.Rows.Count > 0);
            InDetail(trade.dg, _seen, detail => TillModuleSession.Click(Footer(detail, "btnResetAccount")));
            var report = TillModuleSession.Menu("report");
            TillModuleSession.Pump(1000);
            _seen.AddRange(TillModuleSession.Shown(report).Where(t => t.Contains("营业收入")).Select(t => "report " + System.Text.RegularExpressions.Regex.Replace(t, " +", " ")));
            _seen.Add("till open " + Application.OpenForms.OfType<FrmIndex>().Any(f => f.Visible));
        }

        [Fact]
        public void AnUploadedBillIsRefundedAtTheCloud()
        {
            var seen = TillModuleSession.Start(fixture, "saleDefault", typeof(BillDetailTests), nameof(RefundBill), true);
            // A cash-only bill goes back in cash without asking the way (退款提示).
            Assert.Equal(new[] { "sold 30.00", "dishes 28 28,2 2", "refund mode True", "asked FrmRetunCauseInfo", "prompt FrmPrompt 退款成功 确定 取消" }, seen.Take(5));
            Assert.Contains("return bills -30.00 CAS -30.00", seen);
            Assert.Matches("^returned 宫保鸡丁 .* -1.0000 28,米饭 .* -1.0000 2$", seen.Last());
        }

        [Fact]
        public void OneDishOfTwoIsRefundedInPart()
        {
            var seen = TillModuleSession.Start(fixture, "saleDefault", typeof(BillDetailTests), nameof(RefundOneDish), true);
            Assert.True(seen.Contains("return bills -28.00 CAS -28.00"), string.Join(" | ", seen));
            Assert.Matches("^returned 宫保鸡丁 .* -1(\\.0000)? 28$", seen.Last());
        }

        [Fact]
        public void ReopeningAFastSaleBillOpensItsOrder()
        {
            var seen = TillModuleSession.Start(fixture, "saleDefault", typeof(BillDetailTests), nameof(ReopenBill), true);
            // 30.00 sold, returned, and sold again as 32.00 (a sale): received once, nothing unreceived.
            Assert.True(seen.Contains("reopened 数量:2  原价:30.00  优惠:0.00  应收:30.00") && seen.Contains("report 已收营业收入 32.00")
                && seen.Contains("report 未收营业收入 0.00") && seen.Last() == "till open True", string.Join(" | ", seen));
            // 结账's key pad: its four rows of keys equally high.
            Assert.Contains("pad rows 58,58,58,58", seen);
        }
    }
}
