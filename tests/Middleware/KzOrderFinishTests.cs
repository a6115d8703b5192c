using System;
using System.Collections.Generic;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business;
using EVMETOR.KZService.Service;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.PGSQLServer;
using EVMETOR.PGSwitch.Preparation;
using JalviNo.Dinner.KZSocketMiddleware.Model;
using Newtonsoft.Json;
using Xunit;

namespace Enterprise.Tests.Middleware
{
    /// <summary>
    /// 069's KZ order service saves an order from the KZ cloud as the till's table order, linked
    /// to the KZ order number, on the branch PostgreSQL.
    /// </summary>
    public class KzOrderFinishTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public KzOrderFinishTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
            PgConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            new DatabaseInitTask().CreateItemTablesForPG();
            GlobalConfig.Current.ClientType = "1";
            GlobalConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            ClientConfig.Current.ClientType = "1";
            ConfigureModelMapping.Configure();
        }

        // Finish (the end of Confirm, whose order GetMasterModel builds from the KZ dish lines
        // with the head office's dish list) saves the order's dishes as the table's order, opens
        // the table on the bill and links the bill to the KZ order number.
        [Fact]
        public void FinishSavesTheTableOrderAndItsKzOrderNumber()
        {
            const string bill = "B261213001";
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                db.Execute("delete from selrofen_bt_table");
                db.Execute("insert into selrofen_bt_table (ch_tableno, ch_temp, int_id, vch_tablename, ch_typeno, ch_stopflag) values ('A1', 'N', 1, '大厅1', '01', 'N')");
            }
            var dish = new OrderDishModel
            {
                ChBillno = bill, ChTableno = "A1", IntId = 1, ChDishno = "D01", NumNum = 2, NumPrice = 10, NumPriceOrg = 10,
                ChSuitflag = "N", ChPresentflag = "N", ChAllowanceflag = "N", ChSpecialflag = "N", ChSaveflag = "0",
                VchOperID = "0001", DtOperdate = DateTime.Now, Memo = new List<OrderDishMemoModel>(),
            };
            var order = new OrderTempMasterModel
            {
                Billno = bill, State = "1", Business = "1", Busmode = "1", Bustype = "01", Upflag = "N", OperID = "0001", OperDate = DateTime.Now,
                Tables = new List<OrderTempTableModel> { new OrderTempTableModel { Billno = bill, TableNo = "A1", State = "1", OperID = "0001", DtOperdate = DateTime.Now, OrderDishes = new List<OrderDishModel> { dish } } },
            };

            var result = new OrderKZClientServiceForNORVANIX().Finish(order, "KZ0001");

            Assert.True(result.State, result.Msg);
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                Assert.Equal("D01", db.ExecuteScalar<string>("select trim(ch_dishno) from selrofen_u_tmp_orderdish where ch_billno = '" + bill + "' and ch_tableno = 'A1'"));
                Assert.Equal("KZ0001", db.ExecuteScalar<string>("select kzorderno from selrofen_kz_order_bill where ch_billno = '" + bill + "'"));
                Assert.Equal(bill, db.ExecuteScalar<string>("select trim(ch_billno) from selrofen_bt_table where ch_tableno = 'A1'"));
            }
        }

        // The KZ cloud sends a settlement again for a bill and payment already settled: the stored
        // result is answered and nothing is paid again; a stored failure is settled again.
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void CheckOutSumSentAgainAnswersTheStoredSettlement(bool settled)
        {
            const string bill = "B261213002", pay = "P261213002";
            Wct3BusinessService.SaveWCTPush(bill + "-" + pay, "CheckOutSum", JsonConvert.SerializeObject(new APIResult { State = settled, Msg = "stored" }));

            var result = new OrderKZClientServiceForNORVANIX().CheckOutSum(bill, pay, "A1", "1", 10m, 0m, 0m, 0m, "", "", "", "",
                new List<PayMethodInfo>(), 0m, 0m, 1, 0m, "", 0m, "", "", "0");

            Assert.Equal(settled, result.State);
            Assert.Equal(settled, result.Msg == "stored");
        }
    }
}
