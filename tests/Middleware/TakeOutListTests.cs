using System;
using System.Linq;
using EVMETOR.Client.Common;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.MobileShop.Service;
using EVMETOR.PGSQLServer;
using EVMETOR.PGSwitch.Preparation;
using Xunit;
using DataProviderFactory = EVMETOR.MobileShop.Common.DataProviderFactory;

namespace Enterprise.Tests.Middleware
{
    /// <summary>
    /// 012's takeaway list (TakeOutService.UTogoQuery) on the branch PostgreSQL of this machine:
    /// the bills it finds, and the cancelled online orders it reads for them.
    /// </summary>
    public class TakeOutListTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public TakeOutListTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
            PgConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            GlobalConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            new DatabaseInitTask().CreateItemTablesForPG();
            GlobalConfig.Current.ClientType = ClientConfig.Current.ClientType = "1";
            ConfigureModelMapping.Configure();
            DataProviderFactory.FactoryMethod = () => new PGSqlHelper(fixture.ConnectionString);
        }

        // A pick-up person's bills of the day that are paid: not the delivery bill with the same
        // name, not yesterday's, not another person's; the cancelled online order taken into the
        // bill is the day's cancellation, an order still open is not.
        [Fact]
        public void DayListFindsThePaidPickUpBillOfThePersonAndItsCancelledOnlineOrder()
        {
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                string togo = @"insert into selrofen_u_togo (ch_billno, ch_payflag, vch_person, vch_address, ws_flag, dt_operdate, UUID)
                    values (@0, @1, @2, @3, @4, now() - @5 * interval '1 day', gen_random_uuid())";
                db.Execute(togo, "W1", "Y", "张三", "", "Y", 0);
                db.Execute(togo, "W2", "Y", "张三", "一号路", "N", 0);
                db.Execute(togo, "W3", "Y", "张三", "", "Y", 1);
                db.Execute(togo, "W4", "Y", "李四", "", "Y", 0);
                db.Execute(togo, "W5", "N", "张三", "", "Y", 0);
                string qu = @"insert into selrofen_u_tmp_orderdish_qu (ch_billno, ch_tableno, int_id, ch_state, ch_billno_old, contact, dt_operdate)
                    values (@0, '', 1, @1, @2, '张三', now())";
                db.Execute(qu, "MT1", "4", "W1");
                db.Execute(qu, "MT2", "1", "W2");
            }
            ClientConfig.Current.BranchNo = "0001";
            ClientConfig.Current.PosNo = "01";
            ClientConfig.Current.ServerAddress = "http://127.0.0.1:1/";
            try
            {
                var service = new TakeOutService();

                var bills = service.UTogoQuery(null, null, null, "张三", null, DateTime.Today, "Y");
                var cancelled = service.CancelOrderbackQuery(null, null, null, DateTime.Today);

                Assert.Equal(new[] { "W1" }, bills.Select(b => b.ChBillno.Trim()));
                Assert.Equal(new[] { "MT1/W1" }, cancelled.Select(c => c.Billno.Trim() + "/" + c.Billnoold.Trim()));
            }
            finally
            {
                ClientConfig.Current.ServerAddress = null;
            }
        }
    }
}
