using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client;
using EVMETOR.Renbenor.Client.Modules;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using SqlServerStandIn;
using Xunit;
using FuncMode = EVMETOR.Renbenor.Client.FormBase.FuncMode;
using GVar = EVMETOR.Renbenor.Common.Global.GVar;

namespace Enterprise.Tests.Bakery
{
    /// <summary>Line A's shipped database script (029 Database/issbakev9.sql) loaded into the SQL
    /// Server stand-in, started in-process on a free port.</summary>
    public sealed class NewStoreDatabaseFixture : IDisposable
    {
        private readonly string dataDirectory = Path.Combine(Path.GetTempPath(), "issbakev9-" + Guid.NewGuid().ToString("N"));
        private readonly TdsServer server;

        public NewStoreDatabaseFixture()
        {
            Program.LoadScript(dataDirectory, "issbakev9", Path.Combine(Path.GetDirectoryName(typeof(NewStoreDatabaseFixture).Assembly.Location), "Database", "issbakev9.sql"));
            server = new TdsServer(0, dataDirectory);
            server.Start();
        }

        public string Port { get { return server.Port.ToString(); } }

        public void Dispose()
        {
            DBHelper.CloseSqlConn();
            // The program's one EF context is made on the first database it meets; the next class has another.
            var context = typeof(EVMETOR.Renbenor.DAL.EF.EvmetorObjectContext).GetField("_context", BindingFlags.Static | BindingFlags.NonPublic);
            ((IDisposable)context.GetValue(null))?.Dispose();
            context.SetValue(null, null);
            System.Data.SqlClient.SqlConnection.ClearAllPools();
            server.Dispose();
            try { Directory.Delete(dataDirectory, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// A new store on the shipped database, as the program runs it: the first-run screen saves the
    /// settings, the start reads them back and (behind the dongle check, which refuses) loads the
    /// store, operator 1001 logs in and the main window's menu opens line A's forms.
    /// </summary>
    public class NewStoreTests : IClassFixture<NewStoreDatabaseFixture>
    {
        private readonly NewStoreDatabaseFixture fixture;

        public NewStoreTests(NewStoreDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        internal static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        internal static object Call(object form, string name, params object[] args)
        {
            return form.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(form, args);
        }

        /// <summary>Runs the action, closing each message box it shows (answering Yes to those whose
        /// text holds yesTo); returns their texts.</summary>
        internal static string Boxes(Action action, Func<Form, bool> until = null, Action<Form> then = null, string yesTo = null)
        {
            string shown = string.Empty;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                {
                    if (until != null && until(f))
                    {
                        timer.Stop();
                        then(f);
                        return;
                    }
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    if (text != null)
                    {
                        shown += "[" + text.GetValue(f) + "]";
                        if (yesTo != null && shown.Contains(yesTo))
                            f.DialogResult = DialogResult.Yes;
                        else
                            f.Close();
                    }
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return shown;
        }

        /// <summary>First run (FrmRegister for branch 001), the start's steps after the dongle check,
        /// and the login of 1001; the job runs in the main window, which is then closed.</summary>
        internal void InMainWindow(Action<FrmMainEx> job, Action<FrmRegister> registered = null)
        {
            AppInfo.InitDefualtAppInfo();
            string regPath = AppInfo.RegPath;
            Assert.False(SIRegEditor.CheckRegistryPath(regPath), "a real installation's settings are on this machine");
            try
            {
                using (var register = new FrmRegister())
                {
                    Field<TextBox>(register, "txtServer").Text = "127.0.0.1";
                    Field<TextBox>(register, "txtPort").Text = fixture.Port;
                    Field<TextBox>(register, "txtDbName").Text = "issbakev9";
                    Field<TextBox>(register, "txtBranch").Text = "001";
                    Assert.Equal("[保存成功！]", Boxes(() => Call(register, "btnOK_Click", null, EventArgs.Empty)));
                    if (registered != null) registered(register);
                }
                string err = string.Empty;
                Assert.True(AppInfo.GetAppInfo(ref err), err);
                Assert.True(DBHelper.SetSqlConn(AppInfo.ServerName, AppInfo.ServerPort, AppInfo.DbName, AppInfo.DbLoginID, AppInfo.DbLoginPwd, AppInfo.AppCode));
                Assert.NotEqual(0, LockInfo.CheckLock(true));
                // What FrmBackground does once the check has passed: the store, then the login.
                var background = (FrmBackground)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(FrmBackground));
                Assert.True((bool)typeof(FrmBackground).GetMethod("SetSysInfo", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(background, null));
                Exception failed = null;
                Form main = null;
                using (var login = new FrmLogin())
                {
                    Field<TextBox>(login, "txtUser").Text = "1001";
                    Field<TextBox>(login, "txtPwd").Text = "1001";
                    string boxes = Boxes(() => Call(login, "LoginProcess"), f => f is FrmMainEx, f =>
                    {
                        main = f;
                        // The main window is maximized (its designer's WindowState), which takes a window
                        // manager; none runs under Xvfb, so it is given the screen as one would.
                        f.Bounds = Screen.PrimaryScreen.Bounds;
                        try { job((FrmMainEx)f); }
                        catch (Exception e) { failed = e; }
                        finally { f.Close(); }
                    });
                    // The program ends after its main window; here the closed dialog, its idle timer and its tabs' forms go.
                    if (main != null) main.Dispose();
                    Assert.True(main != null, boxes);
                }
                if (failed != null) throw new Exception(failed.Message, failed);
            }
            finally
            {
                int pos = regPath.IndexOf('\\');
                Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(regPath.Substring(pos + 1), false);
            }
        }

        /// <summary>Opens a menu entry as its tile would; returns the form it put in a tab.</summary>
        internal static Form Open(FrmMainEx main, string menuId)
        {
            var menu = Field<Dictionary<string, FuncMode>>(main, "_dicCurFuncsList");
            string boxes = Boxes(() => Call(main, "OpenFunction", menu[menuId], ""));
            TabPage tab = Field<TabControl>(main, "tpMain").SelectedTab;
            Assert.True(tab.Tag == menu[menuId], boxes);
            return (Form)tab.Controls[0];
        }

        private static string Save(Form form, string handler = "btnSave_Click")
        {
            return Boxes(() => Call(form, handler, null, EventArgs.Empty));
        }

        [Fact]
        public void FirstRunSettingsReadBackAndOperator1001OpensTheMainMenu()
        {
            string typedPassword = null;
            InMainWindow(main =>
            {
                Assert.Equal("一号店", GVar.BranchName);
                Assert.Equal("001001", GVar.StockNo);
                Assert.Equal("烘焙店", GVar.Cus_Name);
                var menu = Field<Dictionary<string, FuncMode>>(main, "_dicCurFuncsList");
                Assert.Equal("采购收货单", menu["2106"].FuncName);
                Assert.IsType<FrmItemList>(Open(main, "B101"));
            }, register => typedPassword = Field<TextBox>(register, "txtPass").Text.Trim());
            // The password was stored encrypted (IssPos stand-in) and read back at start.
            Assert.False(string.IsNullOrEmpty(typedPassword));
            Assert.Equal(typedPassword, AppInfo.DbLoginPwd);
        }

        [Fact]
        public void ItemsAndACustomerAreSavedFromTheMainMenu()
        {
            InMainWindow(main =>
            {
                // Head office's class, brand, region and customer type, as its files hold them.
                new BDItemClsBll().Insert(new t_bd_item_cls { item_clsno = "01", item_clsname = "面包", cls_parent = "", display_flag = "1" });
                new BDBaseCodeBll().Insert(new t_bd_base_code { type_no = "PP", code_id = "01", code_name = "自制" });
                new BDBaseCodeBll().Insert(new t_bd_base_code { type_no = "RG", code_id = "01", code_name = "本市" });
                DBHelper.ExecuteSql("insert into t_bd_supcust_area (supcust_clsno, supcust_clsname, supcust_flag, type_id, type_name) values ('01', N'团购', 'C', '01', N'团购')");

                Open(main, "B101");
                foreach (var item in new[] { new[] { "1001", "吐司", "6" }, new[] { "1002", "蛋挞", "5" } })
                {
                    using (var form = new FrmItem("", "01", "01", ""))
                    {
                        form.Show();
                        Field<TextBox>(form, "txtItemNo").Text = item[0];
                        Field<TextBox>(form, "txtSubNo").Text = item[0];
                        Field<TextBox>(form, "txtItemName").Text = item[1];
                        Field<TextBox>(form, "txtSalePrice").Text = item[2];
                        Field<UCSearchCodeName>(form, "ucBrand").Value = "01";
                        Assert.Equal("[保存成功！]", Save(form));
                    }
                }
                DataTable items = DBHelper.GetData("select branch_no, item_no, item_name, sale_price from t_bd_appitem_info order by item_no");
                Assert.Equal(new[] { "001|1001|吐司|6", "001|1002|蛋挞|5" },
                    items.Rows.Cast<DataRow>().Select(r => r[0] + "|" + r[1] + "|" + r[2] + "|" + Convert.ToDecimal(r[3]).ToString("0")));

                var list = (FrmWsmCustomer)Open(main, "5104");
                using (var form = new FrmWsmCustomerInput("", string.Empty, list.MenuModel))
                {
                    form.Show();
                    Field<TextBox>(form, "txtSupcustNo").Text = "C001";
                    Field<TextBox>(form, "txtSupName").Text = "华夏公司";
                    Field<ComboBox>(form, "cmbRegionNo").SelectedIndex = 0;
                    Field<ComboBox>(form, "cmbSupCls").SelectedIndex = 0;
                    Assert.Equal("[保存成功！]", Save(form));
                }
                var customer = (t_bd_supcust_info)new BDSupcustInfoBll().GetEntity("C", "C001");
                Assert.Equal("华夏公司", customer.sup_name);
                Assert.Equal("01", customer.region_no);

                // A stored customer without a settlement flag or default price opens and saves.
                DBHelper.ExecuteSql("insert into t_bd_supcust_info (supcust_no, supcust_flag, sup_name, region_no, cust_type, pay_flag, order_flag, display_flag) values ('C002', 'C', N'老客户', '01', '01', '0', '0', '1')");
                using (var form = new FrmWsmCustomerInput("", "C002", list.MenuModel))
                {
                    form.Show();
                    Field<TextBox>(form, "txtSupName").Text = "新华公司";
                    Assert.Equal("[保存成功！]", Save(form));
                }
                Assert.Equal("新华公司", ((t_bd_supcust_info)new BDSupcustInfoBll().GetEntity("C", "C002")).sup_name);
            });
        }

        /// <summary>Head office's files a store's sheets need: a class, a supplier and two items
        /// (as the data download leaves them in t_bd_item_info).</summary>
        internal static void HeadOfficeItems()
        {
            if (Convert.ToInt32(DBHelper.GetSingle("select count(1) from t_bd_item_info where item_no = '2001'")) > 0)
                return;
            new BDItemClsBll().Insert(new t_bd_item_cls { item_clsno = "02", item_clsname = "蛋糕", cls_parent = "", display_flag = "1" });
            DBHelper.ExecuteSql("insert into t_bd_supcust_info (supcust_no, supcust_flag, sup_name, display_flag) values ('S001', 'S', N'面粉厂', '1')");
            foreach (var item in new[] { new[] { "2001", "吐司", "6", "4" }, new[] { "2002", "蛋挞", "5", "3" } })
                DBHelper.ExecuteSql("insert into t_bd_item_info (item_no, item_subno, item_name, item_clsno, unit_no, main_supcust, sale_price, price, purchase_spec, purchase_tax, status, item_stock, combine_sta, item_sup_flag, display_flag)"
                    + " values (@no, @no, @name, '02', N'个', 'S001', @sale, @price, 1, 0, '1', '0', '0', 'A', '1')",
                    new System.Data.SqlClient.SqlParameter("@no", item[0]), new System.Data.SqlClient.SqlParameter("@name", item[1]),
                    new System.Data.SqlClient.SqlParameter("@sale", decimal.Parse(item[2])), new System.Data.SqlClient.SqlParameter("@price", decimal.Parse(item[3])));
        }

        /// <summary>Opens a sheet list from the menu and a new sheet from its toolbar's 新增.</summary>
        private static T NewSheet<T>(FrmMainEx main, string menuId) where T : Form
        {
            Form list = Open(main, menuId);
            Assert.Equal("", Boxes(() => Call(list, "tlMain_NewSheet", null, EventArgs.Empty)));
            return (T)Field<TabControl>(main, "tpMain").SelectedTab.Controls[0];
        }

        /// <summary>Types an item code and a quantity into the sheet's last row, as its grid's cell edits end.</summary>
        internal static string EnterItem(EVMETOR.Renbenor.Client.FormBase.FrmSheet sheet, string itemNo, decimal qty)
        {
            var grid = sheet.dgvDetail;
            return Boxes(() =>
            {
                int row = grid.Rows.Count - 1;
                foreach (var cell in new[] { Tuple.Create("item_no", (object)itemNo), Tuple.Create("real_qty", (object)qty) })
                {
                    int col = grid.Columns[cell.Item1].Index;
                    grid.CurrentCell = grid[col, row];
                    sheet.dgvDetail_CellBeginEdit(grid, new DataGridViewCellCancelEventArgs(col, row));
                    grid.CurrentCell.Value = cell.Item2;
                    sheet.dgvDetail_CellEndEdit(grid, new DataGridViewCellEventArgs(col, row));
                }
            });
        }

        [Fact]
        public void APurchaseSheetIsMadeSavedAndApprovedFromTheMainMenu()
        {
            InMainWindow(main =>
            {
                HeadOfficeItems();
                var sheet = NewSheet<FrmSheetPI>(main, "2106");
                var supplier = Field<UCSearchCodeName>(sheet, "ucunSupcut");
                supplier.Value = "S001";
                Assert.Equal("", EnterItem(sheet, "2001", 10));
                Call(sheet, "AddNewRow");
                Assert.Equal("", EnterItem(sheet, "2002", 20));
                string shown = Boxes(() => Call(sheet, "tlMain_SaveData", null, EventArgs.Empty), yesTo: "是否现在审核");
                DataTable master = DBHelper.GetData("select sheet_no, approve_flag, sheet_amt from t_pm_sheet_master where trans_no = 'PI'");
                Assert.True(1 == master.Rows.Count, shown);
                Assert.Equal("1", master.Rows[0]["approve_flag"]);
                Assert.Equal(100m, Convert.ToDecimal(master.Rows[0]["sheet_amt"]));
            });
        }

        [Fact]
        public void AnApprovedPurchaseSheetPrintsItsLines()
        {
            InMainWindow(main =>
            {
                HeadOfficeItems();
                // The program's templates (RdlcN beside the exe) in the tests' program folder.
                string templates = Path.Combine(Application.StartupPath, "RdlcN");
                if (!Directory.Exists(templates))
                {
                    Directory.CreateDirectory(templates);
                    foreach (string file in Directory.GetFiles(Path.Combine(Path.GetDirectoryName(typeof(NewStoreTests).Assembly.Location), "RdlcN")))
                        File.Copy(file, Path.Combine(templates, Path.GetFileName(file)));
                }
                var sheet = NewSheet<FrmSheetPI>(main, "2106");
                Field<UCSearchCodeName>(sheet, "ucunSupcut").Value = "S001";
                Assert.Equal("", EnterItem(sheet, "2001", 3));
                string shown = Boxes(() => Call(sheet, "tlMain_SaveData", null, EventArgs.Empty), yesTo: "是否现在审核");
                var lines = new List<string>();
                shown += Boxes(() => Call(sheet, "tlMain_Print", null, EventArgs.Empty), f => f.Controls.OfType<ListBox>().Any(), f =>
                {
                    lines.AddRange(f.Controls.OfType<ListBox>().Single().Items.Cast<object>().Select(o => o.ToString()));
                    f.Close();
                });
                Assert.True(lines.Any(l => l.Contains("2001") && l.Contains("吐司") && l.Contains("3")), shown + string.Join("\n", lines));
            });
        }

        [Fact]
        public void ATransferOutSheetIsMadeSavedAndApprovedFromTheMainMenu()
        {
            InMainWindow(main =>
            {
                HeadOfficeItems();
                // Another store of the chain and its warehouse, from head office's branch file.
                DBHelper.ExecuteSql("insert into t_bd_branch_info (branch_no, branch_name, property, trade_type, status) values ('002', N'二号店', '0', '1', '0'), ('002001', N'二号店仓库', '3', '3', '0')");
                var sheet = NewSheet<FrmSheetDO>(main, "9105");
                Field<UCSearchCodeName>(sheet, "ucDBranchNO").RealValue = "002001";
                Assert.Equal("", EnterItem(sheet, "2001", 5));
                string shown = Boxes(() => Call(sheet, "tlMain_SaveData", null, EventArgs.Empty), yesTo: "是否现在审核");
                DataTable master = DBHelper.GetData("select sheet_no, approve_flag, branch_no, d_branch_no from t_im_sheet_master where trans_no = 'DO'");
                Assert.True(1 == master.Rows.Count, shown);
                Assert.True("1|001001|002001" == master.Rows[0]["approve_flag"] + "|" + master.Rows[0]["branch_no"] + "|" + master.Rows[0]["d_branch_no"], shown);
                Assert.Equal(5m, Convert.ToDecimal(DBHelper.GetSingle("select real_qty from t_im_sheet_detail where item_no = '2001'")));
            });
        }

        [Fact]
        public void AMemberIsAddedFromTheMainMenu()
        {
            InMainWindow(main =>
            {
                var list = (FrmMemberList)Open(main, "6201");
                using (var form = new FrmMemberInfo(string.Empty, list.MenuModel))
                {
                    form.Show();
                    Field<UCTextView>(form, "ucVipId").Value = "M001";
                    Field<UCTextView>(form, "ucCardNum").Value = "M001";
                    Field<TextBox>(form, "ucVipName").Text = "张三";
                    Assert.Contains("保存成功", Save(form));
                }
                Assert.Equal("张三", DBHelper.GetSingle("select vip_name from t_rm_vip_info where card_id = 'M001'").ToString().Trim());
            });
        }

        [Fact]
        public void AReportIsRunFromTheMainMenu()
        {
            InMainWindow(main =>
            {
                DBHelper.ExecuteSql("insert into t_sys_operator_log (flow_id, oper_date, oper_id, trans_no, description, branch_no) values (1, getdate(), '1001', 'PI', N'审核', '001')");
                var rpts = (EVMETOR.Renbenor.Client.Modules.FormBase.FrmRpts)Open(main, "B106");
                var report = (EVMETOR.Renbenor.Client.Modules.Rpt.FrmSysLog)Field<SplitContainer>(rpts, "splitList").Panel2.Controls[0];
                var grid = Field<DataGridView>(report, "dgvSearch");
                var search = Field<Control>(report, "btnSearch");
                string shown = Save(report, "btnSearch_Click");
                var wait = System.Diagnostics.Stopwatch.StartNew();
                while (!(search.Enabled && grid.DataSource is DataTable) && wait.Elapsed < TimeSpan.FromSeconds(20))
                    Application.DoEvents();
                Assert.True(grid.DataSource is DataTable, shown);
                DataRow row = ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Single();
                Assert.Equal("1001|系统管理员|PI", row["oper_id"].ToString().Trim() + "|" + row["oper_name"] + "|" + row["model_name"]);
            });
        }

        [Fact]
        public void TheCashiersDayReportSumsThePaymentsOfEachCashier()
        {
            InMainWindow(main =>
            {
                // Yesterday's payments of cashier 1001 at store 001 (cash and stored value) and one of another store.
                foreach (var pay in new[] { Tuple.Create("001", "RMB", 16m), Tuple.Create("001", "SAV", 4m), Tuple.Create("002", "RMB", 9m) })
                    DBHelper.ExecuteSql("insert into t_rm_payflow (flow_no, flow_id, branch_no, pay_way, sell_way, coin_rate, pay_amount, oper_date, oper_id) values ('P1', 1, @branch, @way, 'A', 1, @amt, @day, '1001')",
                        new System.Data.SqlClient.SqlParameter("@branch", pay.Item1), new System.Data.SqlClient.SqlParameter("@way", pay.Item2),
                        new System.Data.SqlClient.SqlParameter("@amt", pay.Item3), new System.Data.SqlClient.SqlParameter("@day", DateTime.Today.AddDays(-1).AddHours(10)));
                var rpts = (EVMETOR.Renbenor.Client.Modules.FormBase.FrmRpts)Open(main, "4109");
                var tree = Field<TreeView>(rpts, "trvList");
                Func<TreeNodeCollection, TreeNode> find = null;
                find = nodes => nodes.Cast<TreeNode>().Select(n => n.Tag != null && n.Tag.ToString().StartsWith("FrmMivotorPay,") ? n : find(n.Nodes)).FirstOrDefault(n => n != null);
                string shown = Boxes(() => tree.SelectedNode = find(tree.Nodes));
                var report = (EVMETOR.Renbenor.Client.Modules.Rpt.FrmMivotorPay)rpts._dicForm["FrmMivotorPay"];
                var grid = Field<DataGridView>(report, "dgvSearch");
                var search = Field<Control>(report, "btnSearch");
                shown += Save(report, "btnSearch_Click");
                var wait = System.Diagnostics.Stopwatch.StartNew();
                while (!(search.Enabled && grid.DataSource is DataTable) && wait.Elapsed < TimeSpan.FromSeconds(20))
                    Application.DoEvents();
                Assert.True(grid.DataSource is DataTable, shown);
                // The form adds a 小计 row per store.
                var rows = ((DataTable)grid.DataSource).Rows.Cast<DataRow>().ToList();
                DataRow row = rows.Single(r => r["oper_id"].ToString() == "1001" && r["branch_no"].ToString() == "001");
                Assert.DoesNotContain(rows, r => r["branch_no"].ToString() == "002");
                Assert.Equal("001|一号店|1001|系统管理员|16|4|20", row["branch_no"] + "|" + row["branch_name"] + "|" + row["oper_id"] + "|" + row["oper_name"] + "|"
                    + Convert.ToDecimal(row["sale_cash_rmb"]).ToString("0") + "|" + Convert.ToDecimal(row["sale_card_sav"]).ToString("0") + "|" + Convert.ToDecimal(row["sale_sum"]).ToString("0"));
            });
        }

        [Fact]
        public void TheTillOpensFromTheMainMenu()
        {
            InMainWindow(main =>
            {
                // Head office's POS registration of this machine for store 001.
                DBHelper.ExecuteSql("insert into t_sys_pos_status (posid, posdesc, hostip, hostname, status) values ('0101', N'1号收银机', '001', @host, '0')",
                    new System.Data.SqlClient.SqlParameter("@host", SysEnvironment.ComputerName));
                // A new till's folder: its start makes item.db and sale.db beside the exe (line B's
                // till, started by other classes, keeps files of the same names there).
                foreach (string file in new[] { "item.db", "sale.db" })
                    File.Delete(Path.Combine(Application.StartupPath, file));
                var menu = Field<Dictionary<string, FuncMode>>(main, "_dicCurFuncsList");
                EVMETOR.Renbenor.Client.POS.FrmMain till = null;
                string shown = Boxes(() =>
                {
                    Call(main, "OpenFunction", menu["4106"], "");
                    var wait = System.Diagnostics.Stopwatch.StartNew();
                    while (till == null && wait.Elapsed < TimeSpan.FromSeconds(60))
                        Application.DoEvents();
                }, f => f is EVMETOR.Renbenor.Client.POS.FrmMain && f.Visible, f => till = (EVMETOR.Renbenor.Client.POS.FrmMain)f);
                Assert.True(till != null, shown);
                Assert.Equal("0101", EVMETOR.Renbenor.Common.Global.GSale.PosId);
                // Closing the till asks 您确定要退出前台收银系统吗？; the test ends it without the question (and marks it closed).
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !(f is FrmMainEx)).ToList())
                    f.Dispose();
                EVMETOR.Renbenor.Client.POS.FrmMain.ThisOpened = false;
                // The till switched its sales to the server (GConn.ChangeToServer); later tests start offline.
                EVMETOR.Renbenor.Client.Common.GConn.ChangeToLocal();
            });
        }

        [Fact]
        public void ASettingIsSavedFromTheMainMenu()
        {
            InMainWindow(main =>
            {
                var menu = Field<Dictionary<string, FuncMode>>(main, "_dicCurFuncsList");
                string shown = null;
                Boxes(() => Call(main, "OpenFunction", menu["B301"], ""), f => f is FrmSystemSetting, f =>
                {
                    Field<NumericUpDown>(f, "nudSheetDefQueryItemCnt").Value = 50;
                    shown = Save(f);
                    f.Close();
                });
                Assert.Equal("[保存成功!]", shown);
                Assert.Equal("50", DBHelper.GetSingle("select sys_var_value from t_sys_system where branch_no = '001' and sys_var_id = 'sheetdef_qryitem_cnt'").ToString().Trim());
            });
        }

        [Fact]
        public void AStoredValueCardIsRechargedFromTheMainMenu()
        {
            InMainWindow(main =>
            {
                // Head office's stored-value card type and its switch for stored value.
                DBHelper.ExecuteSql("insert into t_rm_vip_type (type_id, type_name, saving_flag, limit_times) values ('02', N'储值卡', '1', 0)");
                DBHelper.ExecuteSql("insert into t_sys_system (branch_no, sys_var_id, sys_var_name, sys_var_value) values ('000', 'pos_vip_sav', N'储值功能', '1')");
                var list = (FrmMemberList)Open(main, "6201");
                using (var form = new FrmMemberInfo(string.Empty, list.MenuModel))
                {
                    form.Show();
                    Field<UCTextView>(form, "ucVipId").Value = "M002";
                    Field<UCTextView>(form, "ucCardNum").Value = "M002";
                    Field<TextBox>(form, "ucVipName").Text = "李四";
                    Assert.Contains("保存成功", Save(form));
                }
                var menu = Field<Dictionary<string, FuncMode>>(main, "_dicCurFuncsList");
                string shown = null;
                Boxes(() => Call(main, "OpenFunction", menu["6301"], ""), f => f is FrmValueCardRecharge, f =>
                {
                    Field<TextBox>(f, "txtCardId").Text = "M002";
                    shown = Save(f, "btnSearch_Click");
                    Field<TextBox>(f, "txtReChargeAmt").Text = "100";
                    Field<TextBox>(f, "txtPayAmt").Text = "100";
                    shown += Boxes(() => Call(f, "btnValueCardRecharge_Click", null, EventArgs.Empty), yesTo: "是否确认储值卡充值");
                    f.Close();
                });
                Assert.True(shown.Contains("充值成功"), shown);
                string residual = DBHelper.GetSingle("select residual_amt from t_rm_vip_info where card_id = 'M002'").ToString();
                Assert.Equal(100m, new EVMETOR.FOOD.BLL.RMVipInfoBll().Decrypt(residual));
            });
        }
    }
}
