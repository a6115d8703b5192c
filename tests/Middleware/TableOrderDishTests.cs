using System;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business.Pos;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.PGSQLServer;
using EVMETOR.PGSwitch.Preparation;
using Xunit;

namespace Enterprise.Tests.Middleware
{
    /// <summary>
    /// 035's temporary order, read per table of a bill through the contract's forms (as 079's WCT3
    /// services read it): only that table's lines, and the last line number of that table.
    /// </summary>
    public class TableOrderDishTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public TableOrderDishTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
            PgConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            new DatabaseInitTask().CreateItemTablesForPG();
            GlobalConfig.Current.ClientType = "1";
            GlobalConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            ClientConfig.Current.ClientType = "1";
            ConfigureModelMapping.Configure();
        }

        [Fact]
        public void LinesOfOneTableOfTheBill()
        {
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                db.Execute("insert into selrofen_u_tmp_orderdish (ch_billno, ch_tableno, int_id, ch_dishno) values ('B900', 'T1', 1, 'D1'), ('B900', 'T1', 2, 'D2'), ('B900', 'T2', 5, 'D3'), ('B901', 'T1', 9, 'D4')");
            }
            IOrderTempService service = new OrderTempService();

            Assert.Equal(2, service.GetMaxIntIdByBillnoAndTableno("B900", "T1"));
            Assert.Equal(new[] { "D3" }, service.GetOrderDishesInfoByBillnoAndTableno("B900", "T2").Select(d => d.ChDishno.Trim()).ToArray());
            Assert.Equal(0, service.GetMaxIntIdByBillnoAndTableno("B900", "T9"));
        }

        [Fact]
        public void PartMoveLeavesEachNoteItsOwnQuantity()
        {
            long flowId;
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                flowId = db.ExecuteScalar<long>("insert into selrofen_u_tmp_orderdish (ch_billno, ch_tableno, int_id, ch_dishno, num_num, num_back) values ('B910', 'T1', 1, 'D1', 3, 0) returning int_flowid");
                db.Execute("insert into selrofen_u_tmp_orderdish_memo (ch_billno, ch_tableno, int_id, int_pm_id, num_num, ch_qtyflag) values ('B910', 'T1', 1, 1, 3, 'Y'), ('B910', 'T1', 1, 2, 2, 'Y')");
            }
            Func<int, decimal, OrderDishMemoModel> note = (pmId, had) => new OrderDishMemoModel { IntId = 1, IntPmId = pmId, DishMemoCntOriginal = had, NumNum = 1, ChQtyflag = "Y", ChHand = "1", ChMaterialflag = "N", VchPrintMemo = "spicy" };
            var dish = new OrderDishModel { IntFlowID = flowId, IntId = 1, IntOldid = 1, ChBillno = "B910", ChTableno = "T1", ChDishno = "D1", NumNum = 1, DishCntOriginal = 3, DtOperdate = DateTime.Now, Memo = new List<OrderDishMemoModel> { note(1, 3), note(2, 2) } };
            var from = new OrderTempMasterModel { Billno = "B910" };
            from.Tables.Add(new OrderTempTableModel());
            var to = new OrderTempMasterModel { Billno = "B911" };
            to.Tables.Add(new OrderTempTableModel());

            Assert.True(new OrderTempService().TurnDishOperation(from, to, new List<OrderDishModel> { dish }, new DiningTableModel { Tableno = "T1" }, new DiningTableModel { Tableno = "T2" }));

            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                Assert.Equal(2m, db.ExecuteScalar<decimal>("select num_num from selrofen_u_tmp_orderdish_memo where ch_billno = 'B910' and int_pm_id = 1"));
                Assert.Equal(1m, db.ExecuteScalar<decimal>("select num_num from selrofen_u_tmp_orderdish_memo where ch_billno = 'B910' and int_pm_id = 2"));
            }
        }
    }
}
