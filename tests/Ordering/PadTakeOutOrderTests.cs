using System.Net;
using System.Net.Sockets;
using EVMETOR.Client.Common;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Mobile.Common;
using EVMETOR.PGSQLServer;
using EVMETOR.PGSwitch.Preparation;
using Enterprise.Tests.Middleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.Ordering
{
    /// <summary>
    /// The pads' new take-out list (012 TakeOutService.NewTakeOutOrder): the online orders queued
    /// on the branch database, read through the branch server's queue service (035, on the branch
    /// host stand-in), on the till as the till stand-in's start (WCT3Host) sets it up.
    /// </summary>
    public class PadTakeOutOrderTests : IClassFixture<BranchDatabaseFixture>
    {
        public PadTakeOutOrderTests(BranchDatabaseFixture fixture)
        {
            PgConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            GlobalConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            new DatabaseInitTask().CreateItemTablesForPG();
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                db.Execute("delete from selrofen_u_tmp_orderdish_qu; delete from selrofen_bt_dish; delete from t_hq_branch_info");
                db.Execute("insert into t_hq_branch_info (ch_branchno, vch_company, ch_regflag) values ('0001', '本店', 'Y')");
                db.Execute("insert into selrofen_bt_dish (ch_dishno, vch_dishname, ch_typeno, num_price1) values ('D1', 'rice', 'T1', 20), ('D2', 'tea', 'T1', 8)");
                db.Execute(@"insert into selrofen_u_tmp_orderdish_qu (ch_billno, ch_tableno, int_id, ch_dishno, num_num, num_back, num_price, orderno, ch_state, contact, mobile, dt_operdate, ch_branchno)
                    values ('MT202612150001', '', 1, 'D1', 1, 0, 20, 'o-1', '0', 'Li', '13800000000', now(), '0001'), ('MT202612150001', '', 2, 'D2', 2, 0, 8, 'o-1', '0', 'Li', '13800000000', now(), '0001'),
                    ('MT202612150002', '', 1, 'D1', 1, 0, 20, 'o-2', '4', 'Wang', '13900000000', now(), '0001')");
            }
        }

        // The pad lists the new order with its two dishes and amount; the cancelled order is left out.
        [Fact]
        public void PadListsTheNewTakeOutOrders()
        {
            WCT3Host.Program.StartTill();
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            APIResult result;
            using (EVMETOR.Host.Program.Start(url))
            {
                GlobalConfig.Current.ServerWebAddr = url;
                GlobalConfig.Current.UseWcfTrans = false;
                ClientConfig.Current.ServerAddress = url;
                MobileConfig.Current.SetupProduct = ProductCodes.WCT;
                try
                {
                    result = ((EVMETOR.MobileShop.Service.TakeOutService)ServiceFactory.CreateService<ITakeOutService>()).NewTakeOutOrder("pad-1");
                }
                finally
                {
                    ClientConfig.Current.ServerAddress = null;
                }
            }
            Assert.True(result.State, result.Msg);
            JArray orders = JArray.FromObject(result.Data);
            JObject order = (JObject)Assert.Single(orders);
            Assert.Equal("Li", (string)order["Togo"]["CustName"]);
            Assert.Equal(36m, (decimal)order["Togo"]["SumPayAbleAmouts"]);
            Assert.Equal(2, ((JArray)order["OrderDish"]).Count);
            Assert.Equal("tea", (string)order["OrderDish"][1]["DishName"]);
            Assert.Equal(2m, (decimal)order["OrderDish"][1]["NumNum"]);
        }

        // Approving a listed (unpaid, own-channel) order takes it into a store bill: the order's
        // lines and its takeaway record in the branch database, the queued order marked approved.
        [Fact]
        public void PadApprovesATakeOutOrderIntoAStoreBill()
        {
            WCT3Host.Program.StartTill();
            using (var db = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {
                db.Execute(@"insert into selrofen_u_tmp_orderdish_qu (ch_billno, ch_tableno, int_id, ch_dishno, num_num, num_back, num_price, orderno, ch_state, contact, mobile, dt_operdate, ch_branchno)
                    values ('WS202612150003', '', 1, 'D1', 1, 0, 20, 'o-3', '0', 'Zhao', '13700000000', now(), '0001'), ('WS202612150003', '', 2, 'D2', 2, 0, 8, 'o-3', '0', 'Zhao', '13700000000', now(), '0001')");
            }
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            APIResult result;
            using (EVMETOR.Host.Program.Start(url))
            {
                GlobalConfig.Current.ServerWebAddr = url;
                GlobalConfig.Current.UseWcfTrans = false;
                ClientConfig.Current.ServerAddress = url;
                MobileConfig.Current.SetupProduct = ProductCodes.WCT;
                try
                {
                    result = ((EVMETOR.MobileShop.Service.TakeOutService)ServiceFactory.CreateService<ITakeOutService>()).CheckTakeOurOrder("", "WS202612150003", "o-3", "1001");
                }
                finally
                {
                    ClientConfig.Current.ServerAddress = null;
                }
            }
            Assert.True(result.State, result.Msg);
            using (var db = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {
                string billno = db.ExecuteScalar<string>("select max(ch_billno_old) from selrofen_u_tmp_orderdish_qu where ch_billno = 'WS202612150003' and ch_state = '1'");
                Assert.False(string.IsNullOrEmpty(billno));
                Assert.Equal(2L, db.ExecuteScalar<long>("select count(*) from selrofen_u_orderdish where ch_billno = @0", billno));
                Assert.Equal("Zhao", db.ExecuteScalar<string>("select vch_person from selrofen_u_togo where ch_billno = @0", billno));
            }
        }
    }
}
