using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVMETOR.FOOD.Client;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.Modules;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.DAL;
using Enterprise.Tests.SqlServer;
using Xunit;

namespace Enterprise.Tests.FreshFood
{
    /// <summary>
    /// Line B's back-office jobs on the shipped database (059 Database/isszmbalv3.sql): each screen
    /// is made from its menu row as FrmMenu makes it, right after the dongle check and the login of
    /// 1001, and worked through its own handlers; what is saved is read back from the database.
    /// </summary>
    public class BackOfficeJobsTests : IClassFixture<SqlServerFixture>
    {
        private const string Database = "isszmbalv3";
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public BackOfficeJobsTests(SqlServerFixture fixture)
        {
            if (!File.Exists(Path.Combine(fixture.DataDirectory, Database + ".db")))
            {
                string repo = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(BackOfficeJobsTests).Assembly.Location), "..", "..", "..", ".."));
                SqlServerStandIn.Program.LoadScript(fixture.DataDirectory, Database, Path.Combine(repo, "059_EVMETORFOODDAL", "Database", Database + ".sql"));
                // head office's goods, as its download brings them, and a second store to transfer to
                DBHelper.SetSqlConn("127.0.0.1", fixture.Port, Database, "sa", "sa", "tests");
                DBHelper.ExecuteSql(@"insert into t_bd_item_info (item_no, item_name, item_subno, item_clsno, item_brand, unit_no, price, base_price, sale_price, vip_price,
                    measure_flag, main_supcust, status, display_flag, item_stock, sale_flag) values
                    ('200001', N'五花肉', '2001', '01', '01', N'斤', 12, 13, 16, 15, '1', '0001', '1', '1', '0', '0'),
                    ('200002', N'鸡蛋', '2002', '01', '01', N'斤', 4, 4.5, 5.5, 5.2, '1', '0001', '1', '1', '0', '0')");
                DBHelper.ExecuteSql("insert into t_bd_branch_info (branch_no, branch_name, property, trade_type, status) values ('001007', N'生鲜二店', '2', '1', '0')");
                DBHelper.ExecuteSql("insert into t_bd_supcust_info (supcust_no, supcust_flag, sup_name, region_no, display_flag) values ('C900', 'C', N'鲜果批发', '01', '1')");
            }
            Assert.True(DBHelper.SetSqlConn("127.0.0.1", fixture.Port, Database, "sa", "sa", "tests"));
            // the settings the start reads (the program's name, the server the scale tool is handed)
            AppInfo.InitDefualtAppInfo();
            foreach (var setting in new[] { new[] { "_serverName", "127.0.0.1" }, new[] { "_serverPort", fixture.Port }, new[] { "_dbLoginID", "sa" }, new[] { "_dbLoginPwd", "sa" } })
                typeof(AppInfo).GetField(setting[0], BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, setting[1]);
            typeof(AppInfo).GetField("_branchNo", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, "001006");
            typeof(AppInfo).GetField("_branchType", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, "1");
            using (var background = new FrmBackground())
            {
                Assert.True((bool)typeof(FrmBackground).GetMethod("SetSysInfo", Any).Invoke(background, null));
            }
            GOper.OperId = "1001";
            GOper.FuncGrantData = null;
        }

        internal static object Field(object form, string name)
        {
            for (Type t = form.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any | BindingFlags.DeclaredOnly);
                if (f != null) return f.GetValue(form);
            }
            throw new MissingFieldException(form.GetType().Name, name);
        }

        private static object Call(object form, string name, params object[] args)
        {
            for (Type t = form.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(Any | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
                if (m != null) return m.Invoke(form, args);
            }
            throw new MissingMethodException(form.GetType().Name, name);
        }

        /// <summary>The screen of a menu row, made as FrmMenu.OpenFunction makes it.</summary>
        internal static FrmBase OpenFromMenu(string menuId)
        {
            using (var menu = new FrmMenu())
            {
                menu.Show();   // its Load reads the operator's menus
                var func = (FuncMode)Call(menu, "GetFuncMode", menuId);
                Assert.True((bool)Call(menu, "OpenGrant", func));
                menu.Hide();
                string name = func.FuncFrm.ToUpper() == "FRMSHEET" ? "FrmSheet" + func.FuncParam.Replace("TransNo=", string.Empty) : func.FuncFrm;
                Type type = typeof(FrmMenu).Assembly.GetType("EVMETOR.FOOD.Client.Modules." + name);
                var form = (FrmBase)Activator.CreateInstance(type);
                form.MenuModel = func;
                form.Show();
                return form;
            }
        }

        /// <summary>Runs a handler and answers each message box it shows (Yes to a question, else OK); returns their texts.</summary>
        internal static List<string> Answering(Action handler)
        {
            var shown = new List<string>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().ToList())
                {
                    FieldInfo text = box.GetType().GetField("msgbox_text", Any);
                    if (box.Visible && text != null)
                    {
                        shown.Add((string)text.GetValue(box));
                        Button button = box.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes") ?? box.Controls.OfType<Button>().First();
                        button.PerformClick();
                    }
                }
            };
            timer.Start();
            try
            {
                handler();
            }
            finally
            {
                timer.Dispose();
            }
            return shown;
        }

        /// <summary>Picks a report of a menu row's group in its tree, searches and returns the rows it lists.</summary>
        internal static List<DataGridViewRow> Search(FrmRpts rpts, string report)
        {
            var tree = (TreeView)Field(rpts, "trvList");
            Func<TreeNodeCollection, IEnumerable<TreeNode>> nodes = null;
            nodes = c => c.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(nodes(n.Nodes)));
            tree.SelectedNode = nodes(tree.Nodes).Single(n => n.Text == report);
            var query = (FrmRptQuery)rpts.Controls.Cast<Control>().SelectMany(All).OfType<FrmRptQuery>().Single(f => f.Visible);
            ((Button)Field(query, "btnSearch")).PerformClick();
            var grid = (DataGridView)Field(query, "dgvSearch");
            for (int i = 0; i < 100 && grid.Rows.Count == 0; i++)
            {
                System.Threading.Thread.Sleep(100);   // the query runs on its own thread
                Application.DoEvents();
            }
            return grid.Rows.Cast<DataGridViewRow>().ToList();
        }

        private static IEnumerable<Control> All(Control parent)
        {
            yield return parent;
            foreach (Control c in parent.Controls)
                foreach (Control d in All(c)) yield return d;
        }

        /// <summary>Types into a detail cell and leaves it, as the grid hands the edit to the sheet.</summary>
        internal static void Enter(FrmSheet sheet, int row, string column, string value)
        {
            DataTable detail = sheet.dgvDetail.DtSource;
            if (row >= detail.Rows.Count)
            {
                Call(sheet, "AddNewRow");
            }
            typeof(FrmSheet).GetField("_backUpData", Any).SetValue(sheet, detail.DefaultView[row][column]);
            detail.DefaultView[row][column] = value;
            Assert.Empty(Answering(() => Call(sheet, "dgvDetail_CellEndEdit", sheet.dgvDetail, new DataGridViewCellEventArgs(sheet.dgvDetail.Columns[column].Index, row))));
        }

        [Fact]
        public void NewItemsAreSavedAsTheStoresApplicationsAndListed()
        {
            var list = (FrmItemList)OpenFromMenu("7101");
            try
            {
                foreach (var item in new[] { new[] { "100001", "红富士苹果", "5", "8" }, new[] { "100002", "西红柿", "2.5", "3.8" } })
                {
                    using (var form = new FrmItem(string.Empty, "01", string.Empty, string.Empty))
                    {
                        form.Show();
                        ((Control)Field(form, "txtItemNo")).Text = item[0];
                        ((Control)Field(form, "txtItemName")).Text = item[1];
                        ((EVMETOR.FOOD.Client.UControls.UCSearchCodeName)Field(form, "ucBrand")).Value = "01";
                        ((Control)Field(form, "txtUnitNo")).Text = "斤";
                        ((Control)Field(form, "txtPrice")).Text = item[2];
                        ((Control)Field(form, "txtSalePrice")).Text = item[3];
                        Assert.Equal(new[] { "保存成功！" }, Answering(() => Call(form, "btnSave_Click", null, EventArgs.Empty)));
                    }
                }
                list.GetData(false);
                DataGridView grid = (DataGridView)Field(list, "dgvList");
                Assert.Equal(new[] { "红富士苹果", "西红柿" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["item_name"].Value.ToString()));
                Assert.Equal("生鲜一店", grid.Rows[0].Cells["branchName"].Value);
                DataTable saved = DBHelper.GetData("select item_clsno, item_brand, sale_price, branch_no from t_bd_appitem_info where item_no = '100002'");
                Assert.Equal("01", saved.Rows[0]["item_clsno"]);
                Assert.Equal(3.8m, saved.Rows[0]["sale_price"]);
                Assert.Equal("001006", saved.Rows[0]["branch_no"]);
            }
            finally
            {
                list.Close();
            }
        }

        [Fact]
        public void PurchaseAndTransferSheetsAreSavedAndApproved()
        {
            foreach (var job in new[] { new { menu = "2102", head = "ucunSupcut", partner = "0001", master = "t_pm_sheet_master", detail = "t_pm_sheet_detail", amount = 240m, sheet = "PI" },
                                        new { menu = "2104", head = "ucunSupcut", partner = "0001", master = "t_pm_sheet_master", detail = "t_pm_sheet_detail", amount = 36m, sheet = "RO" },
                                        new { menu = "8101", head = "ucDBranchNO", partner = "001007", master = "t_im_sheet_master", detail = "t_im_sheet_detail", amount = 79m, sheet = "DO" },
                                        new { menu = "5102", head = "ucunSupcut", partner = "C900", master = "t_wm_sheet_master", detail = "t_wm_sheet_detail", amount = 48.5m, sheet = "SO" },
                                        new { menu = "8102", head = "ucOutBranch", partner = "001007", master = "t_im_sheet_master", detail = "t_im_sheet_detail", amount = 39.5m, sheet = "DI" } })
            {
                var sheet = (FrmSheet)OpenFromMenu(job.menu);
                try
                {
                    ((EVMETOR.FOOD.Client.UControls.UCSearchCodeName)Field(sheet, job.head)).Value = job.partner;
                    Enter(sheet, 0, "item_no", "200001");
                    Enter(sheet, 0, "real_qty", job.sheet == "PI" ? "10" : job.sheet == "DO" ? "4" : "2");
                    Enter(sheet, 1, "item_no", "200002");
                    Enter(sheet, 1, "real_qty", job.sheet == "PI" ? "30" : job.sheet == "DO" ? "6" : "3");
                    List<string> shown = Answering(() => Call(sheet, "tlMain_SaveData", null, EventArgs.Empty));
                    Assert.Equal("保存成功!", shown[0]);
                    Assert.Equal("审核成功！", shown.Last());
                }
                finally
                {
                    sheet.Close();
                }
                DataTable master = DBHelper.GetData("select sheet_no, branch_no, approve_flag, confirm_man, sheet_amt from " + job.master + " where sheet_no like '" + job.sheet + "%'");
                Assert.Equal(1, master.Rows.Count);
                Assert.StartsWith(job.sheet + "001006", master.Rows[0]["sheet_no"].ToString());
                Assert.Equal("1", master.Rows[0]["approve_flag"]);
                Assert.Equal("1001", master.Rows[0]["confirm_man"]);
                Assert.Equal(job.amount, master.Rows[0]["sheet_amt"]);
                Assert.Equal(2, Convert.ToInt32(DBHelper.GetSingle("select count(*) from " + job.detail + " where sheet_no = '" + master.Rows[0]["sheet_no"] + "'")));
            }
            // 7205 采购查询 → 商品汇总: the store box holds the login's store and the approved purchases and returns are summed
            var rpts = (FrmRpts)OpenFromMenu("7205");
            try
            {
                List<DataGridViewRow> rows = Search(rpts, "商品汇总");
                Assert.Equal("001006", ((EVMETOR.FOOD.Client.UControls.UCSearchCode)Field(((Dictionary<string, object>)Field(rpts, "_dicForm"))["FrmStmPmItemSummary"], "ucBranchNo")).Value);
                Assert.Equal(new[] { "200001|10|-2", "200002|30|-3" }, rows.Select(r => r.Cells["item_no"].Value + "|" + Convert.ToDecimal(r.Cells["pi_qty"].Value).ToString("0.##") + "|" + Convert.ToDecimal(r.Cells["ro_qty"].Value).ToString("0.##")).OrderBy(x => x));
            }
            finally
            {
                rpts.Close();
            }
        }

        [Fact]
        public void CashierReportListsTheTillsUploadedPayments()
        {
            // a cash payment of the till, as 054's upload hands it to the procedure (no @outParam)
            DBHelper.ExecuteSql("exec p_payflow_upload 'F1', 1, 16, '001006', 'RMB', 'A', '', '', '', 'RMB', 1, 16, @day, '1001', '', '1001', '', '', 1, ''",
                new System.Data.SqlClient.SqlParameter("@day", DateTime.Today.AddHours(10)));
            var rpts = (FrmRpts)OpenFromMenu("B104");
            try
            {
                var report = (FrmRptQuery)((Dictionary<string, object>)Field(rpts, "_dicForm"))["FrmMivotorOperPay"];
                ((Button)Field(report, "btnSearch")).PerformClick();
                var grid = (DataGridView)Field(report, "dgvSearch");
                for (int i = 0; i < 100 && grid.Rows.Count == 0; i++)
                {
                    System.Threading.Thread.Sleep(100);   // the query runs on its own thread and hands its rows back to the form
                    Application.DoEvents();
                }
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single();
                Assert.Equal("系统管理员", row.Cells["oper_name"].Value);
                Assert.Equal("人民币现金", row.Cells["pay_way"].Value);
                Assert.Equal(16m, Convert.ToDecimal(row.Cells["real_amt"].Value));

                // 打印: the preview gets the report's title and its rows through the CommRdlc subreport
                Microsoft.Reporting.WinForms.LocalReport printed = null;
                var timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    Form print = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is FrmReportPrint && f.Visible);
                    if (print != null)
                    {
                        timer.Stop();
                        printed = ((Microsoft.Reporting.WinForms.ReportViewer)Field(print, "RvPrint")).LocalReport;
                        print.Close();
                    }
                };
                timer.Start();
                Call(report, "tlMain_Print", null, EventArgs.Empty);
                timer.Dispose();
                Assert.StartsWith("收银员对帐_", printed.DisplayName);
                Assert.Equal("收银员对帐", printed.GetParameters().Single(p => p.Name == "print_title").Values.Single());
                Assert.Equal(1, ((DataTable)printed.SubreportDataSources["ReportDB"].Value).Rows.Count);
            }
            finally
            {
                rpts.Close();
            }
        }

        [Fact]
        public void ANewMemberIsSavedAndItsStoredValueCardRecharged()
        {
            var member = OpenFromMenu("6101");
            try
            {
                ((EVMETOR.FOOD.Client.UControls.UCTextView)Field(member, "ucVipId")).Value = "M001";
                ((EVMETOR.FOOD.Client.UControls.UCTextView)Field(member, "ucCardNum")).Value = "C001";
                ((Control)Field(member, "ucVipName")).Text = "张三";
                Assert.Equal(new[] { "保存成功！" }, Answering(() => Call(member, "btnSave_Click", null, EventArgs.Empty)));
            }
            finally
            {
                member.Close();
            }
            Assert.Equal("01", DBHelper.GetSingle("select card_type from t_rm_vip_info where card_id = 'M001'"));
            // stored value is switched on at head office
            DBHelper.ExecuteSql("insert into t_sys_system (sys_var_id, sys_var_name, sys_var_value, branch_no) values ('pos_vip_sav', N'储值', '1', '000')");
            var recharge = OpenFromMenu("6305");
            try
            {
                ((Control)Field(recharge, "txtCardId")).Text = "M001";
                Call(recharge, "btnSearch_Click", null, EventArgs.Empty);
                Assert.Equal("张三", ((Control)Field(recharge, "txtCardName")).Text);
                ((Control)Field(recharge, "txtReChargeAmt")).Text = "100";
                ((Control)Field(recharge, "txtPayAmt")).Text = "100";
                Assert.Equal(new[] { "是否确认储值卡充值?", "充值成功!" }, Answering(() => Call(recharge, "btnValueCardRecharge_Click", null, EventArgs.Empty)));
            }
            finally
            {
                recharge.Close();
            }
            var bll = new EVMETOR.FOOD.BLL.RMVipInfoBll();
            Assert.Equal(100m, bll.Decrypt(DBHelper.GetSingle("select residual_amt from t_rm_vip_info where card_id = 'M001'").ToString()));
            Assert.Equal("RMB", DBHelper.GetSingle("select payway from t_rm_vip_savelist where card_id = 'M001'"));
        }

        [Fact]
        public void AQuitCardTypedWithoutASearchHasItsBalanceRefunded()
        {
            var bll = new EVMETOR.FOOD.BLL.RMVipInfoBll();
            DBHelper.ExecuteSql("insert into t_rm_vip_info (card_id, card_no, card_type, vip_name, card_status, branch_no, residual_amt, save_amt) values ('Q001', 'Q001', '01', N'李四', '0', '001', @amt, 50)",
                new System.Data.SqlClient.SqlParameter("@amt", bll.Encrypt("50")));
            var quit = OpenFromMenu("6206");
            try
            {
                ((Control)Field(quit, "txtCardId")).Text = "Q001";
                Assert.Contains("退卡时是否退金额？", Answering(() => ((Button)Field(quit, "btnStatusChange")).PerformClick()));
            }
            finally
            {
                quit.Close();
            }
            Assert.Equal("0", DBHelper.GetSingle("select residual_amt from t_rm_vip_info where card_id = 'Q001'").ToString().Trim());
        }

        [Fact]
        public void ANewCustomerIsSavedFromTheMenu()
        {
            var customer = OpenFromMenu("5101");
            try
            {
                ((Control)Field(customer, "txtSupcustNo")).Text = "C001";
                ((Control)Field(customer, "txtSupName")).Text = "鲜果批发";
                ((ComboBox)Field(customer, "cmbRegionNo")).SelectedIndex = 0;   // 本地, the store's area
                Assert.Equal(new[] { "保存成功！" }, Answering(() => ((Button)Field(customer, "btnSave")).PerformClick()));
            }
            finally
            {
                customer.Close();
            }
            Assert.Equal("01", DBHelper.GetSingle("select region_no from t_bd_supcust_info where supcust_no = 'C001' and supcust_flag = 'C'"));
        }

        [Fact]
        public void DeviceSettingsListTheScaleTypesAndAreSavedForThisTill()
        {
            var form = OpenFromMenu("4104");
            try
            {
                var scaleTypes = (ListBox)Field(form, "lstPCSet");
                scaleTypes.SelectedIndex = 0;   // a new till has none chosen
                Assert.Equal("99", scaleTypes.SelectedValue);
                ((ComboBox)Field(form, "cbbScalePort")).Text = "COM3";
                List<string> shown = Answering(() => Call(form, "btnSave_Click", null, EventArgs.Empty));
                Assert.DoesNotContain(shown, t => t.Contains("失败") || t.Contains("权限"));
            }
            finally
            {
                form.Close();
            }
            Assert.Equal("COM3", DBHelper.GetSingle("select sys_var_value from t_sys_system where branch_no = '0101' and sys_var_id = 'device_scale_port'"));
            Assert.Equal("99", DBHelper.GetSingle("select sys_var_value from t_sys_system where branch_no = '0101' and sys_var_id = 'pos_pc_scalestype'"));
            form = OpenFromMenu("4104");
            try
            {
                Assert.Equal("COM3", ((ComboBox)Field(form, "cbbScalePort")).Text);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void TheScaleEntryOpensTheScaleToolStarter()
        {
            using (var menu = new FrmMenu())
            {
                menu.Show();
                var func = (FuncMode)Call(menu, "GetFuncMode", "B213");
                // the starter looks for the scale tool beside the program (here the test runner's folder)
                Assert.Equal(new[] { "没有找到电子秤程序：EVMETOR.ElectronicScale.exe" }, Answering(() => Call(menu, "OpenFunction", func)));
            }
        }

        [Fact]
        public void TheScaleToolStartsFromB213WithItsArgumentsAndStaysUp()
        {
            // the scale tool beside the program, as the build puts it beside 057's exe
            string from = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(BackOfficeJobsTests).Assembly.Location), "..", "..", "..", "..", "052_EVMETORElectronicScale", "bin", "Debug", "net48"));
            List<string> copied = Directory.GetFiles(from).Select(f => Path.Combine(Application.StartupPath, Path.GetFileName(f)))
                .Concat(new[] { "item.db", "sale.db", "Application.xml" }.Select(f => Path.Combine(Application.StartupPath, f))).Where(f => !File.Exists(f)).ToList();
            foreach (string file in copied.Where(f => File.Exists(Path.Combine(from, Path.GetFileName(f)))))
                File.Copy(Path.Combine(from, Path.GetFileName(file)), file);
            Func<int[]> scales = () => Directory.GetDirectories("/proc").Select(d => Path.GetFileName(d)).Where(d => d.All(char.IsDigit))
                .Where(d => { try { return File.ReadAllText("/proc/" + d + "/cmdline").Contains("EVMETOR.ElectronicScale.exe"); } catch (Exception) { return false; } })
                .Select(int.Parse).ToArray();
            int[] before = scales();
            System.Diagnostics.Process scale = null;
            try
            {
                using (var menu = new FrmMenu())
                {
                    menu.Show();
                    Assert.Empty(Answering(() => Call(menu, "OpenFunction", (FuncMode)Call(menu, "GetFuncMode", "B213"))));
                }
                for (int i = 0; i < 100 && scale == null; i++)
                {
                    System.Threading.Thread.Sleep(100);
                    int id = scales().Except(before).FirstOrDefault();
                    if (id != 0) scale = System.Diagnostics.Process.GetProcessById(id);
                }
                Assert.NotNull(scale);
                string args = File.ReadAllText("/proc/" + scale.Id + "/cmdline").Replace('\0', ' ');
                Assert.Contains(" FOOD3 ", args);
                Assert.Contains(" 001006 ", args);
                System.Threading.Thread.Sleep(3000);
                Assert.False(scale.HasExited);   // it stays up (its window waits for the user)
            }
            finally
            {
                if (scale != null && !scale.HasExited)
                {
                    scale.Kill();
                    scale.WaitForExit(10000);
                }
                foreach (string file in copied)
                    File.Delete(file);
            }
        }

        [Fact]
        public void AStocktakeBatchIsStartedAndItsSheetSavedAndApproved()
        {
            DBHelper.ExecuteSql("insert into t_im_branch_stock (branch_no, item_no, stock_qty, avg_cost) values ('001006', '200001', 10, 12), ('001006', '200002', 20, 4)");
            var init = OpenFromMenu("7104");
            string batch;
            try
            {
                Assert.Equal("001006", ((EVMETOR.FOOD.Client.UControls.UCSearchCode)Field(init, "ucclBranchNO")).Value);
                Assert.Equal("保存成功!", Answering(() => Call(init, "btnSave_Click", null, EventArgs.Empty)).Last());   // 全场盘点
                batch = ((Control)Field(init, "txtSheetNo")).Text;
            }
            finally
            {
                init.Close();
            }
            var sheet = (FrmSheet)OpenFromMenu("7102");
            try
            {
                // 打开: the list of the store's open batches hands the chosen one back
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    Form list = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is FrmSheetListPD && f.Visible);
                    if (list != null)
                    {
                        timer.Stop();
                        Call(list, "btnQuery_Click", null, EventArgs.Empty);
                        Call(list, "btnOk_Click", null, EventArgs.Empty);
                    }
                };
                timer.Start();
                Call(sheet, "tlMain_OpenSheet", null, EventArgs.Empty);
                timer.Dispose();
                DataTable detail = sheet.dgvDetail.DtSource;
                Assert.Equal(new[] { 10m, 20m }, detail.Rows.Cast<DataRow>().OrderBy(r => r["item_no"]).Select(r => Convert.ToDecimal(r["stock_qty"])));
                Enter(sheet, detail.Rows.IndexOf(detail.Select("item_no = '200001'")[0]), "check_qty", "8");
                Enter(sheet, detail.Rows.IndexOf(detail.Select("item_no = '200002'")[0]), "check_qty", "21");
                // 盈亏 = count - book
                Assert.Equal(new[] { -2m, 1m }, detail.Rows.Cast<DataRow>().OrderBy(r => r["item_no"]).Select(r => Convert.ToDecimal(r["balance_qty"])));
                Call(sheet, "tlDetailList_AddNewRow", null, EventArgs.Empty);   // 全选
                List<string> shown = Answering(() => Call(sheet, "tlMain_SaveData", null, EventArgs.Empty));
                Assert.Equal("保存成功!", shown[0]);
                Assert.Equal("审核成功！", shown.Last());
            }
            finally
            {
                sheet.Close();
            }
            Assert.Equal("1", DBHelper.GetSingle("select approve_flag from t_im_check_init where sheet_no = '" + batch + "'"));
            Assert.Equal(8m, DBHelper.GetSingle("select check_qty from t_im_check_sum where sheet_no = '" + batch + "' and item_no = '200001' and process_status = '1'"));
            Assert.Equal(1m, DBHelper.GetSingle("select balance_qty from t_im_check_sum where sheet_no = '" + batch + "' and item_no = '200002'"));
            // 7204 盘点报表 → 盘点差异 lists the differences of the approved count
            var rpts = (FrmRpts)OpenFromMenu("7204");
            try
            {
                Assert.Equal(new[] { "200001|-2", "200002|1" }, Search(rpts, "盘点差异").Select(r => r.Cells["item_no"].Value + "|" + Convert.ToDecimal(r.Cells["balance_qty"].Value).ToString("0.##")).OrderBy(x => x));
            }
            finally
            {
                rpts.Close();
            }
        }

        [Fact]
        public void ASalesReceiptOpensInTheReceiptViewWithItsLines()
        {
            // the till's receipt on the server, and a window receipt printer for this till
            DBHelper.ExecuteSql(@"insert into t_rm_saleflow (flow_id, flow_no, branch_no, item_no, source_price, sale_price, sale_qnty, sale_money, sell_way, oper_id, sale_man, oper_date) values
                (1, '0101202612150001', '001006', '200001', 16, 16, 2, 32, 'A', '1001', '9999', getdate())");
            DBHelper.ExecuteSql(@"insert into t_rm_payflow (flow_id, flow_no, branch_no, sale_amount, pay_way, pay_amount, coin_no, coin_rate, sell_way, oper_id, oper_date, memo) values
                (1, '0101202612150001', '001006', 32, 'RMB', 32, 'RMB', 1, 'A', '1001', getdate(), '')");
            DBHelper.ExecuteSql("update t_bd_item_info set item_subname = N'五花肉' where item_no = '200001'");   // the receipt prints the short name
            DBHelper.ExecuteSql("insert into t_sys_system (sys_var_id, sys_var_name, sys_var_value, branch_no) values ('device_select_win_print', N'窗口打印', '1', '0101'), ('device_win_printer', N'打印机', 'PDF', '0101')");
            var rpts = (FrmRpts)OpenFromMenu("4106");
            try
            {
                List<DataGridViewRow> rows = Search(rpts, "销售流水");
                var report = (FrmRptQuery)((Dictionary<string, object>)Field(rpts, "_dicForm"))["FrmMivotorSaleFlow"];
                var grid = (DataGridView)Field(report, "dgvSearch");
                DataGridViewRow sale = rows.FirstOrDefault(r => "0101202612150001".Equals(r.Cells["flow_no"].Value.ToString().Trim()));
                Assert.True(sale != null, string.Join(",", rows.Select(r => r.Cells["flow_no"].Value)));
                grid.CurrentCell = sale.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                List<string> lines = null;
                string title = null;
                var timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    Form view = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is FrmPOSPrintView && f.Visible);
                    if (view == null) return;
                    timer.Stop();
                    title = view.Text;
                    lines = ((ListBox)Field(view, "listBox1")).Items.Cast<object>().Select(o => o.ToString()).ToList();
                    view.Close();
                };
                timer.Start();
                Call(report, "dgvSearch_CellDoubleClick", grid, new DataGridViewCellEventArgs(0, grid.CurrentCell.RowIndex));
                timer.Dispose();
                Assert.Equal(AppInfo.AppName, title);
                Assert.True(lines.Any(l => l.Contains("五花肉")), string.Join(" / ", lines));
                Assert.Contains(lines, l => l.Contains("32.00"));
            }
            finally
            {
                rpts.Close();
                // the other reports of this class sum the store's flows
                DBHelper.ExecuteSql("delete from t_rm_saleflow where flow_no = '0101202612150001'; delete from t_rm_payflow where flow_no = '0101202612150001'");
            }
        }

        [Fact]
        public void TheCardAndStartFormsStandOnLineBsPopup()
        {
            var loss = OpenFromMenu("6204");
            try
            {
                Assert.IsType<FrmVipCardChangeStatus>(loss);
                Assert.Equal("挂失", ((Control)Field(loss, "lblTitle")).Text);
                Assert.Equal(AppInfo.AppName, loss.Text);
            }
            finally
            {
                loss.Close();
            }
            var change = OpenFromMenu("6208");
            try
            {
                Assert.IsType<FrmVipCardChange>(change);
            }
            finally
            {
                change.Close();
            }
            using (var form = new FrmChangeDb())
            {
                form.Show();
                Assert.Equal(AppInfo.AppName, form.Text);
            }
            // the dongle registration stays refusing (the licence stand-in refuses every code)
            using (var form = new FrmDogRegInput())
            {
                form.Show();
                ((RadioButton)Field(form, "rdoRegNo")).Checked = true;
                ((Control)Field(form, "txtRegNo")).Text = "12345678";
                Assert.Equal(new[] { "注册失败！" }, Answering(() => ((Button)Field(form, "btnReg")).PerformClick()));
            }
        }

        [Fact]
        public void ARequisitionIsSavedApprovedAndListedInTheReplenishmentTracking()
        {
            var sheet = (FrmSheet)OpenFromMenu("8105");
            string sheetNo;
            try
            {
                Assert.IsType<FrmSheetDY>(sheet);
                ((EVMETOR.FOOD.Client.UControls.UCSearchCodeName)Field(sheet, "ucDBranchNO")).Value = "001007";   // ship from the other store
                Enter(sheet, 0, "item_no", "200002");
                Enter(sheet, 0, "real_qty", "6");
                List<string> shown = Answering(() => Call(sheet, "tlMain_SaveData", null, EventArgs.Empty));
                Assert.Equal("保存成功!", shown[0]);
                Assert.Equal("审核成功！", shown.Last());
            }
            finally
            {
                sheet.Close();
            }
            DataTable master = DBHelper.GetData("select sheet_no, branch_no, d_branch_no, approve_flag from t_im_sheet_master where trans_no = 'DY'");
            Assert.Equal("001007|001006|1", master.Rows[0]["branch_no"] + "|" + master.Rows[0]["d_branch_no"] + "|" + master.Rows[0]["approve_flag"]);
            sheetNo = master.Rows[0]["sheet_no"].ToString();
            // 8204 分店补货跟踪 → 要货明细 with its sheet quantity and amount columns
            var rpts = (FrmRpts)OpenFromMenu("8204");
            try
            {
                DataGridViewRow row = Search(rpts, "要货明细").Single();
                Assert.Equal(sheetNo, row.Cells["sheet_no"].Value);
                Assert.Equal(6m, Convert.ToDecimal(row.Cells["real_qty"].Value));
            }
            finally
            {
                rpts.Close();
            }
        }

        [Fact]
        public void SystemSettingIsSavedForTheStore()
        {
            var form = OpenFromMenu("B101");
            try
            {
                ((NumericUpDown)Field(form, "nudSheetDefQueryItemCnt")).Value = 80;
                Assert.Equal(new[] { "保存成功!" }, Answering(() => ((Button)Field(form, "btnSave")).PerformClick()));
            }
            finally
            {
                form.Close();
            }
            Assert.Equal("80", DBHelper.GetSingle("select sys_var_value from t_sys_system where sys_var_id = 'sheetdef_qryitem_cnt' and branch_no = '001006'"));
        }
    }
}
