using System;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business.Pos;
using EVMETOR.Client.Common.Business.Sys;
using EVMETOR.Core;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.PGSQLServer;
using EVMETOR.PGSwitch.Preparation;
using Xunit;

namespace Enterprise.Tests.Middleware
{
    /// <summary>
    /// The branch services the self-order kiosk starts on (035 on the branch PostgreSQL): the
    /// business day that InitConfigValue reads, the day closing, and the operator check of the
    /// login screen. The table mappings are set up as the kiosk's start does.
    /// </summary>
    public class KioskStartTests : IClassFixture<BranchDatabaseFixture>
    {
        public KioskStartTests(BranchDatabaseFixture fixture)
        {
            PgConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            var task = new DatabaseInitTask();
            task.CreateItemTablesForPG();
            GlobalConfig.Current.ClientType = "1";
            GlobalConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            ClientConfig.Current.ClientType = "1";
            ConfigureModelMapping.Configure();
        }

        // With no closing yet the next business day is today; after closing a day it is the day after.
        [Fact]
        public void ClosingADayMovesTheNextBusinessDay()
        {
            Singleton<OperatorModel>.Instance = new OperatorModel { VchOperID = "1001" };
            var service = new LocalSettlementService();
            Assert.Equal(DateTime.Today, service.GetNextSettlementDate());

            var day = new DateTime(2026, 3, 2);
            Assert.True(service.SaveLocalSettlement(day, day.AddHours(6), day.AddHours(23)));

            Assert.Equal(day.AddDays(1), service.GetNextSettlementDate());
            var last = service.GetEarlySettlementDate();
            Assert.Equal("1001", last.Rows[0]["vch_operid"].ToString());
        }

        // The login screen refuses an operator number that the branch does not hold.
        [Fact]
        public void LoginRefusesAnUnknownOperator()
        {
            string msg = string.Empty;
            Assert.Null(new OperatorService().ValidOperatorLogin("9999", "1", ref msg));
            Assert.Equal("操作员不存在，请重新输入！", msg);
        }

        // The kiosk's hot dishes are this month's best sellers (ordered less returned), most first.
        [Fact]
        public void HotDishesAreTheMonthsBestSellers()
        {
            using (var db = new EVMETOR.Middleware.Data.PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {
                db.Execute("delete from selrofen_u_orderdish");
                db.Execute(@"insert into selrofen_u_orderdish (ch_billno, ch_tableno, int_id, ch_dishno, num_num, num_back, dt_operdate) values
                    ('B1', 'A1', 1, 'D1', 3, 2, now()), ('B1', 'A1', 2, 'D2', 2, 0, now()), ('B0', 'A1', 1, 'D3', 9, 0, now() - interval '2 months')");
            }

            var hot = ServiceProxy.Create<EVMETOR.Middleware.Services.BaseData.IDishService>().GetHotDish(20);

            Assert.Equal(new[] { "D2", "D1" }, hot);
        }
    }
}
