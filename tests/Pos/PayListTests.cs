using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Enterprise.Tests.Middleware;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.ServiceMode.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment;
using Xunit;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 046's pay list on the pay screen shows the till's visible sale pay modes as tiles; cash and
    /// other tenants' modes are left out.
    /// </summary>
    public class PayListTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public PayListTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        public class Till : MarshalByRefObject
        {
            public string[] Tiles()
            {
                var ext = Assembly.Load("System.Resources.Extensions, Version=8.0.0.0, Culture=neutral, PublicKeyToken=cc7b13ffcd2ddd51");
                AppDomain.CurrentDomain.AssemblyResolve += (o, a) => new AssemblyName(a.Name).Name == ext.GetName().Name ? ext : null;
                SysCreateDb.TestNpgsql();
                SysCreateDb.CreateTables();
                SystemParmProxy.m_parmResult = new ParmResult { Va25 = "1" };
                SystemParmProxy.payModeDataList = new List<PayModeData>
                {
                    new PayModeData { PayModeCode = "MTQ", PayModeName = "美团券", IsVisible = "true" },
                    new PayModeData { PayModeCode = "CAS", PayModeName = "现金", IsVisible = "true" },
                    new PayModeData { PayModeCode = "IPMS_GZ", PayModeName = "客房挂账", IsVisible = "True" },
                    new PayModeData { PayModeCode = "SAV", PayModeName = "储值卡", IsVisible = "false" },
                    new PayModeData { PayModeCode = "GZK", PayModeName = "挂账卡", IsVisible = "true", TenantId = 7 },
                };
                using (var form = new Form { Width = 560, Height = 420 })
                {
                    var list = new PayListNewView(form) { Dock = DockStyle.Fill, SaleOrder = new SaleOrderData { OrderNo = "S1", SaleAmount = 88m } };
                    form.Controls.Add(list);
                    list.InitFace();
                    form.Show();
                    list.LoadData();
                    list.paymodeView();
                    var dg = (DataGridView)typeof(PayListNewView).GetField("dg", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list);
                    return dg.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Select(c => c.Value as PayModeData).Where(m => m != null).Select(m => m.PayModeCode).ToArray();
                }
            }
        }

        [Fact]
        public void PayScreenListsTheVisibleSaleModes()
        {
            string config = Path.Combine(Path.GetTempPath(), fixture.DatabaseName + "pl.config");
            File.WriteAllText(config, "<configuration><appSettings>"
                + "<add key=\"PgServerIP\" value=\"127.0.0.1\" /><add key=\"PgDatabase\" value=\"" + fixture.DatabaseName + "\" />"
                + "<add key=\"PgUser\" value=\"issfoodv6\" /><add key=\"PgPassword\" value=\"&lt;password&gt;;Pooling=false\" />"
                + "</appSettings></configuration>");
            AppDomain domain = AppDomain.CreateDomain("till", null, new AppDomainSetup() { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                var till = (Till)domain.CreateInstanceAndUnwrap(typeof(Till).Assembly.FullName, typeof(Till).FullName);
                Assert.Equal(new[] { "MTQ", "IPMS_GZ" }, till.Tiles());
            }
            finally
            {
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }
    }
}
