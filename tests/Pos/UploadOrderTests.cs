using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using Enterprise.Tests.Middleware;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.DataExchange;
using Newtonsoft.Json.Linq;
using Npgsql;
using Xunit;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 043's DataExchangeProxy uploads an offline order kept in the till's PostgreSQL tables
    /// (044 UploadDataService) to the cloud's offline commit, which the settings point at a
    /// listener on this machine; the row's upload state follows the cloud's answer.
    /// </summary>
    public class UploadOrderTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public UploadOrderTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        public class Till : MarshalByRefObject
        {
            /// <summary>Uploads bill _billNo; answers the posted body and the row's upload state and tries.</summary>
            public string[] Upload(string _connectionString, string _prefix, string _reply, string _billNo)
            {
                if (!SysCreateDb.TestNpgsql())
                    return new[] { "no database: " + SysNpgsqlInit.Instance.ConnectionStr };
                SysCreateDb.CreateTables();
                using (var conn = new NpgsqlConnection(_connectionString))
                {
                    conn.Open();
                    var cmd = new NpgsqlCommand(@"insert into Categories (Id, TenantId, Name, Type) values (5, 7, 'Noodle', 0) on conflict do nothing;
                        insert into Items (Id, TenantId, BranchId, CategoryId, Code, Name, SalePrice) values (11, 7, 3, 5, 'I11', 'Noodles', 25) on conflict do nothing;
                        insert into OffBillInfo (TenantId, BranchId, SaleType, BillNo, BillDate, SaleMoney, DiscountType, UploadStatus, Frequency, CreateTime)
                        values (7, 3, 1, @no, now(), 25, 0, 0, 0, now());
                        insert into OffSaleFlows (TenantId, BranchId, BillNo, RowNo, ItemId, ItemCode, ItemName, OriginalPrice, SalePrice, SaleQty, SaleMoney, DiscountType)
                        values (7, 3, @no, 1, 11, 'I11', 'Noodles', 25, 25, 1, 25, 0);
                        insert into OffPayFlows (TenantId, BranchId, BillNo, RowNo, PayFlag, PaymentId, PaymentCode, CurrencyId, PayAmt)
                        values (7, 3, @no, 1, 0, 1, 'CSH', 1, 25)", conn);
                    cmd.Parameters.AddWithValue("no", _billNo);
                    cmd.ExecuteNonQuery();
                }
                SysEnvironment.LoginData.OperatorData.TenantId = 7;
                SysEnvironment.LoginData.OperatorData.BranchId = 3;

                string posted = null;
                using (var listener = new HttpListener())
                {
                    listener.Prefixes.Add(_prefix);
                    listener.Start();
                    var server = new Thread(() =>
                    {
                        HttpListenerContext ctx;
                        try { ctx = listener.GetContext(); } catch (HttpListenerException) { return; }
                        posted = ctx.Request.Url.AbsolutePath + " " + new StreamReader(ctx.Request.InputStream).ReadToEnd();
                        byte[] body = Encoding.UTF8.GetBytes(_reply);
                        ctx.Response.OutputStream.Write(body, 0, body.Length);
                        ctx.Response.Close();
                    });
                    server.Start();
                    try
                    {
                        new DataExchangeProxy().UploadOrderByBillNo(_billNo);
                        server.Join(30000);
                        using (var conn = new NpgsqlConnection(_connectionString))
                        {
                            conn.Open();
                            var cmd = new NpgsqlCommand("select UploadStatus || ' ' || Frequency from OffBillInfo where BillNo = @no", conn);
                            cmd.Parameters.AddWithValue("no", _billNo);
                            return new[] { posted, (string)cmd.ExecuteScalar() };
                        }
                    }
                    finally
                    {
                        ((System.Data.Common.DbConnection)typeof(SysCreateDb).GetField("_connectstring", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Close();
                    }
                }
            }
        }

        private string[] RunTill(string _reply, string _billNo)
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string prefix = "http://127.0.0.1:" + port + "/";
            string config = Path.Combine(Path.GetTempPath(), fixture.DatabaseName + _billNo + ".config");
            File.WriteAllText(config, "<configuration><appSettings>"
                + "<add key=\"PgServerIP\" value=\"127.0.0.1\" /><add key=\"PgDatabase\" value=\"" + fixture.DatabaseName + "\" />"
                + "<add key=\"PgUser\" value=\"issfoodv6\" /><add key=\"PgPassword\" value=\"&lt;password&gt;;Pooling=false\" />"
                + "<add key=\"WebApiHost\" value=\"" + prefix + "\" />"
                + "</appSettings></configuration>");
            AppDomain domain = AppDomain.CreateDomain("till", null, new AppDomainSetup() { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                var till = (Till)domain.CreateInstanceAndUnwrap(typeof(Till).Assembly.FullName, typeof(Till).FullName);
                return till.Upload(fixture.ConnectionString, prefix, _reply, _billNo);
            }
            finally
            {
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }

        [Fact]
        public void OfflineOrderIsCommittedAndMarkedUploaded()
        {
            string[] result = RunTill("{\"Code\":0,\"Message\":\"\"}", "B001");

            Assert.StartsWith("/api/clientbill/offcommit", result[0]);
            var bill = (JObject)JObject.Parse(result[0].Substring(result[0].IndexOf(' ') + 1))["BillList"][0];
            Assert.Equal("B001", (string)bill["BillNo"]);
            Assert.Equal(25m, (decimal)bill["SaleMoney"]);
            Assert.Equal("b", (string)bill["SaleFlows"][0]["HexItemId"]);
            Assert.Equal("CSH", (string)bill["PayFlows"][0]["PaymentCode"]);
            Assert.Equal("1 0", result[1]);
        }

        [Fact]
        public void RefusedOrderStaysPendingAndCountsATry()
        {
            string[] result = RunTill("{\"Code\":1,\"Message\":\"refused\"}", "B002");

            Assert.Equal("0 1", result[1]);
        }
    }
}
