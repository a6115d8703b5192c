using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using EVMETOR.Core.Data;
using EVMETOR.DeliveryService;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Entities.Pos;
using Xunit;

namespace Enterprise.Tests.Middleware
{
    /// <summary>
    /// Meituan orders posted to the takeaway host stand-in (050's callbacks) land in the order
    /// table of 050's Common.sql through pr_mtorder_input, on the SQL Server stand-in.
    /// </summary>
    public class TakeawayOrderTests : IClassFixture<TakeawayDatabaseFixture>
    {
        private static string Order(string orderId, string detail, string extras)
        {
            return "developerId=1&ePoiId=MT100&sign=s&order={'orderId':'" + orderId + "','ePoiId':'MT100','ctime':1489029924," +
                "'daySeq':'" + orderId.Substring(orderId.Length - 1) + "','deliveryTime':0,'payType':2,'pickType':0,'shippingFee':5,'total':40," +
                "'caution':'少辣','recipientName':'王五','recipientPhone':'13800000001','recipientAddress':'示例路1号'," +
                "'hasInvoiced':0,'poiReceiveDetail':'{\\'wmPoiReceiveCent\\':3500,\\'logisticsFee\\':500}','detail':'" + detail + "','extras':'" + extras + "'}";
        }

        private static string Dish(string code, decimal price, int quantity, string spec, string property)
        {
            return "{\\'app_food_code\\':\\'" + code + "\\',\\'food_name\\':\\'菜\\',\\'price\\':" + price + ",\\'quantity\\':" + quantity +
                ",\\'box_num\\':1,\\'box_price\\':1,\\'spec\\':\\'" + spec + "\\',\\'food_property\\':\\'" + property + "\\'}";
        }

        // Two orders: each gets its own MT bill of the bound store, one row per dish, the bound
        // dish where the restaurant has one, new for the till to take (state 0, not printed).
        [Fact]
        public void TwoMeituanOrdersAreStoredForTheTill()
        {
            AppSetting.DbType = "0";
            AppSetting.ConfigFile = Path.Combine(Path.GetDirectoryName(typeof(TakeawayOrderTests).Assembly.Location), "EVMETOR.TakeawayHost.xml");
            var db = new MsSqlHelper(AppSetting.ConnectionString);
            db.ExecuteNonQuery("insert into selrofen_bt_dish_online_relation(online_branchno, online_dishEcode, online_spec, dishno, dishspec) values('MT100', 'E1', '大', 'D01', '大份')", CommandType.Text);
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            using (EVMETOR.TakeawayHost.Program.Serve(port))
            using (var client = new WebClient { Encoding = System.Text.Encoding.UTF8 })
            {
                string url = "http://localhost:" + port + "/OrderPushCallback";
                client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                string reply = client.UploadString(url, Order("900001", "[" + Dish("E1", 12, 2, "大", "特辣,温热") + "," + Dish("E2", 8.5m, 1, "", "") + "]", "[{\\'reduce_fee\\':3,\\'remark\\':\\'满减\\'}]"));
                Assert.Contains("\"Sucess\":true", reply);
                client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                client.UploadString(url, Order("900002", "[" + Dish("E3", 20, 1, "", "") + "]", "[{}]"));
            }

            ConfigureModelMapping.Configure();
            var rows = Enumerable.Range(0, 100).Select(_ =>
            {
                Thread.Sleep(100);
                return DatabaseHelperExtension.ExecuteQueryAsListWithMapper<UTmpOrderdishQu>(db, "select * from selrofen_u_tmp_orderdish_qu order by int_flowID", CommandType.Text);
            }).First(r => r.Count == 3);

            string day = "MT" + DateTime.Now.ToString("yyyyMMdd");
            Assert.Equal(new[] { day + "0001", day + "0001", day + "0002" }, rows.Select(r => r.Billno).ToArray());
            Assert.Equal(new[] { "900001", "900001", "900002" }, rows.Select(r => r.Orderno).ToArray());
            Assert.Equal(new[] { "D01", "E2", "E3" }, rows.Select(r => r.Dishno).ToArray());
            Assert.Equal("大份", rows[0].Spec);
            Assert.Equal(new decimal?[] { 2, 1, 1 }, rows.Select(r => r.Num).ToArray());
            Assert.Equal(new decimal?[] { 12, 8.5m, 20 }, rows.Select(r => r.Price).ToArray());
            Assert.Equal("特辣;温热", rows[0].DishMemo);
            Assert.Equal(new[] { 1, 2, 1 }, rows.Select(r => r.Id).ToArray());
            Assert.All(rows, r => Assert.Equal("0", r.State));
            Assert.All(rows, r => Assert.Equal("N", r.Print));
            Assert.All(rows, r => Assert.Equal("M", r.Paymode));
            Assert.Equal("王五", rows[0].Contact);
            Assert.Equal("满减:3;", rows[0].DiscountMemo);
            Assert.Equal(-3m, rows[0].num_disamt);
            Assert.Equal("0001", db.ExecuteQueryAsSingle("select distinct ch_branchno from selrofen_u_tmp_orderdish_qu", CommandType.Text));
        }

        // A push whose form ends in '&' (an empty last pair) still gives the order.
        [Fact]
        public void MeituanOrderEndingInAmpersandIsRead()
        {
            var model = CommonFunction.CreateOrderModel(Order("900003", "[" + Dish("E3", 20, 1, "", "") + "]", "[{}]") + "&");

            Assert.Equal("MT100", model.ePoiId);
            Assert.Equal("900003", model.order.orderId);
            Assert.Equal("E3", model.order.dishes.Single().app_food_code);
        }

        // A repeated cancel push of a CanDao order copies its settlement (state 8) to state 9 once.
        [Fact]
        public void RepeatedCanDaoCancelKeepsOneClosedSettlement()
        {
            AppSetting.ConfigFile = Path.Combine(Path.GetDirectoryName(typeof(TakeawayOrderTests).Assembly.Location), "EVMETOR.TakeawayHost.xml");
            var db = new MsSqlHelper(AppSetting.ConnectionString);
            db.ExecuteNonQuery("insert into cyhq_u_tmp_orderdish_qu_Settlement(orderId, orderState, businessType, wmPoiReceiveCent) values('910001', 8, 'MTW', 35)", CommandType.Text);
            db.ExecuteNonQuery("insert into cyhq_u_tmp_orderdish_qu_SettlementAct(orderId, orderState, businessType, activeSide, feeTypeId, moneyCent) values('910001', 8, 'MTW', 'plat', '1', 3)", CommandType.Text);

            var services = new TakeAwayOrderPushCallServices();
            services.CDSaveOrderSettlement(null, "910001", 9, "MT");
            services.CDSaveOrderSettlement(null, "910001", 9, "MT");

            Assert.Equal(1, Convert.ToInt32(db.ExecuteQueryAsSingle("select count(1) from cyhq_u_tmp_orderdish_qu_Settlement where orderId = '910001' and orderState = 9", CommandType.Text)));
            Assert.Equal(1, Convert.ToInt32(db.ExecuteQueryAsSingle("select count(1) from cyhq_u_tmp_orderdish_qu_SettlementAct where orderId = '910001' and orderState = 9", CommandType.Text)));
        }
    }
}
