using System;
using System.IO;
using System.Reflection;
using Enterprise.Tests.Middleware;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Npgsql;
using Xunit;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 删除单品 (018's cart and browser Delete): the row is taken out of a copy of the order, and
    /// 043's SaleOrderProxy.ReturnItem(order, row) saves the order without it and logs the row as
    /// returned, on this machine's PostgreSQL.
    /// </summary>
    public class DeleteItemTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public DeleteItemTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        public class Till : MarshalByRefObject
        {
            private static SaleItemData Row(string _billNo, int _rowNo, long _itemId, string _name, decimal _price)
            {
                return new SaleItemData
                {
                    OrderNo = _billNo,
                    RowNo = _rowNo,
                    ItemId = _itemId,
                    ItemData = new ItemData { ItemId = _itemId, ItemCode = "I" + _itemId, ItemName = _name },
                    OriginalPrice = _price,
                    SalePrice = _price,
                    SaleQuantity = 1,
                    SaleAmount = _price,
                };
            }

            /// <summary>Saves a two-row order, deletes its second row; answers the rows kept and the log.</summary>
            public string[] DeleteSecondRow(string _connectionString, string _billNo, bool _paidScan = false)
            {
                if (!SysCreateDb.TestNpgsql())
                    return new[] { "no database: " + SysNpgsqlInit.Instance.ConnectionStr };
                SysCreateDb.CreateTables();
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
                        FromType = _paidScan ? OrderFromType.Scan : OrderFromType.Fast,
                        SaleAmount = 55,
                    };
                    if (_paidScan)
                        order.PayState = OrderPayState.已支付;
                    order.ItemList.Add(Row(_billNo, 1, 11, "Noodles", 25));
                    order.ItemList.Add(Row(_billNo, 2, 12, "Beer", 30));
                    var proxy = new SaleOrderProxy();
                    string saved = proxy.Update(order).ErrMessage ?? "";

                    var current = Microsoft.Common.Serial.Copy(order) as SaleOrderData;
                    SaleItemData row = order.ItemList[1];
                    current.ItemList.RemoveAt(1);
                    var result = proxy.ReturnItem(current, row);

                    using (var conn = new NpgsqlConnection(_connectionString))
                    {
                        conn.Open();
                        var rows = new NpgsqlCommand("select string_agg(ItemName, ',' order by RowNo) from saleFlows where BillNo = @b", conn);
                        rows.Parameters.AddWithValue("b", _billNo);
                        var log = new NpgsqlCommand("select ItemName || ' ' || Reason from ReturnItemLogs where BillNo = @b", conn);
                        log.Parameters.AddWithValue("b", _billNo);
                        return new[] { saved + (result.ErrMessage ?? ""), Convert.ToString(rows.ExecuteScalar()), Convert.ToString(log.ExecuteScalar()) };
                    }
                }
                finally
                {
                    ((System.Data.Common.DbConnection)typeof(SysCreateDb).GetField("_connectstring", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Close();
                }
            }
        }

        [Fact]
        public void DeletedRowLeavesTheOrderAndIsLogged()
        {
            string[] result = RunTill(till => till.DeleteSecondRow(fixture.ConnectionString, "D0001"));

            Assert.Equal(new[] { "", "Noodles", "Beer 单品退菜" }, result);
        }

        /// <summary>
        /// A paid scan order (MB bill) cannot be changed on the mobile server, so the delete is
        /// refused and the order keeps the row, with nothing logged.
        /// </summary>
        [Fact]
        public void RefusedScanDeleteKeepsTheRow()
        {
            string[] result = RunTill(till => till.DeleteSecondRow(fixture.ConnectionString, "MB0001", true));

            Assert.NotEqual("", result[0]);
            Assert.Equal(new[] { "Noodles,Beer", "" }, new[] { result[1], result[2] });
        }

        private string[] RunTill(Func<Till, string[]> _run)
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
                return _run(till);
            }
            finally
            {
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }
    }
}
