using System;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Mobile.Common;
using EVMETOR.MobileShop.Service;
using EVMETOR.PGSQLServer;
using EVMETOR.PGSwitch.Preparation;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using Newtonsoft.Json.Linq;
using Xunit;
using DataProviderFactory = EVMETOR.MobileShop.Common.DataProviderFactory;

namespace Enterprise.Tests.Middleware
{
    /// <summary>
    /// 012's table bookings for the pads, kept by 035's CommonService on the branch PostgreSQL.
    /// </summary>
    public class MobileReservationTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public MobileReservationTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
            PgConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            GlobalConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            new DatabaseInitTask().CreateItemTablesForPG();
            DataProviderFactory.FactoryMethod = () => new PGSqlHelper(fixture.ConnectionString);
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                db.Execute("delete from selrofen_bt_table_reservation; delete from selrofen_bt_table_reservationdetail; delete from selrofen_bt_table; delete from selrofen_bt_bustype");
                db.Execute("insert into selrofen_bt_table (ch_tableno, ch_temp, int_id, vch_tablename, ch_typeno, ch_lockflag, ch_kind) values ('A1', 'N', 1, 'A1', '01', 'N', '1'), ('A2', 'N', 2, 'A2', '01', 'N', '1')");
                db.Execute("insert into selrofen_bt_bustype (ch_bustype, vch_name, dt_begin) values ('2', '晚市', '2000-01-01 17:00:00')");
            }
        }

        // A booking taken on the pad keeps the table for its time; a second one for the same table
        // and time is refused, the table shows as booked, and a cancelled booking frees it.
        [Fact]
        public void BookingKeepsTheTableUntilCancelled()
        {
            // The pads' ReservationController takes the service from the factory.
            MobileConfig.Current.SetupProduct = ProductCodes.NORVANIX;
            var service = ServiceFactory.CreateService<IReservationService>();
            var day = DateTime.Today.AddDays(1).ToString("yyyy-MM-dd");

            var result = service.ReservationNew("pad-1", "A1", day, "2", "张三", "13800000000", "4", "18:30", "60", null, "7001", "靠窗");
            Assert.True(result.State, result.Msg);
            var refused = service.Reservation("pad-1", "A1", day, "2", "李四", "13900000000", "2", "19:00", "30", "7001", "");
            Assert.False(refused.State);
            Assert.Contains("A1", refused.Msg);

            var tables = JArray.FromObject(service.QuerReservationTableData("pad-1", "2", day).Data);
            Assert.Equal("1", tables.Single(t => (string)t["TableNo"] == "A1")["state"].ToString());
            Assert.Equal("0", tables.Single(t => (string)t["TableNo"] == "A2")["state"].ToString());

            int id;
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                id = db.ExecuteScalar<int>("select int_id from selrofen_bt_table_reservation where ch_bookingperson = '张三'");
                Assert.Equal(60, db.ExecuteScalar<int>("select ch_limit from selrofen_bt_table_reservation where int_id = " + id));
            }
            Assert.True(service.CancelReservation("pad-1", id.ToString(), "7001", "").State);
            Assert.False(service.CancelReservation("pad-1", id.ToString(), "7001", "").State);
            Assert.True(service.Reservation("pad-1", "A1", day, "2", "李四", "13900000000", "2", "19:00", "30", "7001", "").State);
        }
    }
}
