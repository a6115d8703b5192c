using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.PGSQLServer;
using EVMETOR.PGSwitch.Preparation;
using EVMETOR.WCTServiceExtensions;
using EVMETOR.WCTServiceExtensions.Service;
using Enterprise.Tests.Middleware;
using JALVINO.Client;
using JalviNo.Dinner.SocketMiddleware;
using JalviNo.Dinner.SocketMiddleware.Model;
using JalviNo.Dinner.WCT3.ClientService;
using JalviNo.Dinner.WCT3.ClientService.ServiceContainer;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using JalviNo.Dinner.WCT3.KZClientMiddleWare.Utility;
using EVMETOR.KZService;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using KzServiceContainer = JalviNo.Dinner.WCT3.KZClientService.ServiceContainer.ClientServiceContainer;
using WCT3CloudStandIn;
using SocketServer = WCT3CloudStandIn.SocketServer;
using Xunit;

namespace Enterprise.Tests.Ordering
{
    /// <summary>The helper against the WCT3 cloud stand-in and its socket server.</summary>
    [Collection("WCT3 helper context")]
    public class WctCloudTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public WctCloudTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        internal static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        // The helper's sign-in (APIUtil, as its login dialog and Bootup call it): a given account is
        // signed in with its shop, an unknown one refused; then the token check and the socket
        // server list that the main window connects to.
        [Fact]
        public void HelperSignsInToTheCloudAndGetsItsSocketServer()
        {
            string accounts = Path.GetTempFileName();
            File.WriteAllText(accounts, "[{\"PhoneNo\":\"13800000000\",\"PassWord\":\"123456\",\"UserName\":\"店长\",\"Shopid\":\"1001\",\"ProductType\":\"0\"}]");
            string savedUrl = ClientContext.Current.APIUrl;
            using (var socket = new SocketServer(0))
            using (var cloud = new CloudServer(FreePort(), accounts, socket))
            {
                socket.Start();
                cloud.Start();
                ClientContext.Current.APIUrl = "http://127.0.0.1:" + cloud.Port + "/";
                ResetApiUtil();
                try
                {
                    APIResult<EvmetorMember> signedIn = APIUtil.Instance.UserLogin("13800000000", "123456");
                    Assert.True(signedIn.State, signedIn.Msg);
                    Assert.Equal("1001", signedIn.Data.Shopid);

                    APIResult<EvmetorMember> refused = APIUtil.Instance.UserLogin("13900000000", "123456");
                    Assert.False(refused.State);
                    Assert.Equal((int)EnumCode.用户手机号不存在, refused.Code);
                    Assert.False(APIUtil.Instance.UserLogin("13800000000", "654321").State);

                    JalviNoContext.Permission = new AuthorizationPermisson { uid = "13800000000", pwd = "123456", permission = "2" };
                    Assert.True(APIUtil.Instance.CheckToken());
                    var servers = APIUtil.Instance.GetServers();
                    Assert.Equal(socket.Port, servers.Data[0].port);
                }
                finally
                {
                    ClientContext.Current.APIUrl = savedUrl;
                    ResetApiUtil();
                    JalviNoContext.Permission = null;
                    typeof(Utils).GetField("_oauthClient", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                    typeof(Utils).GetField("_oauthToken", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                    File.Delete(accounts);
                }
            }
        }

        // An order pushed through the cloud's socket server to the helper started by the till
        // (WCT3AppContext: 079's services in 091's container): a scan order on table A1 opens the
        // table on a new bill in the branch database, and the table's state read back names it.
        [Fact]
        public void OrderPushedThroughTheSocketServerOpensTheTableOnTheBranchDatabase()
        {
            PrepareBranchDatabase("A1");
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                db.Execute("delete from selrofen_sys_parameter where vch_parameter in ('wct_shopmode', 'wct_paymode')");
                db.Execute("insert into selrofen_sys_parameter (vch_parameter, vch_value) values ('wct_shopmode', '1'), ('wct_paymode', '0')");
            }
            WctAppContextTests.ResetServiceContainer();
            const string sign = "1001_0101";
            using (var socket = new SocketServer(0))
            {
                socket.Start();
                ClientSocketManager helper = null;
                try
                {
                    // the till's operator logged in
                    EVMETOR.Core.Singleton<EVMETOR.Middleware.Models.Sys.OperatorModel>.Instance = new EVMETOR.Middleware.Models.Sys.OperatorModel { VchOperID = "0001" };
                    WCT3AppContext.InitConfigValue();
                    helper = new ClientSocketManager("127.0.0.1", socket.Port, sign, ClientServiceContainer.Instance);
                    helper.Connect();
                    Assert.True(socket.WaitOnline(sign, 15000));

                    var bill = JObject.Parse(socket.Call(sign, "[\"JalviNo.Dinner.SocketMiddleware.Interface.IOrderClientService\",\"GetBillNo\",\"A1\",\"1\"]"));
                    Assert.True(bill.Value<bool>("State"), bill.ToString());
                    string billno = bill.Value<string>("Data");

                    var state = JObject.Parse(socket.Call(sign, "[\"JalviNo.Dinner.SocketMiddleware.Interface.IOrderClientService\",\"GetTableState\",\"A1\"]"));
                    Assert.True(state["Data"].Value<bool>("opened"), state.ToString());
                    Assert.Equal(billno, state["Data"].Value<string>("billno"));
                }
                finally
                {
                    helper?.Close();
                    EVMETOR.Core.Singleton<EVMETOR.Middleware.Models.Sys.OperatorModel>.Instance = null;
                    ClientServiceContainer.ServiceAssembly = null;
                    ClientContext.Current.UseOutService = false;
                    WctAppContextTests.ResetServiceContainer();
                }
            }
        }

        // The KZ helper started by the till's KZ plug-in (069's KZAppContext: 069's services in 093's
        // container) takes a call from the cashier plug-in's socket server: the bill number for an
        // order on table A1, from the branch database's counter of the day.
        [Fact]
        public void KzHelperHandlesAnOrderPushedThroughThePluginSocketServer()
        {
            PrepareBranchDatabase("A2");
            ResetKzServiceContainer();
            const string sign = "KZ01_";
            using (var socket = new SocketServer(0))
            {
                socket.Start();
                ClientSocketManager helper = null;
                try
                {
                    ClientConfig.Current.SaleMode = "Table"; // the till takes table orders
                    KZAppContext.InitConfigValue();
                    KZAppContext.SetkzShopCode("KZ01");
                    helper = new ClientSocketManager("127.0.0.1", socket.Port, sign, KzServiceContainer.Instance);
                    helper.Connect();
                    Assert.True(socket.WaitOnline(sign, 15000));

                    var bill = JObject.Parse(socket.Call(sign, "[\"JalviNo.Dinner.KZSocketMiddleware.Interface.IOrderClientService\",\"GetBillNo\",\"A2\",\"1\",false,\"1\",\"\"]"));
                    Assert.True(bill.Value<bool>("State"), bill.ToString());
                    Assert.Contains(DateTime.Now.ToString("yyMMdd"), bill.Value<string>("Data"));
                }
                finally
                {
                    helper?.Close();
                    ClientConfig.Current.SaleMode = null;
                    KzServiceContainer.ServiceAssembly = null;
                    ClientContext.Current.UseOutService = false;
                    ResetKzServiceContainer();
                }
            }
        }

        // A scan order confirmed through the cloud's socket server (Confirm, as the WCT3 cloud
        // sends it) on table A3 of a fresh branch database: its bill from GetBillNo starts with the
        // bill kind's letter, its dish is kept on the branch database, and the waiter's order
        // notice for the table is stored; the waiter then marks the call done (WaiterConfirm).
        [Fact]
        public void OrderConfirmedThroughTheSocketServerKeepsItsDishesAndTheWaiterNotice()
        {
            PrepareBranchDatabase("A3");
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                db.Execute("delete from selrofen_bt_dish where ch_dishno = 'D9'");
                db.Execute("insert into selrofen_bt_dish (ch_dishno, vch_dishname, ch_typeno, num_price1) values ('D9', 'tea', 'T1', 8)");
            }
            WctAppContextTests.ResetServiceContainer();
            const string sign = "1001_0101";
            using (var socket = new SocketServer(0))
            {
                socket.Start();
                ClientSocketManager helper = null;
                try
                {
                    WCT3Host.Program.StartTill();
                    WCT3AppContext.InitConfigValue();
                    helper = new ClientSocketManager("127.0.0.1", socket.Port, sign, ClientServiceContainer.Instance);
                    helper.Connect();
                    Assert.True(socket.WaitOnline(sign, 15000));
                    const string service = "\"JalviNo.Dinner.SocketMiddleware.Interface.IOrderClientService\"";

                    var bill = JObject.Parse(socket.Call(sign, "[" + service + ",\"GetBillNo\",\"A3\",\"1\"]"));
                    Assert.True(bill.Value<bool>("State"), bill.ToString());
                    string billno = bill.Value<string>("Data");
                    Assert.StartsWith("B" + DateTime.Now.ToString("yyMMdd"), billno);

                    var dishes = new JArray(new JObject { ["billno"] = billno, ["tableno"] = "A3", ["id"] = 1, ["dishno"] = "D9", ["spec"] = "", ["num"] = 2, ["price"] = 8, ["price_org"] = 8,
                        ["suitflag"] = "N", ["dishflag"] = "N", ["special"] = "N", ["operdate"] = DateTime.Now });
                    string call = new JArray(service.Trim('"'), "Confirm", dishes.ToString(), "[]", 2, "0001", "u1").ToString();
                    var confirmed = JObject.Parse(socket.Call(sign, call));
                    Assert.True(confirmed.Value<bool>("State"), confirmed.ToString());

                    var waiter = JObject.Parse(socket.Call(sign, "[" + service + ",\"WaiterConfirm\",\"1\",\"A3\",\"0001\",\"加水\"]"));
                    Assert.True(waiter.Value<bool>("State"), waiter.ToString());
                    using (var db = new PGSqlHelper(fixture.ConnectionString))
                    {
                        Assert.Equal(2m, db.ExecuteScalar<decimal>("select sum(num_num) from selrofen_u_tmp_orderdish where ch_billno = @0 and ch_dishno = 'D9'", billno));
                        Assert.Equal("1", db.ExecuteScalar<string>("select ch_flag from wct_waiter_confirm where ch_tableno = 'A3'"));
                        Assert.Equal("加水", db.ExecuteScalar<string>("select vch_memo from wct_waiter_confirm where ch_tableno = 'A3'"));
                    }
                }
                finally
                {
                    helper?.Close();
                    EVMETOR.Core.Singleton<EVMETOR.Middleware.Models.Sys.OperatorModel>.Instance = null;
                    ClientConfig.Current.SaleMode = null;
                    ClientServiceContainer.ServiceAssembly = null;
                    ClientContext.Current.UseOutService = false;
                    WctAppContextTests.ResetServiceContainer();
                }
            }
        }

        // A takeaway order through the cloud's socket server (IWMOrderClientService: its bill and
        // pay numbers, the dishes, the customer, then the paid checkout) on a till whose cashier
        // setting 外卖自动配送 is on and whose shop is registered with Dada: the paid order is handed
        // to Dada for a fee quote, which the Dada stand-in refuses, so the bill's delivery row holds
        // the customer and the failed state.
        [Fact]
        public void TakeawayOrderPaidThroughTheSocketServerIsHandedToDada()
        {
            PrepareBranchDatabase("W1");
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                db.Execute("delete from selrofen_bt_dish where ch_dishno = 'D8'");
                db.Execute("insert into selrofen_bt_dish (ch_dishno, vch_dishname, ch_typeno, num_price1) values ('D8', 'noodles', 'T1', 8)");
                // the pay modes of the head office's data (WeChat pay, and the points pay a checkout needs)
                db.Execute("delete from selrofen_bt_paymode where ch_paymodeno in ('ZW', 'Z3')");
                db.Execute("insert into selrofen_bt_paymode (ch_paymodeno, vch_paymode, ch_type, num_rate) values ('ZW', '微信支付', '1', 1), ('Z3', '积分付款', '1', 1)");
                db.Execute("delete from selrofen_sys_parameter where vch_parameter in ('sys_IsDaDaSend', 'sys_dadaShopMobile')");
                db.Execute("insert into selrofen_sys_parameter (vch_parameter, vch_value) values ('sys_IsDaDaSend', 'True'), ('sys_dadaShopMobile', '13800000001')");
            }
            WctAppContextTests.ResetServiceContainer();
            const string sign = "1001_0101";
            using (var socket = new SocketServer(0))
            {
                socket.Start();
                ClientSocketManager helper = null;
                try
                {
                    WCT3Host.Program.StartTill();
                    WCT3AppContext.InitConfigValue();
                    helper = new ClientSocketManager("127.0.0.1", socket.Port, sign, ClientServiceContainer.Instance);
                    helper.Connect();
                    Assert.True(socket.WaitOnline(sign, 15000));
                    const string service = "JalviNo.Dinner.SocketMiddleware.Interface.IWMOrderClientService";

                    var bill = JObject.Parse(socket.Call(sign, new JArray(service, "GetBillNo", "1").ToString()));
                    Assert.True(bill.Value<bool>("State"), bill.ToString());
                    string billno = bill.Value<string>("Data");
                    var pay = JObject.Parse(socket.Call(sign, new JArray(service, "GetPayNo", "1").ToString()));
                    Assert.True(pay.Value<bool>("State"), pay.ToString());
                    string payno = pay.Value<string>("Data");

                    var dishes = new JArray(new JObject { ["billno"] = billno, ["tableno"] = "W1", ["id"] = 1, ["dishno"] = "D8", ["spec"] = "", ["num"] = 2, ["price"] = 8, ["price_org"] = 8,
                        ["suitflag"] = "N", ["dishflag"] = "N", ["special"] = "N", ["operdate"] = DateTime.Now });
                    var ordered = JObject.Parse(socket.Call(sign, new JArray(service, "RequestOfflineDataV2", dishes.ToString(), "[]", "null", 1).ToString()));
                    Assert.True(ordered.Value<bool>("State"), ordered.ToString());
                    var customer = JObject.Parse(socket.Call(sign, new JArray(service, "Finnish", billno, "1 Road", "Lee", "13900000000", DateTime.Now.AddHours(1), payno, "", "", "", "").ToString()));
                    Assert.True(customer.Value<bool>("State"), customer.ToString());

                    var paid = JObject.Parse(socket.Call(sign, new JArray(service, "CheckOutSum", billno, payno, "W1", "1", 16m, 0m, 0m, "", "T0001", "", "", "WX", 0m, 0m, 1, 0m, "", 0m,
                        16m, false, "1", "", "", 0m, "", "", "", 0m, "", "", 0m, 0m, "", null, 0m, 0m).ToString()));
                    Assert.True(paid.Value<bool>("State"), paid.ToString());
                    using (var db = new PGSqlHelper(fixture.ConnectionString))
                    {
                        string paidBill = "B" + billno.Substring(1);
                        Assert.Equal("-1", db.ExecuteScalar<string>("select ch_state from t_bt_dada_deliver_master where ch_billno = @0", paidBill));
                        Assert.Equal("Lee", db.ExecuteScalar<string>("select ch_receiver_name from t_bt_dada_deliver_master where ch_billno = @0", paidBill));
                        Assert.Equal(16m, db.ExecuteScalar<decimal>("select num_orderamount from t_bt_dada_deliver_master where ch_billno = @0", paidBill));
                    }
                }
                finally
                {
                    helper?.Close();
                    EVMETOR.Core.Singleton<EVMETOR.Middleware.Models.Sys.OperatorModel>.Instance = null;
                    ClientConfig.Current.SaleMode = null;
                    ClientServiceContainer.ServiceAssembly = null;
                    ClientContext.Current.UseOutService = false;
                    WctAppContextTests.ResetServiceContainer();
                }
            }
        }

        // The cloud sends a takeaway checkout again for a bill and payment already handled: a stored
        // success is answered as stored and nothing is paid again; a stored failure is settled again.
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void TakeawayCheckOutSumSentAgainAnswersTheStoredSettlement(bool settled)
        {
            PrepareBranchDatabase("W1");
            const string bill = "W261218001", pay = "P261218001";
            Wct3BusinessService.SaveWCTPush(bill + "-" + pay, "CheckOutSum", JsonConvert.SerializeObject(new APIResult { State = settled, Msg = "stored" }));

            var result = new WMOrderClientServiceForWCT().CheckOutSum(bill, pay, "W1", "1", 16m, 0m, 0m, "", "T0001", "", "", "WX", 0m, 0m, 1, 0m, "", 0m, 16m);

            Assert.Equal(settled, result.State);
            Assert.Equal(settled, result.Msg == "stored");
        }

        /// <summary>The till's branch database with the branch's row and one free table.</summary>
        private void PrepareBranchDatabase(string tableno)
        {
            PgConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            GlobalConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            new DatabaseInitTask().CreateItemTablesForPG();
            GlobalConfig.Current.ClientType = "1";
            ClientConfig.Current.ClientType = "1";
            ConfigureModelMapping.Configure();
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                db.Execute("delete from t_hq_branch_info; delete from selrofen_bt_table where ch_tableno = @0", tableno);
                db.Execute("insert into t_hq_branch_info (ch_branchno, vch_company, ch_regflag) values ('0001', '本店', 'Y')");
                db.Execute("insert into selrofen_bt_table (ch_tableno, ch_temp, int_id, vch_tablename, ch_typeno, ch_stopflag) values (@0, 'N', 0, @0, '01', 'N')", tableno);
            }
        }

        private static void ResetKzServiceContainer()
        {
            typeof(KzServiceContainer).GetField("container", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        private static void ResetApiUtil()
        {
            typeof(APIUtil).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        // The cloud reads the till's self-ordering settings (GetConfig) where the 餐盒套餐 setting
        // row holds an empty value: the settings are answered, with the meal-box set off.
        [Fact]
        public void SelfOrderingSettingsAreAnsweredWithAnEmptyMealBoxSetting()
        {
            PrepareBranchDatabase("A4");
            // GetConfig also reads through the service's shared helper: it opens this database.
            typeof(CommonService).GetField("_staticDbHelper", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                db.Execute("delete from selrofen_sys_parameter where vch_parameter = 'sys_MealboxSuit'");
                db.Execute("insert into selrofen_sys_parameter (vch_parameter, vch_value) values ('sys_MealboxSuit', '')");
            }

            var config = new OrderClientServiceForWCT().GetConfig();

            Assert.True(config.State, config.Msg);
            Assert.Equal(0, ((ClientConfigModel)config.Data).cbx_mealbox_suit);
        }

        // The cloud sends a takeaway checkout again for a bill already settled: the stored success
        // is answered and the bill's takeaway record stays.
        [Fact]
        public void TakeawayCheckOutSumSentAgainKeepsTheSettledTakeawayRecord()
        {
            PrepareBranchDatabase("W1");
            const string bill = "W261218002", pay = "P261218002";
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                db.Execute("delete from selrofen_u_togo where ch_billno = @0", bill);
                db.Execute("insert into selrofen_u_togo (ch_billno, ch_payno, ch_payflag, uuid) values (@0, @1, 'Y', '00000000-0000-0000-0000-000000000002')", bill, pay);
            }
            Wct3BusinessService.SaveWCTPush(bill + "-" + pay, "CheckOutSum", JsonConvert.SerializeObject(new APIResult { State = true, Msg = "stored" }));

            Assert.True(new WMOrderClientServiceForWCT().CheckOutSum(bill, pay, "W1", "1", 16m, 0m, 0m, "", "T0001", "", "", "WX", 0m, 0m, 1, 0m, "", 0m, 16m).State);

            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                Assert.Equal(1, db.ExecuteScalar<int>("select count(*) from selrofen_u_togo where ch_billno = @0", bill));
            }
        }
    }
}
