using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using Enterprise.Tests.Middleware;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using Npgsql;
using Xunit;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 018's data download and order upload dialogs: the download pulls a table from the cloud
    /// (a listener on this machine that WebApiHost points at) into the till's PostgreSQL tables;
    /// the upload sends the pending offline orders and lists what is still pending.
    /// </summary>
    public class DataExchangeDialogTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public DataExchangeDialogTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        public class Till : MarshalByRefObject
        {
            private string Query(string _connectionString, string _sql)
            {
                using (var conn = new NpgsqlConnection(_connectionString))
                {
                    conn.Open();
                    return Convert.ToString(new NpgsqlCommand(_sql, conn).ExecuteScalar());
                }
            }

            /// <summary>Runs _job against a listener answering every post with _reply; answers the first path posted and _job's result.</summary>
            private string[] Serve(string _prefix, string _reply, Func<string> _job)
            {
                string posted = null;
                using (var listener = new HttpListener())
                {
                    listener.Prefixes.Add(_prefix);
                    listener.Start();
                    var server = new Thread(() =>
                    {
                        while (true)
                        {
                            HttpListenerContext ctx;
                            try { ctx = listener.GetContext(); } catch (Exception) { return; }
                            posted = posted ?? ctx.Request.Url.AbsolutePath;
                            byte[] body = Encoding.UTF8.GetBytes(_reply);
                            ctx.Response.OutputStream.Write(body, 0, body.Length);
                            ctx.Response.Close();
                        }
                    });
                    server.IsBackground = true;
                    server.Start();
                    string result = _job();
                    listener.Stop();
                    return new[] { posted, result };
                }
            }

            public string[] Run(string _connectionString, string _prefix, string _job, string _reply)
            {
                if (!SysCreateDb.TestNpgsql())
                    return new[] { "no database: " + SysNpgsqlInit.Instance.ConnectionStr };
                SysCreateDb.CreateTables();
                SysEnvironment.LoginData.OperatorData.TenantId = 7;
                SysEnvironment.LoginData.OperatorData.BranchId = 3;
                try
                {
                    if (_job == "down")
                    {
                        Query(_connectionString, @"insert into Payments (Id, TenantId, Code, Name, CurrencyId, CurrencyCode, CurrencyName, CurrencyRate)
                            values (20, 0, 'OLD', 'Old', 1, 'RMB', 'RMB', 1) on conflict do nothing");
                        using (var frm = new FrmDown(null, false))
                        {
                            frm.DownList.RemoveAll(f => f.SaveTablename != "payments");
                            var served = Serve(_prefix, _reply, () => string.Join(";", frm.DownLoad()));
                            return new[] { served[0], served[1], Query(_connectionString, "select string_agg(Code, ',' order by Id) from Payments") };
                        }
                    }
                    Query(_connectionString, @"insert into Categories (Id, TenantId, Name, Type) values (5, 7, 'Noodle', 0) on conflict do nothing;
                        insert into Items (Id, TenantId, BranchId, CategoryId, Code, Name, SalePrice) values (11, 7, 3, 5, 'I11', 'Noodles', 25) on conflict do nothing;
                        insert into OffBillInfo (TenantId, BranchId, SaleType, BillNo, BillDate, SaleMoney, DiscountType, UploadStatus, Frequency, CreateTime)
                        values (7, 3, 1, 'U001', now(), 25, 0, 0, 0, now());
                        insert into OffSaleFlows (TenantId, BranchId, BillNo, RowNo, ItemId, ItemCode, ItemName, OriginalPrice, SalePrice, SaleQty, SaleMoney, DiscountType)
                        values (7, 3, 'U001', 1, 11, 'I11', 'Noodles', 25, 25, 1, 25, 0);
                        insert into OffPayFlows (TenantId, BranchId, BillNo, RowNo, PayFlag, PaymentId, PaymentCode, CurrencyId, PayAmt)
                        values (7, 3, 'U001', 1, 0, 1, 'CSH', 1, 25)");
                    using (var frm = new FrmUploadOrders())
                    {
                        string before = frm.Orders.Count + " " + frm.lvOrders.Items[0].Text;
                        var served = Serve(_prefix, _reply, () => frm.Upload());
                        frm.LoadOrders();
                        return new[] { served[0], before, frm.Orders.Count.ToString(), Query(_connectionString, "select UploadStatus from OffBillInfo where BillNo = 'U001'") };
                    }
                }
                finally
                {
                    ((System.Data.Common.DbConnection)typeof(SysCreateDb).GetField("_connectstring", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Close();
                }
            }
        }

        private string[] RunTill(string _job, string _reply)
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string prefix = "http://127.0.0.1:" + port + "/";
            string config = Path.Combine(Path.GetTempPath(), fixture.DatabaseName + _job + ".config");
            File.WriteAllText(config, "<configuration><appSettings>"
                + "<add key=\"PgServerIP\" value=\"127.0.0.1\" /><add key=\"PgDatabase\" value=\"" + fixture.DatabaseName + "\" />"
                + "<add key=\"PgUser\" value=\"issfoodv6\" /><add key=\"PgPassword\" value=\"&lt;password&gt;;Pooling=false\" />"
                + "<add key=\"WebApiHost\" value=\"" + prefix + "\" />"
                + "</appSettings></configuration>");
            AppDomain domain = AppDomain.CreateDomain("till", null, new AppDomainSetup() { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                var till = (Till)domain.CreateInstanceAndUnwrap(typeof(Till).Assembly.FullName, typeof(Till).FullName);
                return till.Run(fixture.ConnectionString, prefix, _job, _reply);
            }
            finally
            {
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }

        [Fact]
        public void DownloadSavesTheCloudRowsIntoTheLocalTable()
        {
            string[] result = RunTill("down", "{\"Code\":0,\"Total\":1,\"Count\":1,\"PartialEntityList\":[{\"Id\":21,\"Code\":\"CSH\",\"Name\":\"Cash\",\"CurrencyId\":1,\"CurrencyCode\":\"RMB\",\"CurrencyName\":\"RMB\",\"CurrencyRate\":1,\"PaymentType\":0,\"IsEnable\":true,\"SortNo\":1,\"IsRechargeUsed\":\"N\"}]}");

            Assert.Equal(new[] { "/api/clientitem/payments", "", "CSH" }, result);
        }

        [Fact]
        public void RefusedDownloadReportsTheTableAndKeepsTheLocalRows()
        {
            string[] result = RunTill("down", "{\"Code\":1,\"Message\":\"refused\"}");

            Assert.Equal("付款方式:refused", result[1]);
            Assert.Contains("OLD", result[2]);
        }

        [Fact]
        public void UploadSendsThePendingOrdersAndEmptiesTheList()
        {
            string[] result = RunTill("up", "{\"Code\":0,\"Message\":\"\"}");

            Assert.StartsWith("/api/clientbill/offcommit", result[0]);
            Assert.Equal(new[] { "1 U001", "0", "1" }, new[] { result[1], result[2], result[3] });
        }
    }
}
