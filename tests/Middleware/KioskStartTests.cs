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
    }
}
