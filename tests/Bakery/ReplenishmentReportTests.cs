using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.DAL;
using Enterprise.Tests.Pos;
using Xunit;

namespace Enterprise.Tests.Bakery
{
    /// <summary>
    /// 7113 补货分析 on the shipped database: the four weeks' average is the sum of the sales over
    /// four, kept with its decimals (numeric on SQL Server), so one item sold once shows 0.25.
    /// 9109 直调查询's 直调明细 lists the store's approved transfer lines, narrowed by its conditions.
    /// </summary>
    public class ReplenishmentReportTests : IClassFixture<NewStoreDatabaseFixture>
    {
        private readonly NewStoreTests store;

        public ReplenishmentReportTests(NewStoreDatabaseFixture fixture)
        {
            store = new NewStoreTests(fixture);
        }

        [Fact]
        public void AnItemSoldOnceInFourWeeksAveragesAQuarterAWeek()
        {
            store.InMainWindow(main =>
            {
                NewStoreTests.HeadOfficeItems();
                DBHelper.ExecuteSql("insert into t_im_branch_stock (branch_no, item_no, stock_qty) values ('001', '2001', 1)");
                DBHelper.ExecuteSql("insert into t_rm_saleflow (flow_no, flow_id, branch_no, item_no, sale_qnty, oper_date) values ('S1', 1, '001', '2001', 1, @day)",
                    new System.Data.SqlClient.SqlParameter("@day", DateTime.Today.AddDays(-10)));
                var rpts = NewStoreTests.Open(main, "7113");
                var report = (FrmRptQuery)NewStoreTests.Field<SplitContainer>(rpts, "splitList").Panel2.Controls[0];
                var grid = NewStoreTests.Field<DataGridView>(report, "dgvSearch");
                var search = NewStoreTests.Field<Control>(report, "btnSearch");
                string shown = NewStoreTests.Boxes(() => TillModuleSession.Click(search));
                TillModuleSession.PumpUntil(() => search.Enabled && grid.DataSource is DataTable);

                Assert.True(grid.DataSource is DataTable, shown);
                DataRow row = ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Single(r => r["item_no"].ToString() == "2001");
                Assert.Equal(0.25m, Convert.ToDecimal(row["avg_4week_saleqty"]));
                Assert.Equal(28m, Convert.ToDecimal(row["can_sele_days"]));
            });
        }

        /// <summary>9109 直调查询's 直调明细 with an item number typed in 货号 lists that item's lines alone.</summary>
        [Fact]
        public void DirectTransferDetailListsOnlyTheItemTyped()
        {
            store.InMainWindow(main =>
            {
                NewStoreTests.HeadOfficeItems();
                // An approved transfer of two items out of the store's warehouse into its second one.
                DBHelper.ExecuteSql("insert into t_im_sheet_master (sheet_no, trans_no, db_no, branch_no, d_branch_no, approve_flag, sheet_amt, oper_id, oper_date, work_date) values ('DO00026121500001', 'DO', '+', '001001', '001002', '1', 22, '1001', getdate(), getdate())");
                DBHelper.ExecuteSql("insert into t_im_sheet_detail (flow_id, sheet_no, item_no, real_qty, valid_price, sub_amt) values (1, 'DO00026121500001', '2001', 2, 5, 10), (2, 'DO00026121500001', '2002', 3, 4, 12)");
                var rpts = NewStoreTests.Open(main, "9109");
                var tree = NewStoreTests.Field<TreeView>(rpts, "trvList");
                TreeNode node = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "直调明细");
                string shown = NewStoreTests.Boxes(() => TillModuleSession.Click(tree, new System.Drawing.Point(node.Bounds.X + node.Bounds.Width / 2, node.Bounds.Y + node.Bounds.Height / 2)));
                var report = (FrmRptQuery)NewStoreTests.Field<SplitContainer>(rpts, "splitList").Panel2.Controls[0];
                Assert.Equal("直调明细", report.Text);
                var grid = NewStoreTests.Field<DataGridView>(report, "dgvSearch");
                var search = NewStoreTests.Field<Control>(report, "btnSearch");
                shown += NewStoreTests.Boxes(() =>
                {
                    TillModuleSession.Click((Control)TillModuleSession.Field(TillModuleSession.Field(report, "ucItemNO"), "txtValue"));
                    TillModuleSession.Type("2001");
                    TillModuleSession.Click(search);
                    TillModuleSession.PumpUntil(() => search.Enabled && grid.DataSource is DataTable);
                });

                Assert.True(grid.DataSource is DataTable, shown);
                string listed = string.Join(",", ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Select(r => r["item_no"].ToString()));
                Assert.True(listed == "2001", listed + " " + shown);
            });
        }
    }
}
