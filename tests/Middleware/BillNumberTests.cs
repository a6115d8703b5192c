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

        // A checkout numbers its bill and its payment on the branch database: each kind counts on
        // from the day's last number, and the kinds count apart.
        [Fact]
        public void BillNumbersCountOnPerKind()
        {
            GlobalConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            ClientConfig.Current.ClientType = "1";
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                // The counter table as 005's database init creates it.
                db.Execute("CREATE TABLE base_BillNo(NumType varchar(2) not null, CreateDate varchar(20) not null, CurrentIndex int not null, CONSTRAINT PK_Base_BillNo PRIMARY KEY (NumType, CreateDate))");
            }
            var service = new CommonService();
            string day = DateTime.Now.ToString("yyMMdd");

            Assert.Equal(day + "0001", service.GenerateNewNum(SheetType.Bill, "yyMMdd", "", 4));
            Assert.Equal(day + "0002", service.GenerateNewNum(SheetType.开台, "yyMMdd", "", 4));
            Assert.Equal(day + "0001", service.GenerateNewNum(SheetType.CheckoutBill, "yyMMdd", "", 4));
        }
    }
}
