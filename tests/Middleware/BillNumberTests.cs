using System;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models;
using Xunit;

namespace Enterprise.Tests.Middleware
{
    public class BillNumberTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public BillNumberTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        // A checkout numbers its bill and its payment on the branch database: each number starts
        // with its kind's letter, each kind counts on from the day's last number, and the kinds
        // count apart.
        [Fact]
        public void BillNumbersCountOnPerKind()
        {
            GlobalConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            ClientConfig.Current.ClientType = "1";
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                // The counter table as 005's database init creates it.
                db.Execute("CREATE TABLE IF NOT EXISTS base_BillNo(NumType varchar(2) not null, CreateDate varchar(20) not null, CurrentIndex int not null, CONSTRAINT PK_Base_BillNo PRIMARY KEY (NumType, CreateDate))");
            }
            var service = new CommonService();
            string day = DateTime.Now.ToString("yyMMdd");

            Assert.Equal("B" + day + "0001", service.GenerateNewNum(SheetType.Bill, "yyMMdd", "", 4));
            Assert.Equal("B" + day + "0002", service.GenerateNewNum(SheetType.开台, "yyMMdd", "", 4));
            Assert.Equal("P" + day + "0001", service.GenerateNewNum(SheetType.CheckoutBill, "yyMMdd", "", 4));
        }

        // The kitchen print numbers an order's dishes for their labels: each call takes a block of
        // the day's "BC" numbers and answers its last one.
        [Fact]
        public void KitchenLabelNumbersComeInBlocks()
        {
            GlobalConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            ClientConfig.Current.ClientType = "1";
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                db.Execute("CREATE TABLE IF NOT EXISTS base_BillNo(NumType varchar(2) not null, CreateDate varchar(20) not null, CurrentIndex int not null, CONSTRAINT PK_Base_BillNo PRIMARY KEY (NumType, CreateDate))");
            }
            var service = new CommonService();

            Assert.Equal("3", service.GenerateWCT3GetFoodNo("BC", 3));
            Assert.Equal("5", service.GenerateWCT3GetFoodNo("BC", 2));
            Assert.Equal("1", service.GenerateWCT3GetFoodNo("ZQ", 0));
        }
    }
}
