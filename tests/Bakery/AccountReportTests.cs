using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Enterprise.Tests.Pos;
using EVMETOR.Renbenor.Client;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.Modules.FormBase;
using EVMETOR.Renbenor.Client.UControl.FlowDiagram;
using EVMETOR.Renbenor.DAL;
using Xunit;

namespace Enterprise.Tests.Bakery
{
    /// <summary>
    /// Two report forms of line A's report lists on the store's own account rows: 历史往来帐款 of
    /// 客户往来帐款 (8109) lists the customer's flow rows of this branch, 机构费用明细 of 机构往来帐款
    /// (9110) the approved FB charge lines of this branch, each after a click on its 查询.
    /// </summary>
    public class AccountReportTests : IClassFixture<NewStoreDatabaseFixture>
    {
        private readonly NewStoreDatabaseFixture fixture;

        public AccountReportTests(NewStoreDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void CustomerAndBranchAccountReportsListThisBranchsRows()
        {
            new NewStoreTests(fixture).InMainWindow(main =>
            {
                // Customer C009's receivables of this store (001) and of another; a supplier's payable row.
                DBHelper.ExecuteSql("insert into t_bd_supcust_info (supcust_no, supcust_flag, sup_name, display_flag, branch_no) values ('C009', 'C', N'华夏公司', '1', '001')");
                DBHelper.ExecuteSql("insert into t_fm_recpay_flow (voucher_no, trans_no, supcust_no, branch_no, ralvibex_type, should_amt, already_amt, sheet_amt, oper_date) values "
                    + "('SO0001', 'SO', 'C009', '001', 'C', 100, 40, 100, dateadd(day, -1, getdate())), ('SO0002', 'SO', 'C009', '002', 'C', 70, 0, 70, dateadd(day, -1, getdate())), "
                    + "('PI0001', 'PI', 'C009', '001', 'S', 50, 0, 50, dateadd(day, -1, getdate()))");
                // Head office's approved charge sheet FB0001 on this store (one line), an unapproved FB0002.
                DBHelper.ExecuteSql("insert into t_fm_charge_master (sheet_no, supcust_no, trans_no, inout_flag, approve_flag, branch_no) values ('FB0001', '001', 'FB', 1, '1', '001'), ('FB0002', '001', 'FB', 1, '0', '001')");
                DBHelper.ExecuteSql("insert into t_fm_charge_detail (sheet_no, charge_no, sub_amt, remark) values ('FB0001', '01', 35, N'房租'), ('FB0002', '01', 12, N'水电')");
                DBHelper.ExecuteSql("insert into t_fm_recpay_flow (voucher_no, trans_no, supcust_no, branch_no, should_amt, already_amt, sheet_amt, oper_date) values "
                    + "('FB0001', 'FB', '001', '001', 35, 0, 35, dateadd(day, -1, getdate())), ('FB0002', 'FB', '001', '001', 12, 0, 12, dateadd(day, -1, getdate()))");

                DataGridView customer = Query(main, "ucModelWsm", "8109", "历史往来帐款");
                var row = Assert.Single(customer.Rows.Cast<DataGridViewRow>().Where(r => r.Cells["voucher_no"].Value != null));
                Assert.Equal("SO0001", row.Cells["voucher_no"].Value);
                Assert.Equal(60m, Convert.ToDecimal(row.Cells["remain_amt"].Value));
                Assert.Contains(TillModuleSession.Shown(customer), r => r.Contains("SO0001") && r.Contains("华夏公司"));
                CloseTab(main);

                DataGridView charges = Query(main, "ucModelDcm", "9110", "机构费用明细");
                row = Assert.Single(charges.Rows.Cast<DataGridViewRow>().Where(r => r.Cells["voucher_no"].Value != null));
                Assert.Equal("FB0001", row.Cells["voucher_no"].Value);
                Assert.Equal(35m, Convert.ToDecimal(row.Cells["sub_amt"].Value));
                Assert.Contains(TillModuleSession.Shown(charges), r => r.Contains("FB0001") && r.Contains("房租"));
                CloseTab(main);
            });
        }

        /// <summary>Opens the menu row from its module (its tile, else its link beside the tiles), clicks the report
        /// in the group's list and its 查询; returns the report's grid once it answered without a message box.</summary>
        internal static DataGridView Query(FrmMainEx main, string module, string menuId, string report)
        {
            string shown = NewStoreTests.Boxes(() =>
            {
                TillModuleSession.Click((Control)TillModuleSession.Field(TillModuleSession.Field(main, "ucMode"), module));
                var tile = TillModuleSession.Controls((Control)TillModuleSession.Field(main, "plFlow")).OfType<UCFunctionICO>().FirstOrDefault(t => t.FuncID == menuId);
                if (tile != null)
                    TillModuleSession.Click((Control)TillModuleSession.Field(tile, "picICO"));
                else
                    TillModuleSession.Click(TillModuleSession.Controls((Control)TillModuleSession.Field(main, "ucFunc")).OfType<LinkLabel>().Single(l => ((FuncMode)l.Tag).FuncId == menuId));
            });
            var rpts = (FrmRpts)((TabControl)TillModuleSession.Field(main, "tpMain")).SelectedTab.Controls[0];
            var tree = (TreeView)TillModuleSession.Field(rpts, "trvList");
            TreeNode node = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == report);
            shown += NewStoreTests.Boxes(() => TillModuleSession.Click(tree, new Point(node.Bounds.X + node.Bounds.Width / 2, node.Bounds.Y + node.Bounds.Height / 2)));
            var form = (FrmRptQuery)((SplitContainer)TillModuleSession.Field(rpts, "splitList")).Panel2.Controls[0];
            Assert.Equal(report, form.Text);
            var grid = (DataGridView)TillModuleSession.Field(form, "dgvSearch");
            var search = (Control)TillModuleSession.Field(form, "btnSearch");
            shown += NewStoreTests.Boxes(() =>
            {
                TillModuleSession.Click(search);
                TillModuleSession.PumpUntil(() => search.Enabled && grid.DataSource != null);
            });
            Assert.True(shown == string.Empty && grid.DataSource != null, menuId + " " + report + ": " + shown);
            return grid;
        }

        private static void CloseTab(FrmMainEx main)
        {
            var tabs = (TabControl)TillModuleSession.Field(main, "tpMain");
            TabPage page = tabs.SelectedTab;
            tabs.TabPages.Remove(page);
            foreach (Control c in page.Controls.Cast<Control>().ToList())
                c.Dispose();
            page.Dispose();
            Application.DoEvents();
        }
    }
}
