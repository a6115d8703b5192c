using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Enterprise.Tests.Middleware;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPos;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Login;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Payment.Main;
using Microsoft.WinControls.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Npgsql;
using Xunit;
using SaleMain = Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.FrmMain;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// A fresh, empty till database: the master till stand-in (stubs/MasterTill, in a process and
    /// folder of its own) prepares it, signs in online at the cloud stand-in and runs 数据下传's
    /// full list (each table √), and serves its local service; 018 started as a secondary till
    /// (副收银, 主收银IP 127.0.0.1) signs in online, sells 宫保鸡丁 from the downloaded menu by a
    /// click, pays it in cash through 结账Enter and the pay dialog's 结账 (the bill is saved), and its
    /// poll of the master is answered, with no 链接不上主收银 prompt.
    /// </summary>
    public class SecondaryTillTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public SecondaryTillTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        public class Till : MarshalByRefObject
        {
            /// <summary>018's start (FrmBackground) as a user goes through it; what it showed.</summary>
            public string[] Start()
            {
                var ext = Assembly.Load("System.Resources.Extensions, Version=8.0.0.0, Culture=neutral, PublicKeyToken=cc7b13ffcd2ddd51");
                AppDomain.CurrentDomain.AssemblyResolve += (o, a) => new AssemblyName(a.Name).Name == ext.GetName().Name ? ext : null;
                var seen = new List<string>();
                bool roleSet = false, signedIn = false;
                DateTime polledBy = DateTime.MaxValue, giveUp = DateTime.Now.AddSeconds(90);
                var timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    if (DateTime.Now > giveUp)
                    {
                        // A start that hangs: its windows are closed, the latest first.
                        seen.Add("closed " + string.Join(",", Application.OpenForms.Cast<Form>().Reverse().Select(f => f.GetType().Name)));
                        foreach (Form form in Application.OpenForms.Cast<Form>().Reverse().ToList())
                            form.Close();
                        return;
                    }
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                    {
                        if (form is FrmDataSynchronization && !roleSet)
                        {
                            // The till-role dialog: 副收银 (its default) at the master's address, 进入系统.
                            roleSet = true;
                            ((Microsoft.WinControls.Default.TextBoxUC)Field(form, "txtRemoteServerIp")).Text = "127.0.0.1";
                            form.BeginInvoke((Action)(() => ((Button)Field(form, "btnEnabled")).PerformClick()));
                        }
                        else if (form is FrmLogin && !signedIn)
                        {
                            signedIn = true;
                            OfflineLoginTests.Till.Set(form, "txtTenantCode", "T7");
                            OfflineLoginTests.Till.Set(form, "txtAccount", "1001");
                            OfflineLoginTests.Till.Set(form, "txtPassword", "1234");
                            form.BeginInvoke((Action)(() => ((Button)Field(form, "btnLogin")).PerformClick()));
                        }
                        else if (form is FrmIndex)
                        {
                            if (polledBy == DateTime.MaxValue)
                            {
                                // Background uploads ask for the cloud sign-in: the cashier's OK.
                                Evmetor.Client.WinApps.POS.SmartPosPro.LoginTool.LogError = _msg => true;
                                seen.Add(SysEnvironment.LoginData.OperatorData.UserName + "@" + SysEnvironment.TenantData.TenantCode);
                                polledBy = DateTime.Now.AddSeconds(15);
                            }
                            // The first poll of the master that is answered notes its address.
                            if (GLog.Instance.WebServiceLog || DateTime.Now > polledBy)
                            {
                                timer.Stop();
                                try { Sell(seen); } catch (Exception ex) { seen.Add(ex.Message); }
                                seen.Add("polled " + GLog.Instance.RemoteServerIp + ":" + GLog.Instance.LocalServerPort);
                                timer.Stop();
                                form.Close();
                            }
                        }
                        else if (form.Modal && !(form is FrmBackground) && !(form is FrmDataSynchronization) && !(form is FrmLogin))
                        {
                            string text = string.Join(" ", Texts(form).Where(t => t.Length > 0));
                            seen.Add("prompt " + text);
                            // Its 重试 polls again at once, and again on each failure: with the poll's
                            // timer gone, the next failure ends the polling.
                            if (text.Contains("链接不上主收银"))
                                foreach (var index in Application.OpenForms.OfType<FrmIndex>())
                                    typeof(FrmIndex).GetField("m_timerMobileOrderMessage", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(index, null);
                            form.Close();
                        }
                    }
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
                    timer.Start();
                    using (var background = new FrmBackground())
                        background.ShowDialog();
                    return seen.ToArray();
                }
                finally
                {
                    timer.Stop();
                    if (placed)
                        Directory.Delete(Path.Combine(AppTool.GetRunPath(), "resources"), true);
                }
            }

            /// <summary>The sale screen's downloaded menu: 宫保鸡丁 tapped with a click goes into the cart and is paid in cash.</summary>
            private static void Sell(List<string> _seen)
            {
                var sale = (SaleMain)TillModuleSession.Open("saleDefault");
                var grid = (DataGridView)TillModuleSession.Field(sale.chooseView.chooseList, "dg");
                Func<List<DataGridViewCell>> dishes = () => grid.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Where(c => c.Value is ItemData).ToList();
                TillModuleSession.PumpUntil(() => dishes().Count > 0);
                _seen.Add(string.Join(",", dishes().Select(c => ((ItemData)c.Value).ItemName)));
                var dish = dishes().FirstOrDefault(c => ((ItemData)c.Value).ItemName == "宫保鸡丁");
                if (dish == null)
                    return;
                var cell = grid.GetCellDisplayRectangle(dish.ColumnIndex, dish.RowIndex, false);
                TillModuleSession.Click(grid, new System.Drawing.Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2));
                TillModuleSession.PumpUntil(() => sale.Bean.SaleOrder != null && sale.Bean.SaleOrder.SaleAmount > 0);
                if (sale.Bean.SaleOrder == null)
                    return;
                _seen.Add("cart " + sale.Bean.SaleOrder.ItemList.Count + " " + sale.Bean.SaleOrder.SaleAmount.ToString("0.00"));
                // 结账Enter opens the pay dialog; a click on its 收款 box (the amount due), then on its key
                // pad's 结账. That key sends Enter, which the dialog's keys take in its own loop (a test's
                // pump hands keys to the focused box alone), so it is clicked from another thread.
                FrmPay shown = null;
                System.Threading.Thread clicker = null;
                DateTime giveUp = DateTime.MaxValue;
                var payTimer = new Timer { Interval = 200 };
                payTimer.Tick += (s, e) =>
                {
                    var pay = Application.OpenForms.OfType<FrmPay>().FirstOrDefault(f => f.Visible);
                    if (pay == null || pay == shown && DateTime.Now < giveUp)
                        return;
                    if (pay == shown)
                    {
                        _seen.Add("pay dialog still open");
                        pay.Close();
                        return;
                    }
                    shown = pay;
                    giveUp = DateTime.Now.AddSeconds(20);
                    TillModuleSession.Activate(pay);
                    TillModuleSession.Click(pay.paySummary.txtCash);
                    var shows = TillModuleSession.Shown(pay.paySummary);
                    var modes = TillModuleSession.Controls(pay.paySelectPanel).OfType<DataGridView>().SelectMany(g => g.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()))
                        .Select(c => c.Value as PayModeData).Where(m => m != null).Select(m => m.PayModeName);
                    _seen.Add("pay " + shows[shows.IndexOf("应收金额") + 1] + " 收款 " + pay.paySummary.txtCash.Text + " " + string.Join(",", modes));
                    var confirm = TillModuleSession.Controls(pay.paySummary).First(c => c.Text == "结账" && c.Visible);
                    clicker = new System.Threading.Thread(() => { try { TillModuleSession.Click(confirm); } catch (Exception ex) { _seen.Add(ex.Message); } }) { IsBackground = true };
                    clicker.Start();
                };
                payTimer.Start();
                TillModuleSession.Click(TillModuleSession.Controls(sale).First(c => c.Text == "结账Enter" && c.Visible));
                TillModuleSession.PumpUntil(() => shown != null && !shown.Visible);
                payTimer.Stop();
                payTimer.Dispose();
                clicker?.Join(TimeSpan.FromSeconds(10));
                _seen.Add("cart " + sale.Bean.SaleOrder.ItemList.Count);
                // The paid bill goes up to the cloud in the background: 上传完毕 (5) once the cloud holds it.
                string state = "";
                using (var conn = SysConnection.GetNpgsqlConnectionSql())
                    TillModuleSession.PumpUntil(() => (state = Convert.ToString(new NpgsqlCommand("select string_agg(UploadStatus::text, ',') from OffBillinfo", conn).ExecuteScalar())) == "5");
                _seen.Add("upload " + state);
            }

            private static object Field(Form _form, string _name)
            {
                return _form.GetType().GetField(_name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_form);
            }

            private static IEnumerable<string> Texts(Control _control)
            {
                return new[] { _control.Text }.Concat(_control.Controls.Cast<Control>().SelectMany(Texts));
            }
        }

        [Fact]
        public void MasterTillDownloadsANewStoreAndTheSecondaryTillSellsItsDishes()
        {
            // The stand-in's exe in a folder of its own (its local store beside it), its assemblies
            // from the tests' folder, its settings at the fresh database and the cloud stand-in.
            string bin = Path.GetDirectoryName(typeof(SecondaryTillTests).Assembly.Location);
            string folder = Path.Combine(Path.GetTempPath(), fixture.DatabaseName + "_master");
            Process master = null;
            var downloaded = new List<string>();
            string port = "";
            try
            {
                var seen = new OnlineLoginTests(fixture).RunTill(_till => ((Till)_till).Start(), typeof(Till), _host =>
                {
                    Directory.CreateDirectory(folder);
                    File.Copy(Path.Combine(bin, "MasterTill.exe"), Path.Combine(folder, "MasterTill.exe"));
                    File.WriteAllText(Path.Combine(folder, "MasterTill.exe.config"), "<configuration><appSettings>"
                        + "<add key=\"PgServerIP\" value=\"127.0.0.1\" /><add key=\"PgDatabase\" value=\"" + fixture.DatabaseName + "\" />"
                        + "<add key=\"PgUser\" value=\"issfoodv6\" /><add key=\"PgPassword\" value=\"&lt;password&gt;;Pooling=false\" />"
                        + "<add key=\"WebApiHost\" value=\"" + _host + "\" /><add key=\"passport\" value=\"" + _host + "\" />"
                        + "<add key=\"PlatformWebsiteHostUrl\" value=\"" + _host + "\" /><add key=\"OffBillHost\" value=\"" + _host.TrimEnd('/') + "\" />"
                        + "<add key=\"TenantCode\" value=\"T7\" /><add key=\"Account\" value=\"1001\" /><add key=\"Password\" value=\"1234\" />"
                        + "</appSettings></configuration>");
                    // Started as README says, on an X server of its own (not the tests' display).
                    var info = new ProcessStartInfo("xvfb-run", "-a mono MasterTill.exe") { WorkingDirectory = folder, UseShellExecute = false, RedirectStandardOutput = true };
                    info.EnvironmentVariables["MONO_PATH"] = bin;
                    info.EnvironmentVariables["MONO_IOMAP"] = "all";
                    info.EnvironmentVariables.Remove("DISPLAY");
                    info.EnvironmentVariables.Remove("XAUTHORITY");
                    master = Process.Start(info);
                    string line;
                    while ((line = master.StandardOutput.ReadLine()) != null && line.StartsWith("数据下传 "))
                        downloaded.Add(line.Substring(5));
                    Assert.StartsWith("master till on database 127.0.0.1, local service http://127.0.0.1:", line);
                    port = line.Split(':').Last().Split('/')[0];
                });
                // 数据下传's full list, each table √ (the cloud's rows, or none).
                Assert.Equal(SysDataToolNames(), downloaded.Select(d => d.Substring(0, d.Length - 2)).ToList());
                Assert.All(downloaded, d => Assert.EndsWith(" √", d));
                Assert.Equal(new[] { "收银员@T7", "宫保鸡丁,米饭", "cart 1 28.00", "pay 28.00 收款 28.00 储值卡", "cart 0", "upload 5", "polled 127.0.0.1:" + port }, seen);
                // The paid bill, saved as 账单 lists it: the till's orders.
                using (var conn = new NpgsqlConnection(fixture.ConnectionString))
                {
                    conn.Open();
                    using (var reader = new NpgsqlCommand("select count(*), sum(SaleMoney) from OffBillinfo", conn).ExecuteReader())
                    {
                        reader.Read();
                        Assert.Equal("bills 1 28.00", "bills " + reader.GetInt64(0) + " " + (reader.IsDBNull(1) ? "" : reader.GetDecimal(1).ToString("0.00")));
                    }
                }
            }
            finally
            {
                if (master != null)
                {
                    // The master (xvfb-run's child) is ended; xvfb-run then ends with its X server.
                    foreach (string child in master.HasExited ? new string[0] : File.ReadAllText("/proc/" + master.Id + "/task/" + master.Id + "/children").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                        if (File.ReadAllText("/proc/" + child + "/cmdline").Contains("MasterTill.exe"))
                            Process.GetProcessById(int.Parse(child)).Kill();
                    master.WaitForExit();
                    master.Dispose();
                }
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }

        /// <summary>The captions of 036 SysDataTool's full download list.</summary>
        private static List<string> SysDataToolNames()
        {
            return SysDataTool.GetDownlistData().Data.Select(d => d.DataName).ToList();
        }
    }
}
