using System;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Renbenor.DAL;
using Enterprise.Tests.Pos;
using Xunit;

namespace Enterprise.Tests.Bakery
{
    /// <summary>
    /// 5110 销售订单查询 and 5111 销售退货单查询 on the shipped database: 查询 lists the sheets not yet
    /// approved, the state the list opens on; a click on the approved state's radio button lists the approved ones.
    /// </summary>
    public class SaleSheetSearchTests : IClassFixture<NewStoreDatabaseFixture>
    {
        private readonly NewStoreTests store;

        public SaleSheetSearchTests(NewStoreDatabaseFixture fixture)
        {
            store = new NewStoreTests(fixture);
        }

        [Fact]
        public void ApprovedOrdersAndReturnsAreListedUnderTheApprovedState()
        {
            store.InMainWindow(main =>
            {
                foreach (var sheet in new[] { new[] { "SO", "SO0001", "1" }, new[] { "SO", "SO0002", "0" }, new[] { "RI", "RI0001", "1" }, new[] { "RI", "RI0002", "0" } })
                    DBHelper.ExecuteSql("insert into t_wm_sheet_master (sheet_no, trans_no, branch_no, supcust_no, approve_flag, order_status, oper_id, oper_date, sheet_amt) values (@no, @trans, '001', 'C009', @flag, '0', '1001', getdate(), 10)",
                        new System.Data.SqlClient.SqlParameter("@no", sheet[1]), new System.Data.SqlClient.SqlParameter("@trans", sheet[0]), new System.Data.SqlClient.SqlParameter("@flag", sheet[2]));
                string listed = string.Empty;
                foreach (string menu in new[] { "5110", "5111" })
                {
                    var list = NewStoreTests.Open(main, menu);
                    var master = NewStoreTests.Field<DataGridView>(list, "dgvMaster");
                    Func<string> sheets = () => string.Join(",", master.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["sheet_no"].Value + ""));
                    // 查询 lists the state the list opens on (未完结/未审核); a click on 已完结/已审核 lists the approved sheets.
                    string shown = NewStoreTests.Boxes(() => TillModuleSession.Click(NewStoreTests.Field<Control>(list, "btnQuery")));
                    listed += menu + " " + sheets();
                    shown += NewStoreTests.Boxes(() => TillModuleSession.Click(NewStoreTests.Field<Control>(list, "rdoEn")));
                    listed += " " + sheets() + shown + "\n";
                }
                Assert.Equal("5110 SO0002 SO0001\n5111 RI0002 RI0001\n", listed);
            });
        }
    }
}
