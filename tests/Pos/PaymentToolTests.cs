using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Enterprise.Tests.Middleware;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment;
using Npgsql;
using Xunit;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 046's pay helpers on the till's PostgreSQL: a scanned-code pay goes to the authorization
    /// pay client, which has no gateway here and refuses; the bank card dialog with UnionPay on
    /// goes to the bank interface, which has none set.
    /// </summary>
    public class PaymentToolTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public PaymentToolTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        public class Till : MarshalByRefObject
        {
            private void Open()
            {
                var ext = Assembly.Load("System.Resources.Extensions, Version=8.0.0.0, Culture=neutral, PublicKeyToken=cc7b13ffcd2ddd51");
                AppDomain.CurrentDomain.AssemblyResolve += (o, a) => new AssemblyName(a.Name).Name == ext.GetName().Name ? ext : null;
                SysCreateDb.TestNpgsql();
                SysCreateDb.CreateTables();
                SysEnvironment.LoginData.OperatorData.TenantId = 7;
                SysEnvironment.LoginData.OperatorData.ClientCode = "01";
            }

            public string[] ScannedPay()
            {
                Open();
                SysEnvironment.PayParms["key"] = "value";
                var order = new SaleOrderData { OrderNo = "S001", SaleAmount = 30m, PayList = new List<PayItemData>() };
                bool cancelled = false, paid = false;
                var parameters = new MobilePayParameters();
                parameters.AfterShowDialog += (s, e) => paid = true;
                parameters.CancelDialog += (s, e) => cancelled = true;
                string prompt = null;
                var timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    FrmPrompt dialog = Application.OpenForms.OfType<FrmPrompt>().FirstOrDefault(f => f.Visible);
                    if (dialog != null)
                    {
                        timer.Stop();
                        prompt = dialog.lblPrompt.Text;
                        dialog.btnConfirm.PerformClick();
                    }
                };
                timer.Start();
                PaymentTool.MobilePay(order, "WX", null, parameters, "134567890123456789");
                timer.Dispose();
                return new[] { prompt, cancelled.ToString(), paid.ToString(), order.PayList.Count.ToString() };
            }

            public string[] BankCard(string _connectionString)
            {
                Open();
                using (var conn = new NpgsqlConnection(_connectionString))
                {
                    conn.Open();
                    new NpgsqlCommand("insert into SysParms (TenantId, KeyId, KeyValue, ClientIP) values (7, 'IsAllowUnionPay', 'Y', '')", conn).ExecuteNonQuery();
                }
                using (var frm = new FrmBank { MaxAmount = 40m })
                {
                    frm.Show();
                    frm.txtPayAmount.Text = "25";
                    frm.btnConfirm.PerformClick();
                    return new[] { frm.lblNote.Text, frm.DialogResult.ToString(), frm.PayAmount.ToString() };
                }
            }
        }

        private T InTill<T>(string _name, Func<Till, T> _run)
        {
            string config = Path.Combine(Path.GetTempPath(), fixture.DatabaseName + _name + ".config");
            File.WriteAllText(config, "<configuration><appSettings>"
                + "<add key=\"PgServerIP\" value=\"127.0.0.1\" /><add key=\"PgDatabase\" value=\"" + fixture.DatabaseName + "\" />"
                + "<add key=\"PgUser\" value=\"issfoodv6\" /><add key=\"PgPassword\" value=\"&lt;password&gt;;Pooling=false\" />"
                + "</appSettings></configuration>");
            AppDomain domain = AppDomain.CreateDomain("till", null, new AppDomainSetup() { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                return _run((Till)domain.CreateInstanceAndUnwrap(typeof(Till).Assembly.FullName, typeof(Till).FullName));
            }
            finally
            {
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }

        [Fact]
        public void ScannedPayRefusedByTheGatewayRecordsNothing()
        {
            string[] result = InTill("mp", t => t.ScannedPay());
            Assert.Contains("支付网关", result[0]);
            Assert.Equal(new[] { "True", "False", "0" }, result.Skip(1));
        }

        [Fact]
        public void BankCardWithoutBankInterfaceIsRefused()
        {
            string[] result = InTill("bk", t => t.BankCard(fixture.ConnectionString));
            Assert.Contains("未设置银行接口", result[0]);
            Assert.NotEqual("OK", result[1]);
            Assert.Equal("0", result[2]);
        }
    }
}
