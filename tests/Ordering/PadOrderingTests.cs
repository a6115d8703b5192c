using System;
using HttpClient = System.Net.Http.HttpClient;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Mobile.Common;
using EVMETOR.PGSQLServer;
using EVMETOR.PGSwitch.Preparation;
using Enterprise.Tests.Middleware;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using JalviNo.Dinner.MobileShop.ClientService;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.Ordering
{
    /// <summary>
    /// A pad ordering through the pads' host (087) as the till stand-in starts it, on the branch
    /// PostgreSQL. The host's trial check refuses a new install; the pad works inside its trial time.
    /// </summary>
    public class PadOrderingTests : IClassFixture<BranchDatabaseFixture>, IDisposable
    {
        internal const string Port = "58720";
        private readonly BranchDatabaseFixture fixture;
        private readonly HttpClient client = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:" + Port + "/") };

        public PadOrderingTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
            PgConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            GlobalConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            new DatabaseInitTask().CreateItemTablesForPG();
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                db.Execute("delete from t_sys_mobile_shop_config; delete from t_ipad_register_info; delete from selrofen_u_tmp_table; delete from selrofen_u_tmp_orderdish; delete from selrofen_bt_table");
                db.Execute("insert into t_ipad_register_info (ipaduid, ipadname, devtype, hasright) values ('pad-1', 'pad', 'ipad', 'Y')");
                db.Execute("insert into selrofen_bt_table (ch_tableno, ch_temp, int_id, vch_tablename, ch_typeno, ch_lockflag, int_person) values ('A1', 'N', 0, 'A1', '01', 'N', 4)");
                db.Execute("delete from selrofen_bt_dish");
                db.Execute("insert into selrofen_bt_dish (ch_dishno, vch_dishname, ch_typeno, num_price1) values ('D1', 'rice', 'T1', 20), ('D2', 'tea', 'T1', 8)");
            }
            GlobalSettings.TryLast = DateTime.Now.AddDays(1);
            WCT3Host.Program.StartTill();
            WCT3Host.Program.StartMobileHost(Port);
        }

        public void Dispose()
        {
            GlobalSettings.TryLast = DateTime.MinValue;
            client.Dispose();
        }

        private JObject Get(string url)
        {
            return JObject.Parse(client.GetStringAsync(url).Result);
        }

        // The login reaches the operator check (an unknown operator is named as such); the table
        // list comes down to the pad.
        [Fact]
        public void PadLogsInAndDownloadsTheTables()
        {
            JObject login = Get("Config/Login?uuid=pad-1&id=9999&pwd=1&appversion=");
            Assert.False((bool)login["State"]);
            Assert.Equal("用户不存在", (string)login["Msg"]);

            JObject tables = Get("Config/DownloadData?uuid=pad-1&dataType=Tables");
            Assert.True((bool)tables["State"], (string)tables["Msg"]);
            Assert.Equal("A1", (string)tables["Data"][0]["tableno"]);
        }

        // With a mode saved through the pads' settings that keeps the table's bill (seat ordering)
        // and the host restarted, a pad opens A1 for 3 guests (an unknown table is refused), orders
        // two dishes, which go on A1's bill, and urges them.
        [Fact]
        public void PadOpensTheTableOrdersTwoDishesOnItsBillAndUrgesThem()
        {
            string config = JsonConvert.SerializeObject(new MobileDeviceConfig { DownloadSetting = new DownloadSettingModel { BunessMode = BunessMode.WctSeatOrder } });
            APIResult saved = ServiceFactory.CreateService<ISystemConfigSetting>().SaveConfig(config);
            Assert.True(saved.State, saved.Msg);
            WCT3Host.Program.StartTill();
            WCT3Host.Program.StartMobileHost(Port);

            JObject opened = Get("Table/OpenTable?uuid=pad-1&billno=&tableNo=A1&personNum=3&remark=&operId=0001&original=");
            Assert.True((bool)opened["State"], (string)opened["Msg"]);
            Assert.StartsWith("N\t", (string)Get("Table/OpenTable?uuid=pad-1&billno=&tableNo=A9&personNum=3&remark=&operId=0001&original=")["Msg"]);
            string order = "{\"evmetor_uuid\":\"pad-1\",\"evmetor_tno\":\"A1\",\"Data\":{\"UID\":\"u1\",\"operId\":\"0001\",\"personnum\":3,\"Details\":["
                + "{\"itemno\":\"D1\",\"item_name\":\"rice\",\"ordernum\":1,\"saleprice\":20},{\"itemno\":\"D2\",\"item_name\":\"tea\",\"ordernum\":2,\"saleprice\":8}]}}";
            var placed = JObject.Parse(client.PostAsync("Order/Confirm?uuid=pad-1", new System.Net.Http.StringContent(order, System.Text.Encoding.UTF8, "application/json")).Result.Content.ReadAsStringAsync().Result);
            Assert.True((bool)placed["State"], (string)placed["Msg"]);

            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                string billNo = db.ExecuteScalar<string>("select ch_billno from selrofen_bt_table where ch_tableno = 'A1'");
                Assert.Equal(3, db.ExecuteScalar<int>("select int_person from selrofen_u_tmp_table where ch_billno = @0 and ch_state = '1'", billNo));
                Assert.Equal(2m, db.ExecuteScalar<decimal>("select num_num from selrofen_u_tmp_orderdish where ch_billno = @0 and ch_dishno = 'D2'", billNo));
                Assert.Equal(1m, db.ExecuteScalar<decimal>("select num_num from selrofen_u_tmp_orderdish where ch_billno = @0 and ch_dishno = 'D1'", billNo));
            }
            JObject urged = Get("Table/UrgeDishes?uuid=pad-1&tableNo=A1&operId=0001");
            Assert.True((bool)urged["State"], (string)urged["Msg"]);
        }
    }
}
