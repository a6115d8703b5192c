using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Enterprise.Tests.Middleware;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPos;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Login;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Payment.Main;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.ViewChoose;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.DataExchange;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive;
using Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using Microsoft.WinControls.Common;
using Newtonsoft.Json.Linq;
using Npgsql;
using Xunit;
using SaleMain = Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.FrmMain;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// The fast sale after an offline login: the dishes written as the data download writes them
    /// (DataExchangeProxy.SaveData) show on the fast-sale screen under their category; two are
    /// tapped into the cart and paid in cash, with the cash quick-pay button or from the keyboard
    /// (Enter, the 结账 shortcut, opens the pay dialog; Enter there settles the amount in cash), and
    /// the bill is stored in the till's offline orders.
    /// </summary>
    public class FastSaleTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public FastSaleTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        public class Till : MarshalByRefObject
        {
            private const string Item = @"{{""Id"":{0},""CategoryId"":11,""SortNo"":{0},""ItemCode"":""{1}"",""ItemName"":""{2}"",""UnitName"":""份"",""Mnemonic"":""{1}"",""SalePrice"":{3},
                ""ImagePath"":"""",""Description"":"""",""ExceptSaleQty"":"""",""ExceptSaleEndDate"":"""",""StockQty"":"""",""ManageMode"":"""",""Discounted"":""Y"",""Weighted"":""N"",
                ""PrinterNo"":"""",""LabelPrintOpened"":""N"",""IsCurrentPrice"":""N"",""Status"":""1"",""WarnOne"":"""",""WarnTwo"":"""",""SubdId"":""0"",""Spelling"":""N"",
                ""dishDeduct"":""0"",""dishAmt"":0,""ServiceDeduct"":""0"",""ServiceAmt"":0,""SaleDeduct"":""0"",""SaleAmt"":0,""MinNum"":0,""Revision"":1,""IsPresented"":""N""}}";

            /// <param name="_online">a fresh till: it signs in to the cloud stand-in and downloads the dishes from the sale screen</param>
            /// <param name="_byMember">the pay dialog's 储值卡 instead of Enter: the cloud's member 8001 pays the whole bill</param>
            public string[] Sell(string _connectionString, bool _byKeyboard, bool _online = false, bool _byMember = false)
            {
                string error = OfflineLoginTests.Till.PrepareLogin(_connectionString);
                if (error != null)
                    return new[] { error };
                // The download's tables for the tenant the login signs in to.
                SysEnvironment.LoginData.OperatorData.TenantId = 7;
                SysEnvironment.LoginData.OperatorData.BranchId = 3;
                var download = new Dictionary<string, string>
                {
                    { "payments", @"[{""Id"":1,""Code"":""CAS"",""Name"":""现金"",""CurrencyId"":1,""CurrencyCode"":""RMB"",""CurrencyName"":""人民币"",""CurrencyRate"":1,""PaymentType"":""1"",""IsEnable"":true,""SortNo"":1,""IsRechargeUsed"":""N"",""Revision"":1}]" },
                    { "categories", @"[{""Id"":11,""Name"":""热菜"",""SortNo"":1,""Type"":""1"",""PrinterNo"":""1"",""IsVisiable"":""Y"",""IsCashCoupon"":""N"",""Revision"":1}]" },
                    { "items", "[" + string.Format(Item, 101, "1001", "宫保鸡丁", 28) + "," + string.Format(Item, 102, "1002", "米饭", 2) + "]" },
                };
                // Each sale starts from a till without bills.
                using (var conn = new NpgsqlConnection(_connectionString))
                {
                    conn.Open();
                    new NpgsqlCommand("delete from OffBillinfo" + (_online ? "; delete from Operators; delete from LoginLogs" : ""), conn).ExecuteNonQuery();
                }
                foreach (var table in _online ? new Dictionary<string, string>() : download)
                {
                    DataExchangeProxy.DeleteData(table.Key);
                    var saved = DataExchangeProxy.SaveData(JArray.Parse(table.Value), table.Key);
                    if (!string.IsNullOrEmpty(saved.ErrMessage))
                        return new[] { saved.ErrMessage };
                }

                var seen = new List<string>();
                int enter = 0; // 1 while the pay dialog handles Enter (it may show prompts), 2 after
                var closer = new Timer { Interval = 200 };
                closer.Tick += (s, e) =>
                {
                    foreach (Form prompt in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !(f is FrmIndex) && !(f is FrmPay) && !(f is FrmStoreCard)).ToList())
                    {
                        seen.Add("prompt " + prompt.GetType().Name);
                        prompt.Close();
                    }
                    // The member pay dialog: the member by code, its whole balance offered, then 确认.
                    var card = Application.OpenForms.OfType<FrmStoreCard>().FirstOrDefault(f => f.Visible && f.DialogResult == DialogResult.None);
                    if (card != null && card.txtSearchCode.Text == "")
                    {
                        card.txtSearchCode.Text = "8001";
                        card.SelectMember();
                        seen.Add("member " + card.txtMemberCode.Text + " " + card.txtStoreAmount.Text + " " + card.txtPayAmount.Text + card.lblNote.Text);
                        card.btnConfirm.PerformClick();
                        return;
                    }
                    // The pay dialog loads when activated (a window manager's message, which Xvfb alone
                    // doesn't send); then Enter.
                    var pay = Application.OpenForms.OfType<FrmPay>().FirstOrDefault(f => f.Visible);
                    if (pay == null || pay.DialogResult != DialogResult.None || enter == 1)
                        return;
                    if (enter == 2)
                    {
                        seen.Add("pay dialog still open");
                        pay.Close();
                    }
                    else
                    {
                        enter = 1;
                        typeof(Form).GetMethod("OnActivated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pay, new object[] { EventArgs.Empty });
                        seen.Add("pay " + pay.Bean.SaleOrder.SaleAmount.ToString("0.00"));
                        if (_byMember)
                        {
                            // 储值卡 opens its dialog modally: posted, so this timer goes on to fill it.
                            pay.BeginInvoke((Action)(() => { pay.paySelectPanel.payList.ShowStoreCard(false); enter = 2; }));
                            return;
                        }
                        pay.PreviewKeys(Keys.Enter);
                        enter = 2;
                    }
                };
                var timer = new Timer { Interval = 300 };
                timer.Tick += (s, e) =>
                {
                    var index = Application.OpenForms.OfType<FrmIndex>().FirstOrDefault();
                    if (index == null || !index.Visible)
                        return;
                    timer.Stop();
                    // Background uploads ask for the cloud sign-in, which is not to be had here, and show
                    // its failure through this hook (closing that prompt ends the till): the cashier's OK.
                    Evmetor.Client.WinApps.POS.SmartPosPro.LoginTool.LogError = _msg => true;
                    try
                    {
                        var sale = (SaleMain)index.GetCurrentForm();
                        if (_online)
                        {
                            // The sale screen's 数据下传 (a master till's): the download, then the screen's refresh.
                            seen.Add(SysEnvironment.LoginData.OperatorData.UserName + "@" + SysEnvironment.TenantData.TenantCode);
                            // Errors of the tables the sale reads (others fail on every till: addresses with
                            // no host, tables the local schema lacks).
                            var needed = new[] { "付款方式:", "品项类别:", "品项档案:", "操作员:" };
                            using (var down = new FrmDown(sale, false))
                                seen.AddRange(down.DownLoad().Where(e => needed.Any(e.StartsWith)));
                            typeof(Evmetor.Client.WinApps.POS.SmartPos.Modules.FrmBaseChild).GetMethod("FormDataRefresh", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(sale, new object[] { sale });
                        }
                        var list = sale.chooseView.chooseList;
                        var grid = (DataGridView)typeof(ChooseList).GetField("dg", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(list);
                        var dishes = grid.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Where(c => c.Value is ItemData).ToList();
                        seen.Add(string.Join(",", dishes.Select(c => ((ItemData)c.Value).ItemName)));
                        var tap = typeof(ChooseList).GetMethod("dg_afterCellMouseDownClick", BindingFlags.Instance | BindingFlags.NonPublic);
                        foreach (var dish in dishes)
                        {
                            grid.CurrentCell = dish;
                            tap.Invoke(list, new object[] { grid, null, null });
                        }
                        seen.Add("cart " + sale.Bean.SaleOrder.ItemList.Count + " " + sale.Bean.SaleOrder.SaleAmount.ToString("0.00"));
                        if (_byKeyboard)
                            typeof(SaleMain).GetMethod("ProcessShortcut", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(sale, new object[] { Keys.Enter });
                        else
                            sale.chooseView.cart.QuickPay("CAS");
                    }
                    catch (Exception ex)
                    {
                        seen.Add(ex.ToString());
                    }
                    index.Close();
                };
                string menu = Path.Combine(AppTool.GetRunPath(), "resources", "xml", "menuDefault.xml");
                bool placed = !File.Exists(menu);
                if (placed)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(menu));
                    File.WriteAllBytes(menu, File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "resources", "xml", "menuDefault.xml")));
                }
                try
                {
                    using (var frm = new FrmLogin())
                    {
                        frm.Show();
                        OfflineLoginTests.Till.Set(frm, "txtTenantCode", "T7");
                        OfflineLoginTests.Till.Set(frm, "txtAccount", "1001");
                        OfflineLoginTests.Till.Set(frm, "txtPassword", "1234");
                        closer.Start();
                        timer.Start();
                        ((Button)typeof(FrmLogin).GetField("btnLogin", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm)).PerformClick();
                        // A refused login leaves its message on the form.
                        seen.AddRange(new[] { ((Label)typeof(FrmLogin).GetField("lblMessage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm)).Text }.Where(m => m != ""));
                    }
                    using (var conn = new NpgsqlConnection(_connectionString))
                    {
                        conn.Open();
                        // The bills 账单 lists: the till's offline orders and their payments.
                        var cmd = new NpgsqlCommand("select count(*), sum(SaleMoney) from OffBillinfo", conn);
                        using (var reader = cmd.ExecuteReader())
                        {
                            reader.Read();
                            seen.Add("bills " + reader.GetInt64(0) + " " + (reader.IsDBNull(1) ? "" : reader.GetDecimal(1).ToString("0.00")));
                        }
                    }
                    if (_online)
                    {
                        // The sale's background upload (UploadData after the pay): the bill is sent, then
                        // marked 上传完毕 (5) once the cloud's check answers that it holds it.
                        string state = "";
                        using (var conn = new NpgsqlConnection(_connectionString))
                        {
                            conn.Open();
                            for (int i = 0; i < 100 && state != "5"; i++)
                            {
                                System.Threading.Thread.Sleep(200);
                                state = new NpgsqlCommand("select string_agg(UploadStatus::text, ',') from OffBillinfo", conn).ExecuteScalar().ToString();
                            }
                        }
                        seen.Add("upload " + state);
                    }
                    if (_byMember)
                    {
                        // The member's balance as the cloud answers it after the bill.
                        var member = new MemberProxy().SelectById(new MemberQuery { MemberCode = "8001", Phone = "8001" });
                        seen.Add("balance " + (member.Data == null ? member.ErrMessage : member.Data.RemainAmount.ToString("0.00")));
                    }
                    return seen.ToArray();
                }
                finally
                {
                    if (placed)
                        Directory.Delete(Path.Combine(AppTool.GetRunPath(), "resources"), true);
                    timer.Stop();
                    closer.Stop();
                    ((System.Data.Common.DbConnection)typeof(SysCreateDb).GetField("_connectstring", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Close();
                }
            }
        }

        /// <summary>The two dishes clicked into the cart and paid with the quick-pay 现金 tile; the bills stored.</summary>
        private static void SellTwoDishes(Form _module, List<string> _seen)
        {
            _seen.Add("sold " + TillModuleSession.SellInCash(_seen));
            using (var conn = new NpgsqlConnection(TillModuleSession.ConnectionString))
            {
                conn.Open();
                _seen.Add("bills " + new NpgsqlCommand("select count(*) || ' ' || coalesce(sum(SaleMoney), 0) from OffBillinfo", conn).ExecuteScalar());
            }
        }

        [Fact]
        public void TwoDishesSoldByFastSaleArePaidInCashAndTheBillIsStored()
        {
            // The cart's rows as shown: 行, 数量 and 金额 (the dish's name is painted, not a cell value).
            Assert.Equal(new[] { "cart 1 1 28,2 1 2", "sold 30.00", "bills 1 30.00" },
                TillModuleSession.Start(fixture, "saleDefault", typeof(FastSaleTests), nameof(SellTwoDishes)));
        }

        [Fact]
        public void EnterPaysTheFastSaleInCash()
        {
            Assert.Equal(new[] { "宫保鸡丁,米饭", "cart 2 30.00", "pay 30.00", "bills 1 30.00" }, Sell(true));
        }

        private string[] Sell(bool _byKeyboard)
        {
            string config = Path.Combine(Path.GetTempPath(), fixture.DatabaseName + ".config");
            File.WriteAllText(config, "<configuration><appSettings>"
                + "<add key=\"PgServerIP\" value=\"127.0.0.1\" /><add key=\"PgDatabase\" value=\"" + fixture.DatabaseName + "\" />"
                + "<add key=\"PgUser\" value=\"issfoodv6\" /><add key=\"PgPassword\" value=\"&lt;password&gt;;Pooling=false\" />"
                + "</appSettings></configuration>");
            AppDomain domain = AppDomain.CreateDomain("till", null, new AppDomainSetup() { ApplicationBase = Path.GetDirectoryName(typeof(Till).Assembly.Location), ConfigurationFile = config });
            try
            {
                var till = (Till)domain.CreateInstanceAndUnwrap(typeof(Till).Assembly.FullName, typeof(Till).FullName);
                return till.Sell(fixture.ConnectionString, _byKeyboard);
            }
            finally
            {
                TillModuleSession.Unload(domain);
                File.Delete(config);
            }
        }
    }
}
