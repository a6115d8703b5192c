using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Enterprise.Tests.Middleware;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService;
using Npgsql;
using Xunit;

namespace Enterprise.Tests.Pos.WebService
{
    /// <summary>
    /// 043's WebOrderProxy, the mobile-order proxy of the master till: the item merge that the
    /// order pad (002 DCBService) and the reservations use, and the whole-order refund against the
    /// local pay modes on this machine's PostgreSQL.
    /// </summary>
    public class WebOrderProxyTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public WebOrderProxyTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        public class Till : MarshalByRefObject
        {
            /// <summary>Merges A x2 (with child B x1) and A x3; answers the merged lines and A's first quantity after.</summary>
            public string[] Merge()
            {
                if (!SysCreateDb.TestNpgsql())
                    return new[] { "no database: " + SysNpgsqlInit.Instance.ConnectionStr };
                SysCreateDb.CreateTables();
                Evmetor.Client.WinApps.POS.Common.SQLite.SQLiteHelper.Instance.InitFace(); // as FrmBackground does at start: the local store's folder
                try
                {
                    var first = new SaleItemData { ItemId = 1, SaleQuantity = 2 };
                    first.ChildItems = new List<SaleItemData> { new SaleItemData { ItemId = 2, SaleQuantity = 1 } };
                    var second = new SaleItemData { ItemId = 1, SaleQuantity = 3 };
                    var merged = new WebOrderProxy().MergeItemList(new List<SaleItemData> { first, second });
                    if (merged.Data == null)
                        return new[] { merged.ErrMessage };
                    return new[] { merged.ErrMessage ?? "", string.Join(" ", merged.Data.ConvertAll(x => x.ItemId + "x" + x.SaleQuantity.ToString("0.##"))), first.SaleQuantity.ToString("0.##") };
                }
                finally
                {
                    ((System.Data.Common.DbConnection)typeof(SysCreateDb).GetField("_connectstring", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Close();
                }
            }

            /// <summary>Refunds a bill paid by _payCode; answers the refund's message and its pay lines.</summary>
            public string[] FullRefund(string _connectionString, string _payCode)
            {
                if (!SysCreateDb.TestNpgsql())
                    return new[] { "no database: " + SysNpgsqlInit.Instance.ConnectionStr };
                SysCreateDb.CreateTables();
                Evmetor.Client.WinApps.POS.Common.SQLite.SQLiteHelper.Instance.InitFace(); // as FrmBackground does at start: the local store's folder
                using (var conn = new NpgsqlConnection(_connectionString))
                {
                    conn.Open();
                    new NpgsqlCommand(@"delete from Payments;
                        insert into Payments (Id, TenantId, Code, Name, CurrencyId, CurrencyCode, CurrencyName, CurrencyRate) values (1, 0, 'CAS', 'Cash', 1, 'RMB', 'Yuan', 1);
                        insert into Payments (Id, TenantId, Code, Name, CurrencyId, CurrencyCode, CurrencyName, CurrencyRate) values (2, 0, 'WX', 'WeChat', 1, 'RMB', 'Yuan', 1)", conn).ExecuteNonQuery();
                }
                SysEnvironment.LoginData.OperatorData.TenantId = 7;
                SysEnvironment.LoginData.OperatorData.BranchId = 3;
                try
                {
                    var order = new SaleOrderData { OrderNo = "F0002", FromType = OrderFromType.Fast, SaleAmount = 30 };
                    order.PayList.Add(new PayItemData
                    {
                        PayAction = PayAction.Pay,
                        PayAmount = 30,
                        PayMode = new PayModeData { PayModeCode = _payCode },
                    });
                    var result = new WebOrderProxy().FullRefund(order);
                    var line = order.PayList[0];
                    return new[] { result.ErrMessage ?? "", line.PayAmount.ToString("0.##") + " " + line.PayMode?.PayModeName };
                }
                finally
                {
                    ((System.Data.Common.DbConnection)typeof(SysCreateDb).GetField("_connectstring", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Close();
                }
            }

            /// <summary>Checks 30 out by the SXP scan-code pay with pay code payCode; answers the checkout's message and its pay line.</summary>
            public string[] ZalreNoCheckout(string payCode)
            {
                Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SystemParmProxy.payModeDataList = new List<PayModeData> { new PayModeData { PayModeId = 9, PayModeCode = "SXP", PayModeName = "思迅Pay", CurrencyRate = 1 } };
                SysEnvironment.PayParms["AUTHPAY_SXP_ZalreNoCodeCommon"] = "Z0001";
                SysEnvironment.LoginData.OperatorData.ClientCode = "01";
                SysEnvironment.LoginData.OperatorData.BranchCode = "001";
                var result = new WebOrderProxy().ZalreNoCheckout(30m, payCode);
                return new[] { result.ErrMessage ?? "", result.Data == null ? "none" : result.Data.PayModeNo };
            }

            /// <summary>Saves bill F0004 (30) and checks it out by scan code (paymode sxpay, 083's client) with pay code payCode; answers the checkout's message and the bill's pay lines after.</summary>
            public string[] CheckOutSumByScanCode(string payCode)
            {
                if (!SysCreateDb.TestNpgsql())
                    return new[] { "no database: " + SysNpgsqlInit.Instance.ConnectionStr };
                SysCreateDb.CreateTables();
                Evmetor.Client.WinApps.POS.Common.SQLite.SQLiteHelper.Instance.InitFace(); // as FrmBackground does at start: the local store's folder
                SysCreateDb.UpdateSql();
                SysCreateDb.UpdateColumnSql();
                SysEnvironment.LoginData.OperatorData.TenantId = 7;
                SysEnvironment.LoginData.OperatorData.BranchId = 3;
                try
                {
                    var order = new SaleOrderData { OrderId = Guid.NewGuid().ToString("N"), OrderNo = "F0004", TenantId = 7, BranchId = 3, SaleType = OrderType.SALE, FromType = OrderFromType.Desk, SaleAmount = 30 };
                    var saved = new SaleOrderProxy().Insert(order);
                    if (!string.IsNullOrEmpty(saved.ErrMessage))
                        return new[] { saved.ErrMessage };
                    Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SystemParmProxy.payModeDataList = new List<PayModeData> { new PayModeData { PayModeId = 9, PayModeCode = "SXP", PayModeName = "思迅Pay", CurrencyRate = 1 } };
                    SysEnvironment.PayParms["AUTHPAY_SXP_ZalreNoCodeCommon"] = "Z0001";
                    SysEnvironment.LoginData.OperatorData.ClientCode = "01";
                    SysEnvironment.LoginData.OperatorData.BranchCode = "001";
                    var result = new WebOrderProxy().CheckOutSum("F0004", "", "", "0", 30m, 0m, 0m, "", payCode, "", "", "sxpay", 0m, 0m, 1,
                        0m, "", 0m, 30m, false, "", "", 0m, "", "", "", 0m, "", "", 0m, 0m, "", "", 0m, "", 0m, new List<JalviNo.Dinner.MobileShop.NetworkMiddleware.Model.OtherPayMode>(), null);
                    var found = new SaleOrderProxy().SelectSaleOrderData("F0004");
                    return new[] { result.ErrMessage ?? "", found.Data == null ? "none" : found.Data.PayList.Count.ToString() };
                }
                finally
                {
                    ((System.Data.Common.DbConnection)typeof(SysCreateDb).GetField("_connectstring", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Close();
                }
            }

            /// <summary>Builds the partial refund of 1 from a row of 3 x 10 paid 30 in cash; answers its message, its sale amount and its pay amount.</summary>
            public string[] PartialRefundOfOne()
            {
                if (!SysCreateDb.TestNpgsql())
                    return new[] { "no database: " + SysNpgsqlInit.Instance.ConnectionStr };
                SysCreateDb.CreateTables();
                Evmetor.Client.WinApps.POS.Common.SQLite.SQLiteHelper.Instance.InitFace(); // as FrmBackground does at start: the local store's folder
                SysEnvironment.LoginData.OperatorData.TenantId = 7;
                SysEnvironment.LoginData.OperatorData.BranchId = 3;
                try
                {
                    var order = new SaleOrderData { OrderNo = "F0005", CardNo = "A1", FromType = OrderFromType.Fast, SaleAmount = 30 };
                    order.ItemList.Add(new SaleItemData { ItemId = 1, RowNo = 1, SalePrice = 10, SaleQuantity = 3, SaleAmount = 30 });
                    order.PayList.Add(new PayItemData { PayAction = PayAction.Collectionc, PayAmount = 30, PayMode = new PayModeData { PayModeCode = "CAS" } });
                    var result = new WebOrderProxy().GetReturnData(order, new List<SaleItemData> { new SaleItemData { ItemId = 1, RowNo = 1, SaleQuantity = 1 } });
                    if (result.Data == null)
                        return new[] { result.ErrMessage };
                    return new[] { result.ErrMessage ?? "", result.Data.SaleAmount.ToString("0.##") + " " + result.Data.PayList[0].PayAmount.ToString("0.##") };
                }
                finally
                {
                    ((System.Data.Common.DbConnection)typeof(SysCreateDb).GetField("_connectstring", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Close();
                }
            }

            /// <summary>Makes twenty mobile pay trade numbers for till 01 at once; answers how many differ.</summary>
            public string[] TradeNumbers()
            {
                SysEnvironment.LoginData.OperatorData.ClientCode = "01";
                var proxy = new WebBaseMobileShopProxy();
                var numbers = new HashSet<string>();
                for (int i = 0; i < 20; i++)
                    numbers.Add(proxy.GenerateAuthorizePayTradeNo().Data);
                return new[] { numbers.Count.ToString() };
            }

            /// <summary>Saves bill F0003 on desk-less order rows; answers the lookup's message and the order found.</summary>
            public string[] SaveAndFindByBillNo()
            {
                if (!SysCreateDb.TestNpgsql())
                    return new[] { "no database: " + SysNpgsqlInit.Instance.ConnectionStr };
                SysCreateDb.CreateTables();
                Evmetor.Client.WinApps.POS.Common.SQLite.SQLiteHelper.Instance.InitFace(); // as FrmBackground does at start: the local store's folder
                SysCreateDb.UpdateSql();
                SysCreateDb.UpdateColumnSql();
                SysEnvironment.LoginData.OperatorData.TenantId = 7;
                SysEnvironment.LoginData.OperatorData.BranchId = 3;
                try
                {
                    var order = new SaleOrderData { OrderId = Guid.NewGuid().ToString("N"), OrderNo = "F0003", TenantId = 7, BranchId = 3, SaleType = OrderType.SALE, FromType = OrderFromType.Desk, SaleAmount = 30 };
                    var saved = new SaleOrderProxy().Insert(order);
                    if (!string.IsNullOrEmpty(saved.ErrMessage))
                        return new[] { saved.ErrMessage };
                    var found = new SaleOrderProxy().SelectSaleOrderData("F0003");
                    return new[] { found.ErrMessage ?? "", found.Data == null ? "none" : found.Data.OrderNo + " " + found.Data.SaleAmount.ToString("0.##") };
                }
                finally
                {
                    ((System.Data.Common.DbConnection)typeof(SysCreateDb).GetField("_connectstring", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Close();
                }
            }
        }

        private string[] RunTill(Func<Till, string[]> _call)
        {
            string config = Path.Combine(Path.GetTempPath(), fixture.DatabaseName + ".config");
            File.WriteAllText(config, "<configuration><appSettings>"
                + "<add key=\"PgServerIP\" value=\"127.0.0.1\" /><add key=\"PgDatabase\" value=\"" + fixture.DatabaseName + "\" />"
                + "<add key=\"PgUser\" value=\"issfoodv6\" /><add key=\"PgPassword\" value=\"&lt;password&gt;;Pooling=false\" />"
                + "<add key=\"zalreno_api_schema\" value=\"http\" /><add key=\"zalreno_api_host\" value=\"127.0.0.1:24013\" />"
                + "</appSettings></configuration>");
            AppDomain domain = AppDomain.CreateDomain("till", null, new AppDomainSetup() { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                var till = (Till)domain.CreateInstanceAndUnwrap(typeof(Till).Assembly.FullName, typeof(Till).FullName);
                return _call(till);
            }
            finally
            {
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }

        [Fact]
        public void MergeItemListSumsQuantitiesByItemChildrenIncluded()
        {
            Assert.Equal(new[] { "", "1x5 2x1", "2" }, RunTill(till => till.Merge()));
        }

        [Fact]
        public void FullRefundTurnsACashLineIntoANegativeLocalCashLine()
        {
            Assert.Equal(new[] { "", "-30 Cash" }, RunTill(till => till.FullRefund(fixture.ConnectionString, "CAS")));
        }

        /// <summary>
        /// A mobile-wallet line needs the till's pay configuration; without it the whole refund is
        /// refused before any line is changed.
        /// </summary>
        [Fact]
        public void FullRefundOfAMobileLineWithoutPayConfigurationIsRefused()
        {
            Assert.Equal(new[] { "退款失败获取不到该支付的配置数据", "30 " }, RunTill(till => till.FullRefund(fixture.ConnectionString, "WX")));
        }

        /// <summary>
        /// A pay code checked out through the scan-code pay client 083: its request needs the pay
        /// server's key, which stands nowhere, so the client refuses and the checkout fails with no
        /// pay line and nothing sent to the pay-server stand-in.
        /// </summary>
        [Fact]
        public void ZalreNoCheckoutIsRefusedWithoutThePayServer()
        {
            using (var server = new PayServer.PayServerStandIn(24013))
            {
                Assert.Equal(new[] { "付款失败!", "none" }, RunTill(till => till.ZalreNoCheckout("134567890123456789")));
                Assert.Equal(0, server.Requests);
            }
        }

        /// <summary>
        /// A mobile order's checkout (WebOrderProxy.CheckOutSum) paid by scan code: the order is
        /// found, the pay goes through the scan-code pay client, which refuses without the pay
        /// server's key, so the checkout ends with the refusal and the bill keeps no pay line.
        /// </summary>
        [Fact]
        public void MobileCheckoutByScanCodeIsRefusedWithoutThePayServer()
        {
            using (var server = new PayServer.PayServerStandIn(24013))
            {
                Assert.Equal(new[] { "付款失败!", "0" }, RunTill(till => till.CheckOutSumByScanCode("134567890123456789")));
                Assert.Equal(0, server.Requests);
            }
        }

        /// <summary>
        /// A partial refund of fewer units than the row sold pays back and books only the units
        /// returned (1 x 10), not the whole row.
        /// </summary>
        [Fact]
        public void PartialRefundPaysBackOnlyTheUnitsReturned()
        {
            Assert.Equal(new[] { "", "-10 -10" }, RunTill(till => till.PartialRefundOfOne()));
        }

        /// <summary>
        /// Mobile pays made within a second or two on one till get distinct merchant order numbers.
        /// </summary>
        [Fact]
        public void TradeNumbersMadeAtOnceDiffer()
        {
            Assert.Equal(new[] { "20" }, RunTill(till => till.TradeNumbers()));
        }

        /// <summary>
        /// The mobile proxies find a till order by its bill number (the order rows, their member
        /// and desk lookups: an order without member or desk).
        /// </summary>
        [Fact]
        public void SavedOrderIsFoundByItsBillNumber()
        {
            Assert.Equal(new[] { "", "F0003 30" }, RunTill(till => till.SaveAndFindByBillNo()));
        }
    }
}
