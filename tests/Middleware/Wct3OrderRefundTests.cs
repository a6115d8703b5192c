using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using EVMETOR.Client.Common;
using EVMETOR.Core;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Mobile.Common;
using EVMETOR.MobileShop.Service;
using EVMETOR.PGSQLServer;
using EVMETOR.PGSwitch.Preparation;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using Xunit;

namespace Enterprise.Tests.Middleware
{
    /// <summary>
    /// 012's WCT3 order service refunds a paid scan-code order through the pay client 083
    /// (GalriNex.PayMain), on the branch host stand-in and PostgreSQL of this machine; the pay
    /// server's key stands nowhere, so the client refuses.
    /// </summary>
    public class Wct3OrderRefundTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public Wct3OrderRefundTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
            PgConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            GlobalConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            new DatabaseInitTask().CreateItemTablesForPG();
        }

        // The pads' Wct3OrderController takes the service from the factory; the refund window of
        // the pay client shows the refusal to the cashier, who cancels it.
        [Fact]
        public void PaidOrderRefundIsRefusedByThePayClient()
        {
            GlobalConfig.Current.ClientType = ClientConfig.Current.ClientType = "1";
            ClientConfig.Current.BranchNo = "0001";
            ClientConfig.Current.PosNo = "01";
            ClientConfig.Current.OwnerBranch = new SysCompanyModel { ChBranchno = "0001", VchCompany = "本店" };
            Singleton<OperatorModel>.Instance = new OperatorModel { VchOperID = "1001", VchOperator = "管理员" };
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                // The branch's mobile-pay settings: the pay server on this machine.
                db.Execute("delete from selrofen_sys_parameter where vch_parameter in ('EvmetorServerip', 'ZalreNo_WCT_ID')");
                db.Execute("insert into selrofen_sys_parameter (vch_parameter, vch_value) values ('EvmetorServerip', 'localhost'), ('ZalreNo_WCT_ID', 'Z0001')");
            }
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            string shown = null;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.OfType<GalriNex.FrmMain>().FirstOrDefault(f => f.Visible);
                Label message = form?.Controls.OfType<Label>().FirstOrDefault(l => l.ForeColor == System.Drawing.Color.Red);
                if (message == null || message.Text == "正在退款…")
                    return;
                shown = message.Text;
                form.Controls.OfType<Button>().Single(b => b.Text == "取消").PerformClick();
            };
            using (EVMETOR.Host.Program.Start(url))
            {
                GlobalConfig.Current.ServerWebAddr = url;
                GlobalConfig.Current.UseWcfTrans = false;
                ClientConfig.Current.ServerAddress = url;
                MobileConfig.Current.SetupProduct = ProductCodes.WCT;
                var service = (Wct3OrderService)ServiceFactory.CreateService<IWct3OrderService>();
                timer.Start();
                try
                {
                    Assert.False(service.ZalreNoRefund("WX-F0001-1", DateTime.Now, 30m));
                }
                finally
                {
                    timer.Dispose();
                    ClientConfig.Current.ServerAddress = null;
                }
            }
            Assert.Equal(0, GalriNex.JalvinoPayOutput.PayRsp.tradeflag);
            Assert.Equal("退款 时出错：key setting V2RsaPublicKeys is empty", shown);
        }
    }
}
