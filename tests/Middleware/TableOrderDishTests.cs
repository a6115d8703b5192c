using System.Linq;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business.Pos;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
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
    }
}
