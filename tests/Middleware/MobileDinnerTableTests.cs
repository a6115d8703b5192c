using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Mobile.Common;
using EVMETOR.PGSQLServer;
using EVMETOR.PGSwitch.Preparation;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using Xunit;
using DataProviderFactory = EVMETOR.MobileShop.Common.DataProviderFactory;

namespace Enterprise.Tests.Middleware
{
    /// <summary>
    /// 012's table service for the pads (NORVANIX), on the branch PostgreSQL.
    /// </summary>
    public class MobileDinnerTableTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public MobileDinnerTableTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
            PgConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            GlobalConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            new DatabaseInitTask().CreateItemTablesForPG();
            DataProviderFactory.FactoryMethod = () => new PGSqlHelper(fixture.ConnectionString);
            MobileConfig.Current.SetupProduct = ProductCodes.NORVANIX;
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                db.Execute("delete from selrofen_u_tmp_table; delete from selrofen_u_tmp_orderdish; delete from selrofen_bt_table");
                db.Execute("insert into selrofen_bt_table (ch_tableno, ch_temp, int_id, vch_tablename, ch_billno, ch_lockflag, ch_kind) values ('A1', 'N', 1, 'A1', 'B1', 'N', '1')");
                db.Execute("insert into selrofen_u_tmp_table (ch_billno, ch_tableno, ch_state, dt_operdate) values ('B1', 'A1', '1', now())");
            }
        }

        // A weighed dish confirmed on the pad takes the weight as its quantity and is marked weighed.
        [Fact]
        public void ConfirmWeightSetsQuantityOfTheOpenBill()
        {
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                db.Execute("insert into selrofen_u_tmp_orderdish (ch_billno, ch_tableno, int_id, ch_dishno, num_num, num_back, num_price) values ('B1', 'A1', 1, 'D1', 1, 0, 20)");
            }
            var service = ServiceFactory.CreateService<IDinnerTableService>();

            var result = service.ConfirmWeight("pad-1", "A1", "1", "D1", "7001", 1.25m);

            Assert.True(result.State, result.Msg);
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                Assert.Equal(1.25m, db.ExecuteScalar<decimal>("select num_num from selrofen_u_tmp_orderdish where ch_billno = 'B1' and int_id = 1"));
                Assert.Equal("Y", db.ExecuteScalar<string>("select ch_WeighingFlag from selrofen_u_tmp_orderdish where ch_billno = 'B1' and int_id = 1"));
            }
            Assert.False(service.ConfirmWeight("pad-1", "A9", "1", "D1", "7001", 2m).State);
        }

        // A second party opened on a table gets its own bill; cancelling it leaves the first open.
        [Fact]
        public void SharedTableOpensAndCancelsItsOwnBill()
        {
            var service = ServiceFactory.CreateService<IDinnerTableService>();

            Assert.True(service.OpenShareTable("pad-1", "B2", "A1", "2", 3, "", "7001", false, "").State);
            Assert.False(service.OpenShareTable("pad-1", "B3", "A1", "2", 3, "", "7001", false, "").State);
            Assert.True(service.CancelOpenedShareTable("pad-1", "A1", "2", "B2", "7001").State);

            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                Assert.Equal("0", db.ExecuteScalar<string>("select ch_state from selrofen_u_tmp_table where ch_billno = 'B2'"));
                Assert.Equal("1", db.ExecuteScalar<string>("select ch_state from selrofen_u_tmp_table where ch_billno = 'B1'"));
                Assert.Equal("B1", db.ExecuteScalar<string>("select ch_billno from selrofen_bt_table where ch_tableno = 'A1'"));
            }
        }

        // Hung dishes of the named types are called up; the others stay hung.
        [Fact]
        public void CallDishesByTypesCallsUpOnlyThoseTypes()
        {
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                db.Execute("delete from selrofen_bt_dish");
                db.Execute("insert into selrofen_bt_dish (ch_dishno, vch_dishname, ch_typeno) values ('D1', 'soup', '01'), ('D2', 'rice', '02')");
                db.Execute("insert into selrofen_u_tmp_orderdish (ch_billno, ch_tableno, int_id, ch_dishno, num_num, num_back, ch_hungflag) values ('B1', 'A1', 1, 'D1', 1, 0, 'Y'), ('B1', 'A1', 2, 'D2', 1, 0, 'Y')");
            }
            var service = ServiceFactory.CreateService<IDinnerTableService>();

            Assert.True(service.CallDishesByTypes("pad-1", "7001", "A1", "01").State);

            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                Assert.Equal("N", db.ExecuteScalar<string>("select ch_hungflag from selrofen_u_tmp_orderdish where int_id = 1"));
                Assert.Equal("Y", db.ExecuteScalar<string>("select ch_hungflag from selrofen_u_tmp_orderdish where int_id = 2"));
            }
        }

        // Locking an open, unlocked table from the pad locks it.
        [Fact]
        public void TableLockLocksTheOpenTable()
        {
            var service = ServiceFactory.CreateService<IDinnerTableService>();

            Assert.True(service.TableLock("pad-1", "A1", "B1").State);

            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                Assert.Equal("Y", db.ExecuteScalar<string>("select ch_lockflag from selrofen_bt_table where ch_tableno = 'A1'"));
            }
        }

        // A waiter whose code has letters is taken when the opened table is modified.
        [Fact]
        public void ModifyOpenedTableTakesAWaiterCodeWithLetters()
        {
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                db.Execute("delete from selrofen_sys_emp; delete from selrofen_sys_oper_branchyg");
                db.Execute("insert into selrofen_sys_emp (vch_empno, vch_empname, ch_markflag) values ('W01', '张三', 'N')");
                db.Execute("insert into selrofen_sys_oper_branchyg (vch_operID, ch_branchno, Type) values ('W01', '0001', '1')");
            }
            var service = ServiceFactory.CreateService<IDinnerTableService>();

            var result = service.ModifyOpenedTable("pad-1", "A1", 4, "", "7001", "", "W01", "");

            Assert.True(result.State, result.Msg);
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                Assert.Equal("W01", db.ExecuteScalar<string>("select trim(vch_waiter) from selrofen_u_tmp_table where ch_billno = 'B1'"));
            }
        }
    }
}
