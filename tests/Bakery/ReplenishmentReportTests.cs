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
    }
}
