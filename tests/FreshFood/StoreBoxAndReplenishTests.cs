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
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.DAL;
using Enterprise.Tests.Pos;
using Enterprise.Tests.SqlServer;
using Xunit;

namespace Enterprise.Tests.FreshFood
{
    /// <summary>
    /// Line B's store and search boxes and 8204's requisition reports on the shipped database, right
    /// after the dongle check and the login of 1001 at store 001006: each screen is made from its menu
    /// row as FrmMenu makes it, given the screen, and worked by clicks and keys on what it shows.
    /// </summary>
    public class StoreBoxAndReplenishTests : IClassFixture<SqlServerFixture>
    {
        private const string Database = "isszmbalv3";
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public StoreBoxAndReplenishTests(SqlServerFixture fixture)
        {
            if (!File.Exists(Path.Combine(fixture.DataDirectory, Database + ".db")))
            {
                string repo = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(StoreBoxAndReplenishTests).Assembly.Location), "..", "..", "..", ".."));
                SqlServerStandIn.Program.LoadScript(fixture.DataDirectory, Database, Path.Combine(repo, "059_EVMETORFOODDAL", "Database", Database + ".sql"));
                // head office's goods, a second store and a customer, as its download brings them
                DBHelper.SetSqlConn("127.0.0.1", fixture.Port, Database, "sa", "sa", "tests");
                DBHelper.ExecuteSql(@"insert into t_bd_item_info (item_no, item_name, item_subno, item_clsno, item_brand, unit_no, price, base_price, sale_price, vip_price,
                    measure_flag, main_supcust, status, display_flag, item_stock, sale_flag) values
                    ('200101', N'牛腩', '2101', '01', '01', N'斤', 30, 32, 38, 36, '1', '0001', '1', '1', '0', '0'),
                    ('200102', N'白菜', '2102', '01', '01', N'斤', 1, 1.2, 2, 1.8, '1', '0001', '1', '1', '0', '0')");
                DBHelper.ExecuteSql("insert into t_bd_branch_info (branch_no, branch_name, property, trade_type, status) values ('001007', N'生鲜二店', '2', '1', '0')");
                DBHelper.ExecuteSql("insert into t_bd_supcust_info (supcust_no, supcust_flag, sup_name, region_no, display_flag, mbranch_no) values ('K01', 'C', N'食堂客户', '01', '1', '001006')");
            }
            Assert.True(DBHelper.SetSqlConn("127.0.0.1", fixture.Port, Database, "sa", "sa", "tests"));
            AppInfo.InitDefualtAppInfo();
            typeof(AppInfo).GetField("_branchNo", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, "001006");
            typeof(AppInfo).GetField("_branchType", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, "1");
            using (var background = new FrmBackground())
            {
                Assert.True((bool)typeof(FrmBackground).GetMethod("SetSysInfo", Any).Invoke(background, null));
            }
            GOper.OperId = "1001";
            GOper.FuncGrantData = null;
        }

        private static object Field(object form, string name)
        {
            return TillModuleSession.Field(form, name);
        }

        /// <summary>The screen of a menu row, made as FrmMenu.OpenFunction makes it, given the screen as a window manager would.</summary>
        private static FrmBase Open(string menuId)
        {
            using (var menu = new FrmMenu())
            {
                menu.Show();
                var func = (FuncMode)TillModuleSession.Call(menu, "GetFuncMode", menuId);
                Assert.True((bool)TillModuleSession.Call(menu, "OpenGrant", func));
                menu.Hide();
                string name = func.FuncFrm.ToUpper() == "FRMSHEET" ? "FrmSheet" + func.FuncParam.Replace("TransNo=", string.Empty) : func.FuncFrm;
                var form = (FrmBase)Activator.CreateInstance(typeof(FrmMenu).Assembly.GetType("EVMETOR.FOOD.Client.Modules." + name));
                form.MenuModel = func;
                form.Show();
                form.Bounds = Screen.PrimaryScreen.Bounds;
                TillModuleSession.Pump(300);
                return form;
            }
        }

        /// <summary>Runs the action, closing each message box it shows (Yes where it asks); returns their texts.</summary>
        private static List<string> Boxes(Action action)
        {
            var shown = new List<string>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                {
                    FieldInfo text = f.GetType().GetField("msgbox_text", Any);
                    if (text == null) continue;
                    shown.Add((string)text.GetValue(f));
                    Button yes = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes");
                    if (yes != null) f.DialogResult = DialogResult.Yes;
                    else f.Close();
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return shown;
        }

        /// <summary>Types a code into a code box and presses Enter, which looks it up.</summary>
        private static void TypeCode(Control box, string code)
        {
            TillModuleSession.Click((Control)Field(box, "txtValue"));
            TillModuleSession.Type(code + "\r");
        }

        /// <summary>Clicks a report of the group's tree, then its 查询; the report and the rows it lists.</summary>
        private static FrmRptQuery Search(FrmRpts rpts, string report, out List<DataGridViewRow> rows)
        {
            var tree = (TreeView)Field(rpts, "trvList");
            Func<TreeNodeCollection, IEnumerable<TreeNode>> nodes = null;
            nodes = c => c.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(nodes(n.Nodes)));
            TreeNode node = nodes(tree.Nodes).Single(n => n.Text == report);
            node.EnsureVisible();
            TillModuleSession.Click(tree, new System.Drawing.Point(node.Bounds.X + node.Bounds.Width / 2, node.Bounds.Y + node.Bounds.Height / 2));
            var query = TillModuleSession.Controls(rpts).OfType<FrmRptQuery>().Single(f => f.Visible);
            var grid = (DataGridView)Field(query, "dgvSearch");
            List<string> shown = Boxes(() =>
            {
                TillModuleSession.Click((Control)Field(query, "btnSearch"));
                TillModuleSession.PumpUntil(() => grid.Rows.Count > 0);   // the query runs on its own thread
            });
            Assert.True(shown.Count == 0, report + ": " + string.Join(" / ", shown));
            rows = grid.Rows.Cast<DataGridViewRow>().ToList();
            return query;
        }

        private static string Cells(DataGridViewRow row, params string[] columns)
        {
            return string.Join("|", columns.Select(c => row.Cells[c].Value is decimal d ? d.ToString("0.##") : Convert.ToString(row.Cells[c].Value).Trim()));
        }

        /// <summary>Saves a sheet by its 保存 (Yes to 审核); the messages it showed.</summary>
        private static List<string> Save(FrmSheet sheet)
        {
            return Boxes(() => TillModuleSession.Click(((ToolStrip)Field(sheet, "tlMain")).Items["tliSave"]));
        }

        /// <summary>
        /// A line put in the sheet's table and its end of edit run, as the grid hands it on (under
        /// Mono a new row leaves line B's grid out of step with its table: see the README's limits).
        /// </summary>
        private static void Line(FrmSheet sheet, int row, string item, string qty)
        {
            foreach (var cell in new[] { new[] { "item_no", item }, new[] { "real_qty", qty } })
            {
                DataTable detail = sheet.dgvDetail.DtSource;
                if (row >= detail.Rows.Count)
                    TillModuleSession.Call(sheet, "AddNewRow");
                typeof(FrmSheet).GetField("_backUpData", Any).SetValue(sheet, detail.DefaultView[row][cell[0]]);
                detail.DefaultView[row][cell[0]] = cell[1];
                Assert.Empty(Boxes(() => sheet.dgvDetail_CellEndEdit(sheet.dgvDetail, new DataGridViewCellEventArgs(sheet.dgvDetail.Columns[cell[0]].Index, row))));
            }
        }

        [Fact]
        public void OnlySingleStoreBoxesHoldTheLoginsStoreAndTheTransferQueryListsADOAndADI()
        {
            // an approved DO to 001007 and an approved DI from it
            DBHelper.ExecuteSql(@"insert into t_im_sheet_master (sheet_no, trans_no, branch_no, d_branch_no, approve_flag, work_date, oper_date, sheet_amt) values
                ('DO00100601', 'DO', '001006', '001007', '1', getdate(), getdate(), 120), ('DI00100601', 'DI', '001006', '001007', '1', getdate(), getdate(), 6)");
            DBHelper.ExecuteSql(@"insert into t_im_sheet_detail (sheet_no, item_no, real_qty, valid_price, sale_price, tax) values
                ('DO00100601', '200101', 4, 30, 38, 0), ('DI00100601', '200102', 6, 1, 2, 0)");
            var rpts = (FrmRpts)Open("8202");
            try
            {
                FrmRptQuery query = Search(rpts, "商品汇总", out List<DataGridViewRow> rows);
                foreach (string box in new[] { "ucBranchNO", "ucDBranchNO" })
                    Assert.Equal("|True", ((UCSearchCode)Field(query, box)).Value + "|" + ((UCSearchCode)Field(query, box)).isEnable);
                Assert.Equal(new[] { "200101|4|0", "200102|0|6" }, rows.Select(r => Cells(r, "item_no", "mo_qty", "mi_qty")).OrderBy(x => x));
            }
            finally
            {
                rpts.Close();
            }
            // a count and a till's payment at each store
            DBHelper.ExecuteSql("insert into t_im_check_init (sheet_no, branch_no, approve_flag, oper_date) values ('PD00100601', '001006', '1', getdate()), ('PD00100701', '001007', '1', getdate())");
            DBHelper.ExecuteSql(@"insert into t_im_check_sum (sheet_no, branch_no, item_no, in_price, sale_price, stock_qty, check_qty, balance_qty) values
                ('PD00100601', '001006', '200101', 30, 38, 5, 4, -1), ('PD00100701', '001007', '200102', 1, 2, 6, 6, 0)");
            DBHelper.ExecuteSql(@"insert into t_rm_payflow (flow_no, branch_no, pay_way, sell_way, coin_rate, pay_amount, oper_date, oper_id) values
                ('1', '001006', 'RMB', 'A', 1, 30, getdate(), '1001'), ('2', '001007', 'RMB', 'A', 1, 8, getdate(), '1001')");
            // 7205's and 4206's 商品汇总, 7204's 商品汇总 and B104's 收银日报(日期): their single-store boxes hold the login's store, whose rows the last two list
            foreach (var report in new[] { new[] { "7205", "商品汇总" }, new[] { "4206", "商品汇总" }, new[] { "7204", "商品汇总", "001006|PD00100601" }, new[] { "B104", "收银日报(日期)", "001006|1001" } })
            {
                rpts = (FrmRpts)Open(report[0]);
                try
                {
                    FrmRptQuery query = Search(rpts, report[1], out List<DataGridViewRow> rows);
                    Assert.Equal("001006|False", ((UCSearchCode)Field(query, "ucBranchNo")).Value + "|" + ((UCSearchCode)Field(query, "ucBranchNo")).isEnable);
                    if (report.Length > 2)
                        Assert.Equal(new[] { report[2] }, rows.Select(r => Cells(r, "branch_no", report[0] == "7204" ? "sheet_no" : "oper_id")));
                }
                finally
                {
                    rpts.Close();
                }
            }
        }

        [Fact]
        public void ARequisitionOfTwoItemsIsListedByEachReplenishmentReport()
        {
            var sheet = (FrmSheet)Open("8105");
            try
            {
                TypeCode((Control)Field(sheet, "ucDBranchNO"), "001007");   // ship from the other store
                Line(sheet, 0, "200101", "3");
                Line(sheet, 1, "200102", "10");
                List<string> shown = Save(sheet);
                Assert.True(shown.FirstOrDefault() == "保存成功!" && shown.Last() == "审核成功！", string.Join(" / ", shown));
            }
            finally
            {
                sheet.Close();
            }
            string sheetNo = DBHelper.GetSingle("select sheet_no from t_im_sheet_master where trans_no = 'DY'").ToString();
            var rpts = (FrmRpts)Open("8204");
            try
            {
                var expected = new Dictionary<string, string[]>
                {
                    { "要货单状态", new[] { "sheet_no", "branch_no", "d_branch_no", "order_status" } },
                    { "到货率分析", new[] { "sheet_no", "item_no", "real_qty" } },
                    { "缺货分析", new[] { "d_branch_no", "item_no", "real_qty" } },
                    { "要货及库存", new[] { "branch_no", "item_no", "real_qty", "sub_amt" } },
                    { "类别汇总", new[] { "branch_no", "d_branch_no", "item_clsno", "dy_qty", "dy_amt" } },
                    { "分店汇总", new[] { "branch_no", "d_branch_no", "dy_qty", "dy_amt" } },
                };
                var listed = new List<string>();
                foreach (var report in expected)
                {
                    FrmRptQuery query = Search(rpts, report.Key, out List<DataGridViewRow> rows);
                    // 缺货分析's and 分店汇总's store boxes are left to the user
                    if (report.Key == "缺货分析" || report.Key == "分店汇总")
                        Assert.All(new[] { "ucBranchNO", "ucDBranchNO" }, b => Assert.True(((UCSearchCode)Field(query, b)).isEnable && ((UCSearchCode)Field(query, b)).Value == string.Empty, report.Key + " " + b));
                    listed.Add(report.Key + ":" + string.Join(",", rows.Select(r => Cells(r, report.Value)).OrderBy(x => x)));
                }
                Assert.Equal(new[]
                {
                    "要货单状态:" + sheetNo + "|001007|001006|待处理",
                    "到货率分析:" + sheetNo + "|200101|3," + sheetNo + "|200102|10",
                    "缺货分析:001006|200101|3,001006|200102|10",
                    "要货及库存:001006|200101|3|96,001006|200102|10|12",
                    "类别汇总:001007|001006|01|13|108",
                    "分店汇总:001007|001006|13|108",
                }, listed);
            }
            finally
            {
                rpts.Close();
            }
        }
        [Fact]
        public void ACustomerSettlementForK01AndATransferRequestFrom001007AreSavedAndApproved()
        {
            // 5102 批发销售单 to K01 (132.00), saved and approved, which puts it on K01's account
            var so = (FrmSheet)Open("5102");
            var saved = new List<string>();
            try
            {
                TypeCode((Control)Field(so, "ucunSupcut"), "K01");
                Line(so, 0, "200101", "3");
                Line(so, 1, "200102", "9");
                saved.AddRange(Save(so));
            }
            finally
            {
                so.Close();
            }
            // 5104 客户结算单: the 客户 box finds the customer K01 and lists the sale, received in full in cash (收款方式 RMB, as a new sheet has it)
            var rp = (FrmSheet)Open("5104");
            try
            {
                var customer = (UCSearchCodeName)Field(rp, "ucCustom");
                var payWay = (UCSearchCodeName)Field(rp, "ucPayWay");
                saved.AddRange(Boxes(() =>
                {
                    TypeCode(customer, "K01");
                    Assert.Equal("SO001006|132", Convert.ToString(rp.dgvDetail["voucher_no", 0].Value).Substring(0, 8) + "|" + Convert.ToDecimal(rp.dgvDetail["not_amt", 0].Value).ToString("0.##"));
                    TillModuleSession.ClickCell(rp.dgvDetail, rp.dgvDetail["sheet_amt", 0]);
                    TillModuleSession.Type("132");
                    TillModuleSession.ClickCell(rp.dgvDetail, rp.dgvDetail["voucher_no", 0]);
                    TillModuleSession.Click(((ToolStrip)Field(rp, "tlMain")).Items["tliSave"]);
                }));
                Assert.Equal("K01|食堂客户|RMB|人民币现金", customer.Value + "|" + customer.ObjName + "|" + payWay.Value + "|" + payWay.ObjName);
            }
            finally
            {
                Boxes(rp.Close);   // the 客户 box, left as the form closes, looks K01 up again
            }
            // 8103 店间直调申请单: the 发货分店 box finds the store 001007, two items
            var ap = (FrmSheet)Open("8103");
            try
            {
                var store = (UCSearchCodeName)Field(ap, "ucDBranchNO");
                TypeCode(store, "001007");
                Assert.Equal("001007|生鲜二店", store.Value + "|" + store.ObjName);
                Line(ap, 0, "200101", "2");
                Line(ap, 1, "200102", "5");
                saved.AddRange(Save(ap));
            }
            finally
            {
                ap.Close();
            }
            Assert.True(saved.Count(t => t == "审核成功！") == 3, string.Join(" / ", saved));
            Assert.Equal("K01|1|132", string.Join(",", DBHelper.GetData("select supcust_no, approve_flag, sheet_amt from t_fm_recpay_master").Rows.Cast<DataRow>().Select(r => r[0] + "|" + r[1] + "|" + Convert.ToDecimal(r[2]).ToString("0.##"))));
            // 5204 客户往来帐款 → 历史往来帐款: K01's sale, received
            var rpts = (FrmRpts)Open("5204");
            try
            {
                Search(rpts, "历史往来帐款", out List<DataGridViewRow> rows);
                Assert.Equal(new[] { "SO001006|K01|132|132" }, rows.Select(r => Cells(r, "voucher_no").Substring(0, 8) + "|" + Cells(r, "supcust_no", "should_amt", "already_amt")));
            }
            finally
            {
                rpts.Close();
            }
            Assert.Equal("001007|001006|1", string.Join(",", DBHelper.GetData("select branch_no, d_branch_no, approve_flag from t_im_sheet_master where trans_no = 'AP'").Rows.Cast<DataRow>().Select(r => r[0] + "|" + r[1] + "|" + r[2])));
        }
    }
}
