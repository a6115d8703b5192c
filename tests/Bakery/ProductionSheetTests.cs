using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.Modules.FormBase;
using EVMETOR.Renbenor.ExControls.ComplexCombox;
using EVMETOR.Renbenor.DAL;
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
                var menu = NewStoreTests.Field<Dictionary<string, FuncMode>>(main, "_dicCurFuncsList");
                var tabs = NewStoreTests.Field<TabControl>(main, "tpMain");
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
                string failed = string.Empty;
                string raised = string.Empty;
                System.Threading.ThreadExceptionEventHandler onError = (s, e) => raised += e.Exception + " ";
                Application.ThreadException += onError;
                try
                {
                    foreach (var kind in Kinds)
                    {
                        raised = string.Empty;
                        FuncMode row = menu[kind.Key];
                        string shown = NewStoreTests.Boxes(() => NewStoreTests.Call(main, "OpenFunction", row, "Mft"));
                        var list = tabs.TabPages.Cast<TabPage>().Where(p => !before.Contains(p)).SelectMany(p => p.Controls.OfType<FrmSheetList>()).FirstOrDefault();
                        string listed = "no list";
                        try
                        {
                            shown += NewStoreTests.Boxes(() => NewStoreTests.Call(list, "tlMain_NewSheet", null, EventArgs.Empty));
                            FrmSheet sheet = tabs.TabPages.Cast<TabPage>().Where(p => !before.Contains(p)).SelectMany(p => p.Controls.OfType<FrmSheet>()).First();
                            string[] boxes = kind.Value[0];
                            for (int i = 0; i < boxes.Length; i += 2)
                                shown += NewStoreTests.Boxes(() => NewStoreTests.Field<ComplexCombox>(sheet, boxes[i]).Value = boxes[i + 1]);
                            // A new production sheet's grid is empty: each line starts with the grid's 新增行.
                            // Quantities with a fraction: the SQL Server stand-in hands back a whole product of
                            // two decimal columns (real_qty * sale_price) as an int, which EF does not read into
                            // the line's decimal.
                            foreach (string item in kind.Value[1])
                            {
                                shown += NewStoreTests.Boxes(() => NewStoreTests.Call(sheet, "tlDetailList_AddNewRow", null, EventArgs.Empty));
                                shown += NewStoreTests.EnterItem(sheet, item, 1.5m);
                            }
                            shown += NewStoreTests.Boxes(() => NewStoreTests.Call(sheet, "tlMain_SaveData", null, EventArgs.Empty), yesTo: "是否现在审核");
                            if (!shown.Contains("审核成功"))
                                shown += NewStoreTests.Boxes(() => NewStoreTests.Call(sheet, "tlMain_Approve", null, EventArgs.Empty), yesTo: "审核");
                            // The list, queried again, shows the sheet approved.
                            shown += NewStoreTests.Boxes(() =>
                            {
                                tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().First(p => p.Controls.Contains(list));
                                Application.DoEvents();
                            });
                            shown += NewStoreTests.Boxes(() => NewStoreTests.Field<Button>(list, "btnQuery").PerformClick());
                            var grid = NewStoreTests.Field<DataGridView>(list, "dgvMaster");
                            listed = string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["approve_flag"].Value + ""));
                        }
                        catch (Exception e) { shown += (e.InnerException ?? e).ToString(); }
                        if (raised != string.Empty || listed != "1")
                            failed += row.FuncId + " " + row.FuncParam + ": " + listed + " " + shown + raised + "\n";
                        closeTabs();
                    }
                }
                finally { Application.ThreadException -= onError; }
                Assert.True(failed == string.Empty, failed);

                // The production report groups (J110-J114): each report's 查询, as a user clicks it.
                string answers = string.Empty;
                foreach (string group in new[] { "J110", "J111", "J112", "J113", "J114" })
                {
                    var rpts = (FrmRpts)NewStoreTests.Open(main, group);
                    var tree = NewStoreTests.Field<TreeView>(rpts, "trvList");
                    foreach (TreeNode node in tree.Nodes[0].Nodes)
                    {
                        tree.SelectedNode = node;
                        var report = (FrmRptQuery)NewStoreTests.Field<SplitContainer>(rpts, "splitList").Panel2.Controls[0];
                        var grid = (DataGridView)MenuRowsTests.FieldOf(report, "dgvSearch");
                        string wrong = MenuRowsTests.Search(report, () => grid.DataSource);
                        answers += group + " " + node.Text + ": " + (wrong ?? grid.Rows.Count.ToString()) + "\n";
                    }
                    closeTabs();
                }
                Console.WriteLine(answers);
                // Every report answers (a row count, not a failure); each group's item summary lists the
                // approved sheets' items (a detail or order-man report may list none: no stock rows, no order man).
                Assert.True(answers.Split('\n').Where(a => a != string.Empty).All(a => char.IsDigit(a[a.Length - 1]) && !a.Contains("按商品汇总: 0")), answers);
            });
        }
    }
}
