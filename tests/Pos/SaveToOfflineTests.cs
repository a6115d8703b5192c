using System;
using System.IO;
using System.Reflection;
using Enterprise.Tests.Middleware;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway;
using Newtonsoft.Json.Linq;
using Npgsql;
using Xunit;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 043's SaleOrderProxy settles a fast-food order into the till's offline tables on this
    /// machine's PostgreSQL (041 OfflineOrderDao) and rebuilds it from them by its bill number.
    /// </summary>
    public class SaveToOfflineTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public SaveToOfflineTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        public class Till : MarshalByRefObject
        {
            /// <summary>Saves bill _billNo offline; answers the save's message and the order read back.</summary>
            public string[] SaveAndReadBack(string _connectionString, string _billNo)
            {
                if (!SysCreateDb.TestNpgsql())
                    return new[] { "no database: " + SysNpgsqlInit.Instance.ConnectionStr };
                SysCreateDb.CreateTables();
                using (var conn = new NpgsqlConnection(_connectionString))
                {
                    conn.Open();
                    new NpgsqlCommand(@"insert into Categories (Id, TenantId, Name, Type) values (5, 7, 'Noodle', 0);
                        insert into Items (Id, TenantId, BranchId, CategoryId, Code, Name, SalePrice) values (11, 7, 3, 5, 'I11', 'Noodles', 25)", conn).ExecuteNonQuery();
                }
                SysEnvironment.LoginData.OperatorData.TenantId = 7;
                SysEnvironment.LoginData.OperatorData.BranchId = 3;
                try
                {
                    var order = new SaleOrderData
                    {
                        OrderId = Guid.NewGuid().ToString(),
                        OrderNo = _billNo,
                        TenantId = 7,
                        BranchId = 3,
                        SaleType = OrderType.SALE,
                        FromType = OrderFromType.Fast,
                        TakeNo = "8",
                        SaleAmount = 50,
                    };
                    order.ItemList.Add(new SaleItemData
                    {
                        OrderNo = _billNo,
                        RowNo = 1,
                        ItemId = 11,
                        ItemData = new ItemData { ItemId = 11, ItemCode = "I11", ItemName = "Noodles" },
                        OriginalPrice = 25,
                        SalePrice = 25,
                        SaleQuantity = 2,
                        SaleAmount = 50,
                    });
                    var proxy = new SaleOrderProxy();
                    var saved = proxy.SaveToOffline(order);
                    var read = proxy.SelectOfflineById(new OfflineOrderQuery { TenantId = 7, BranchId = 3, BillNo = _billNo });
                    if (read.Data == null)
                        return new[] { saved.ErrMessage ?? "", read.ErrMessage };
                    var item = read.Data.ItemList[0];
                    return new[] { saved.ErrMessage ?? "", read.Data.OrderNo + " " + read.Data.ItemList.Count + " " + item.ItemName + " " + item.SaleQuantity.ToString("0.##") + " " + read.Data.SaleAmount.ToString("0.##") };
                }
                finally
                {
                    ((System.Data.Common.DbConnection)typeof(SysCreateDb).GetField("_connectstring", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Close();
                }
            }

            /// <summary>
            /// Converts one Meituan order with a discount twice, as its kitchen and label prints do;
            /// answers the lines of each sale and the order's own detail rows after.
            /// </summary>
            public string[] ConvertMeituanOrderTwice()
            {
                if (!SysCreateDb.TestNpgsql())
                    return new[] { "no database: " + SysNpgsqlInit.Instance.ConnectionStr };
                SysCreateDb.CreateTables();
                try
                {
                    JObject order = JObject.Parse(@"{ ""orderIdView"": ""M1"", ""ctime"": ""2024/1/1 12:00:00"", ""daySeq"": ""3"", ""recipientName"": ""Wang"",
                        ""recipientPhone"": ""13800000000"", ""recipientAddress"": ""Road 1"", ""poiReceiveDetail"": """", ""deliveryTime"": ""now"",
                        ""shippingFee"": 3, ""total"": 12, ""status"": 2, ""payType"": 2, ""caution"": """",
                        ""orderDetail"": [ { ""app_food_code"": 0, ""food_name"": ""Noodles"", ""quantity"": 1, ""price"": 14, ""box_num"": 0, ""box_price"": 0,
                            ""unit"": """", ""spec"": """", ""food_discount"": 1, ""food_property"": """" } ],
                        ""orderExtras"": [ { ""reduce_fee"": 2, ""mt_charge"": 0, ""poi_charge"": 2, ""remark"": ""2 off"" } ] }");
                    var proxy = new TakeawayMtProxy();
                    var kitchen = proxy.ConvertToSaleOrderData(order, false);
                    var label = proxy.ConvertToSaleOrderData(order, false);
                    return new[] { kitchen.ItemList.Count + " " + label.ItemList.Count, ((JArray)order["orderDetail"]).Count.ToString() };
                }
                finally
                {
                    ((System.Data.Common.DbConnection)typeof(SysCreateDb).GetField("_connectstring", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Close();
                }
            }

            /// <summary>Builds an order for bill _billNo, which is not stored yet; answers the message and the order's number.</summary>
            public string[] CreateByOrderNo(string _billNo)
            {
                if (!SysCreateDb.TestNpgsql())
                    return new[] { "no database: " + SysNpgsqlInit.Instance.ConnectionStr };
                SysCreateDb.CreateTables();
                SysEnvironment.LoginData.OperatorData.TenantId = 7;
                SysEnvironment.LoginData.OperatorData.BranchId = 3;
                try
                {
                    var created = new SaleOrderProxy().CreateInitOrderByOrderNo(_billNo, "MP");
                    return new[] { created.ErrMessage ?? "", created.Data == null ? "none" : created.Data.OrderNo };
                }
                finally
                {
                    ((System.Data.Common.DbConnection)typeof(SysCreateDb).GetField("_connectstring", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Close();
                }
            }

            /// <summary>Saves a new offline order (OrderId 0) for bill _billNo through OfflineOrderProxy.Save; answers the message and the bill read back.</summary>
            public string[] SaveNewOfflineOrder(string _billNo)
            {
                if (!SysCreateDb.TestNpgsql())
                    return new[] { "no database: " + SysNpgsqlInit.Instance.ConnectionStr };
                SysCreateDb.CreateTables();
                SysEnvironment.LoginData.OperatorData.TenantId = 7;
                SysEnvironment.LoginData.OperatorData.BranchId = 3;
                try
                {
                    var proxy = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Offline.OfflineOrderProxy();
                    var saved = proxy.Save(new OfflineOrderData { TenantId = 7, BranchId = 3, OrderNo = _billNo, SaleType = OrderType.SALE, SaleAmount = 12 });
                    var read = proxy.SelectById(new OfflineOrderQuery { TenantId = 7, BranchId = 3, BillNo = _billNo });
                    return new[] { saved.ErrMessage ?? "", read.Data == null ? "none" : read.Data.OrderNo + " " + read.Data.SaleAmount.ToString("0.##") };
                }
                finally
                {
                    ((System.Data.Common.DbConnection)typeof(SysCreateDb).GetField("_connectstring", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Close();
                }
            }
        }

        /// <summary>A new offline order (no id yet) saved through OfflineOrderProxy.Save is stored.</summary>
        [Fact]
        public void NewOfflineOrderSavedThroughTheProxyIsStored()
        {
            Assert.Equal(new[] { "", "F0002 12" }, RunTill(till => till.SaveNewOfflineOrder("F0002")));
        }

        [Fact]
        public void SettledOrderIsReadBackFromTheOfflineTables()
        {
            string[] result = RunTill(till => till.SaveAndReadBack(fixture.ConnectionString, "F0001"));

            Assert.Equal(new[] { "", "F0001 1 Noodles 2 50" }, result);
        }

        /// <summary>
        /// A bill number that is not stored yet gets a newly built order, as opening a table
        /// (043 WebDinnerTableProxy) by its bill number needs.
        /// </summary>
        [Fact]
        public void OrderIsBuiltForABillNumberNotStoredYet()
        {
            Assert.Equal(new[] { "", "MP0107" }, RunTill(till => till.CreateByOrderNo("0107")));
        }

        /// <summary>
        /// Converting the same Meituan order again (the kitchen and label prints each do) gives
        /// the same lines, and the order itself keeps its one dish row.
        /// </summary>
        [Fact]
        public void MeituanOrderConvertedTwiceGivesTheSameLines()
        {
            Assert.Equal(new[] { "2 2", "1" }, RunTill(till => till.ConvertMeituanOrderTwice()));
        }

        /// <summary>Runs one call on a till in its own domain, configured for the test database.</summary>
        private string[] RunTill(Func<Till, string[]> call)
        {
            string config = Path.Combine(Path.GetTempPath(), fixture.DatabaseName + ".config");
            File.WriteAllText(config, "<configuration><appSettings>"
                + "<add key=\"PgServerIP\" value=\"127.0.0.1\" /><add key=\"PgDatabase\" value=\"" + fixture.DatabaseName + "\" />"
                + "<add key=\"PgUser\" value=\"issfoodv6\" /><add key=\"PgPassword\" value=\"&lt;password&gt;;Pooling=false\" />"
                + "</appSettings></configuration>");
            AppDomain domain = AppDomain.CreateDomain("till", null, new AppDomainSetup() { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                var till = (Till)domain.CreateInstanceAndUnwrap(typeof(Till).Assembly.FullName, typeof(Till).FullName);
                return call(till);
            }
            finally
            {
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }
    }
}
