using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Enterprise.Tests.Pos;
using EVMETOR.Renbenor.Client;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.Modules.FormBase;
using EVMETOR.Renbenor.Client.UControl.FlowDiagram;
using EVMETOR.Renbenor.ExControls.ComplexCombox;
using EVMETOR.Renbenor.DAL;
using PopupControlHost = EVMETOR.Win.Controls.ComplexCombox.PopupControlHost;
using Xunit;

namespace Enterprise.Tests.Bakery
{
    /// <summary>
    /// 门店加工 (J000) of line A: each production sheet list of the shipped menu opens a new sheet,
    /// which takes two items through its grid, saves and approves, and its list shows it approved;
    /// the production report groups then answer 查询 with the approved sheets.
    /// </summary>
    public class ProductionSheetTests : IClassFixture<NewStoreDatabaseFixture>
    {
        private readonly NewStoreDatabaseFixture fixture;

        public ProductionSheetTests(NewStoreDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>The kinds by their menu rows: the boxes a user fills (the store's warehouse 001001,
        /// its second one 001002 where stock moves between two, the cake 裱花入库 makes) and the two
        /// items of the lines: raw materials (原料) taken out or returned, cakes (成品) baked or returned.</summary>
        private static readonly Dictionary<string, string[][]> Kinds = new Dictionary<string, string[][]>
        {
            { "J101", new[] { new[] { "cbxBranch", "001001", "cbxDBranch", "001002" }, new[] { "3001", "3002" } } },
            { "J109", new[] { new[] { "cbxBranch", "001001", "cbxDBranch", "001002" }, new[] { "3001", "3002" } } },
            { "J103", new[] { new[] { "cbxBranch", "001001", "cbxItemNo", "2003" }, new[] { "3001", "3002" } } },
            { "J104", new[] { new[] { "cbxBranch", "001001" }, new[] { "2003", "2004" } } },
            { "J105", new[] { new[] { "cbxBranch", "001001" }, new[] { "2003", "2004" } } },
        };

        [Fact]
        public void ProductionSheetsSaveAndApproveTwoItemsTypedIntoTheirGrid()
        {
            new NewStoreTests(fixture).InMainWindow(main =>
            {
                NewStoreTests.HeadOfficeItems();
                DBHelper.ExecuteSql("insert into t_bd_branch_info (branch_no, branch_name, property, trade_type, status) values ('001002', N'一号店二仓', '3', '3', '0')");
                foreach (var item in new[] { new[] { "3001", "面粉", "4" }, new[] { "3002", "黄油", "4" }, new[] { "2003", "裱花蛋糕", "7" }, new[] { "2004", "现烤面包", "7" } })
                    DBHelper.ExecuteSql("insert into t_bd_item_info (item_no, item_subno, item_name, item_clsno, unit_no, main_supcust, sale_price, price, base_price, purchase_spec, purchase_tax, status, item_stock, combine_sta, item_sup_flag, display_flag)"
                        + " values (@no, @no, @name, '02', N'个', 'S001', 10, 5, 5, 1, 0, '1', '0', @type, 'A', '1')",
                        new System.Data.SqlClient.SqlParameter("@no", item[0]), new System.Data.SqlClient.SqlParameter("@name", item[1]), new System.Data.SqlClient.SqlParameter("@type", item[2]));
                var tabs = (TabControl)TillModuleSession.Field(main, "tpMain");
                var before = tabs.TabPages.Cast<TabPage>().ToList();
                // What a user closes: every tab opened since, with its forms.
                Action closeTabs = () => NewStoreTests.Boxes(() =>
                {
                    tabs.SelectedTab = before[0];
                    foreach (TabPage open in tabs.TabPages.Cast<TabPage>().Where(p => !before.Contains(p)).ToList())
                    {
                        tabs.TabPages.Remove(open);
                        foreach (Control c in open.Controls.Cast<Control>().ToList())
                            c.Dispose();
                        open.Dispose();
                    }
                    Application.DoEvents();
                });
                // 门店加工 on the module bar shows the production tiles and, beside them, the other rows (the reports).
                TillModuleSession.Click((Control)TillModuleSession.Field(TillModuleSession.Field(main, "ucMode"), "ucModelMft"));
                var flow = (Control)TillModuleSession.Field(main, "plFlow");
                string failed = string.Empty;
                string raised = string.Empty;
                System.Threading.ThreadExceptionEventHandler onError = (s, e) => raised += e.Exception + " ";
                Application.ThreadException += onError;
                try
                {
                    foreach (var kind in Kinds)
                    {
                        raised = string.Empty;
                        var tile = TillModuleSession.Controls(flow).OfType<UCFunctionICO>().Single(t => t.FuncID == kind.Key);
                        string shown = NewStoreTests.Boxes(() => TillModuleSession.Click((Control)TillModuleSession.Field(tile, "picICO")));
                        var list = tabs.TabPages.Cast<TabPage>().Where(p => !before.Contains(p)).SelectMany(p => p.Controls.OfType<FrmSheetList>()).FirstOrDefault();
                        string listed = "no list";
                        try
                        {
                            shown += NewStoreTests.Boxes(() => TillModuleSession.Click(((ToolStrip)TillModuleSession.Field(list, "tlMain")).Items["tliNew"]));
                            FrmSheet sheet = tabs.TabPages.Cast<TabPage>().Where(p => !before.Contains(p)).SelectMany(p => p.Controls.OfType<FrmSheet>()).First();
                            string[] boxes = kind.Value[0];
                            for (int i = 0; i < boxes.Length; i += 2)
                                shown += Pick((ComplexCombox)TillModuleSession.Field(sheet, boxes[i]), boxes[i + 1]);
                            // A new production sheet's grid is empty: each line starts with the grid's 新增行;
                            // the click on the next cell ends the edit of the one before.
                            var grid = sheet.dgvDetail;
                            foreach (string item in kind.Value[1])
                                shown += NewStoreTests.Boxes(() =>
                                {
                                    TillModuleSession.Click(((ToolStrip)TillModuleSession.Field(sheet, "tlDetailList")).Items["detail_add"]);
                                    var row = grid.Rows[grid.Rows.Count - 1];
                                    TillModuleSession.ClickCell(grid, row.Cells["item_no"]);
                                    TillModuleSession.Type(item);
                                    TillModuleSession.ClickCell(grid, row.Cells["real_qty"]);
                                    TillModuleSession.Type("2");
                                    TillModuleSession.ClickCell(grid, row.Cells["item_no"]);
                                });
                            var tools = (ToolStrip)TillModuleSession.Field(sheet, "tlMain");
                            shown += NewStoreTests.Boxes(() => TillModuleSession.Click(tools.Items["tliSave"]), yesTo: "是否现在审核");
                            if (!shown.Contains("审核成功"))
                                shown += NewStoreTests.Boxes(() => TillModuleSession.Click(tools.Items["tliApprove"]), yesTo: "审核");
                            // The list, its tab's header clicked and queried again, shows the sheet approved.
                            var header = tabs.GetTabRect(tabs.TabPages.IndexOf(tabs.TabPages.Cast<TabPage>().First(p => p.Controls.Contains(list))));
                            shown += NewStoreTests.Boxes(() => TillModuleSession.Click(tabs, new Point(header.X + header.Width / 2, header.Y + header.Height / 2)));
                            var query = (Control)TillModuleSession.Field(list, "btnQuery");
                            shown += NewStoreTests.Boxes(() => TillModuleSession.Click(query));
                            var master = (DataGridView)TillModuleSession.Field(list, "dgvMaster");
                            listed = string.Join(",", master.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["approve_flag"].Value + ""));
                        }
                        catch (Exception e) { shown += (e.InnerException ?? e).ToString(); }
                        if (raised != string.Empty || listed != "1")
                            failed += kind.Key + ": " + listed + " " + shown + raised + "\n";
                        closeTabs();
                    }
                }
                finally { Application.ThreadException -= onError; }
                Assert.True(failed == string.Empty, failed);

                // The production report groups (J110-J114), from the rows beside the tiles: each report's 查询, as a user clicks it.
                string answers = string.Empty;
                foreach (string group in new[] { "J110", "J111", "J112", "J113", "J114" })
                {
                    var link = TillModuleSession.Controls((Control)TillModuleSession.Field(main, "ucFunc")).OfType<LinkLabel>().Single(l => ((FuncMode)l.Tag).FuncId == group);
                    answers += NewStoreTests.Boxes(() => TillModuleSession.Click(link)) + "\n";
                    var rpts = (FrmRpts)tabs.SelectedTab.Controls[0];
                    var tree = (TreeView)TillModuleSession.Field(rpts, "trvList");
                    foreach (TreeNode node in tree.Nodes[0].Nodes)
                    {
                        string shown = NewStoreTests.Boxes(() => TillModuleSession.Click(tree, new Point(node.Bounds.X + node.Bounds.Width / 2, node.Bounds.Y + node.Bounds.Height / 2)));
                        var report = (FrmRptQuery)((SplitContainer)TillModuleSession.Field(rpts, "splitList")).Panel2.Controls[0];
                        var grid = (DataGridView)TillModuleSession.Field(report, "dgvSearch");
                        var search = (Control)TillModuleSession.Field(report, "btnSearch");
                        shown += NewStoreTests.Boxes(() =>
                        {
                            TillModuleSession.Click(search);
                            TillModuleSession.PumpUntil(() => search.Enabled && grid.DataSource != null);
                        });
                        answers += group + " " + node.Text + ": " + (grid.DataSource == null ? "no answer" : grid.Rows.Count.ToString()) + shown + "\n";
                    }
                    closeTabs();
                }
                Console.WriteLine(answers);
                // Every report answers (a row count, no message box, not a failure); each group's item summary lists the
                // approved sheets' items (a detail or order-man report may list none: no stock rows, no order man).
                Assert.True(answers.Split('\n').Where(a => a != string.Empty).All(a => char.IsDigit(a[a.Length - 1]) && !a.Contains("按商品汇总: 0")), answers);
            });
        }

        /// <summary>The department box of the production sheets (cbxDept) lists a department by the start of its
        /// name as well as of its code.</summary>
        [Fact]
        public void DepartmentLookUpFindsADepartmentByItsName()
        {
            new NewStoreTests(fixture).InMainWindow(main =>
            {
                new EVMETOR.Renbenor.BLL.BDBaseCodeBll().Insert(new EVMETOR.Renbenor.Model.t_bd_base_code { type_no = "DP", code_id = "91", code_name = "裱花间" });
                var found = new EVMETOR.Renbenor.Client.Filter.DepartmentFilter().FilterData("裱花").Cast<EVMETOR.Renbenor.Model.t_bd_base_code>();
                Assert.Equal(new[] { "91" }, found.Select(d => d.code_id.Trim()));
            });
        }

        /// <summary>Fills a look-up box as a user does: opens its list with ▼ and double-clicks the row of the code
        /// (text typed into the box is gone under Mono once its list shows: the box loses the focus and clears it).</summary>
        private static string Pick(ComplexCombox box, string code)
        {
            return NewStoreTests.Boxes(() =>
            {
                TillModuleSession.Click((Control)TillModuleSession.Field(box, "btnShow"));
                var grid = Application.OpenForms.OfType<PopupControlHost>().Single(f => f.Visible).Controls.OfType<DataGridView>().Single();
                var cell = grid.GetCellDisplayRectangle(0, TillModuleSession.Shown(grid).FindIndex(r => r.Contains(code)), false);
                var at = new Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2);
                TillModuleSession.Click(grid, at, false);
                TillModuleSession.Click(grid, at);
            });
        }
    }
}
