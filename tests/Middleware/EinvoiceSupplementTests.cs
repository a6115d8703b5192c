using EVMETOR.Client.Common;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.PGSQLServer;
using EVMETOR.PGSwitch.Preparation;
using EVMETOR.WCTServiceExtensions.Service;
using Xunit;

namespace Enterprise.Tests.Middleware
{
    /// <summary>
    /// 079's invoice request for a settled bill (WCT3 scan-to-invoice), from the e-invoice settings
    /// and the checkout on the branch PostgreSQL.
    /// </summary>
    public class EinvoiceSupplementTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public EinvoiceSupplementTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
            PgConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            GlobalConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            new DatabaseInitTask().CreateItemTablesForPG();
            GlobalConfig.Current.ClientType = "1";
            ClientConfig.Current.ClientType = "1";
            ConfigureModelMapping.Configure();
        }

        // The invoice takes the amount the checkout recorded to invoice, with the shop's settings;
        // a shop whose invoice type is retail is sent to the till.
        [Fact]
        public void SettledBillGivesItsInvoiceAmountAndSettings()
        {
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                db.Execute("insert into selrofen_u_checkout_master (ch_payno, ch_billno, ch_tableno, dt_operdate, uuid, num_invoice) values ('P801', 'B801', 'A1', '2026-03-05 12:00:00', @0, 88.50)", System.Guid.NewGuid());
            }
            ClientConfig.Current.fp_iseinvoice = "1";
            ClientConfig.Current.fp_trade_type = "0";
            ClientConfig.Current.fp_einvoicedays = 30;
            ClientConfig.Current.fp_einvoicetax = 0.06M;
            ClientConfig.Current.fp_merchant_no = "M01";
            var service = new ShopServicecsForWCT();

            var result = service.GetInvoiceSupplementRestaurantOrder("P801");
            Assert.True(result.State, result.Msg);
            var data = (SupplementRestaurantOrder)result.Data;
            Assert.Equal(88.50M, data.a);
            Assert.Equal("260305", data.t);
            Assert.Equal(30, data.d);
            Assert.Equal("M01", data.s);

            ClientConfig.Current.fp_trade_type = "1";
            Assert.False(service.GetInvoiceSupplementRestaurantOrder("P801").State);
        }
    }
}
