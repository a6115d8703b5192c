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
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using Xunit;

namespace Enterprise.Tests.Middleware
{
    /// <summary>
    /// 012's takeaway service cancels a paid WCT3 takeaway order waiting to be sent: the scan-code
    /// payment is refunded through the pay client 083 (GalriNex.PayMain), on the branch host
    /// stand-in and PostgreSQL of this machine; the pay server's key stands nowhere, so the client
    /// refuses and the order stays paid.
    /// </summary>
    public class TakeOutRefundTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public TakeOutRefundTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
            PgConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            GlobalConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            new DatabaseInitTask().CreateItemTablesForPG();
        }

        // The pads' TakeOutController takes the service from the factory; the pay client's refund
        // window shows the refusal to the cashier, who cancels it.
        [Fact]
        public void PaidTakeawayCancelIsRefusedByThePayClient()
        {
            GlobalConfig.Current.ClientType = ClientConfig.Current.ClientType = "1";
            ClientConfig.Current.BranchNo = "0001";
            ClientConfig.Current.PosNo = "01";
            ClientConfig.Current.OwnerBranch = new SysCompanyModel { ChBranchno = "0001", VchCompany = "本店" };
            Singleton<OperatorModel>.Instance = new OperatorModel { VchOperID = "1001", VchOperator = "管理员" };
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                // The branch's mobile-pay settings, and a WCT3 delivery order paid by WeChat scan
                // code as 079 stores it: takeaway row, bill, checkout and its pay line.
                db.Execute("delete from selrofen_sys_parameter where vch_parameter in ('EvmetorServerip', 'ZalreNo_WCT_ID')");
                db.Execute("insert into selrofen_sys_parameter (vch_parameter, vch_value) values ('EvmetorServerip', 'localhost'), ('ZalreNo_WCT_ID', 'Z0001')");
                db.Execute(@"insert into selrofen_u_togo (ch_billno, ch_payno, ch_payflag, vch_address, vch_operID, vch_memo, ws_flag, ch_origin, dt_operdate, dt_OrderDate, UUID)
                    values ('W0001', 'P0001', 'Y', '一号路', '1001', 'WCT3', 'Y', 'WS', now() - interval '10 minutes', now() - interval '10 minutes', gen_random_uuid())");
                db.Execute("insert into selrofen_u_master (ch_billno, ch_state, vch_operID, dt_operdate, ch_bustype, UUID) values ('W0001', '1', '1001', now(), '1', gen_random_uuid())");
                db.Execute(@"insert into selrofen_u_checkout_master (ch_payno, ch_billno, ch_tableno, num_cost, ch_state, vch_operID, dt_operdate, vch_computer, UUID)
                    values ('P0001', 'W0001', '', 30, 'Y', '1001', now(), '微餐厅3:WCT3WM', gen_random_uuid())");
                db.Execute(@"insert into selrofen_u_checkout_detail (ch_payno, ch_paymodeno, num_payamount, num_realamount, vch_operID, dt_operdate, vch_computer, vch_memo, UUID)
                    values ('P0001', 'ZW', 30, 30, '1001', now(), '微餐厅3:WCT3WM', 'WX-4200000001', gen_random_uuid())");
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
            APIResult result;
            using (EVMETOR.Host.Program.Start(url))
            {
                GlobalConfig.Current.ServerWebAddr = url;
                GlobalConfig.Current.UseWcfTrans = false;
                ClientConfig.Current.ServerAddress = url;
                MobileConfig.Current.SetupProduct = ProductCodes.WCT;
                var service = (TakeOutService)ServiceFactory.CreateService<ITakeOutService>();
                timer.Start();
                try
                {
                    result = service.WaitSendCancelOrder("pad-1", "W0001", "", "1001");
                }
                finally
                {
                    timer.Dispose();
                    ClientConfig.Current.ServerAddress = null;
                }
            }
            Assert.False(result.State);
            Assert.EndsWith("Pay退款！退款 时出错：key setting V2RsaPublicKeys is empty", result.Msg);
            Assert.Equal("退款 时出错：key setting V2RsaPublicKeys is empty", shown);
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                Assert.Equal(0, db.ExecuteScalar<int>("select count(*) from selrofen_u_checkout_master where ch_unpayno = 'P0001'"));
            }
        }
    }
}
