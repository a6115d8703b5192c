using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment;
using Xunit;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 046's pay-list dialogs against a local HTTP listener standing for the cloud and the hotel
    /// system: a Meituan voucher looked up and written off, and a room account charged.
    /// </summary>
    public class PayListDialogTests
    {
        public class Till : MarshalByRefObject
        {
            public string[] Voucher(string _host)
            {
                SysConfig.WebApiHost = _host;
                SysEnvironment.LoginData.OperatorData.TenantId = 7;
                using (var input = new FrmMeiTuanQNoInput())
                {
                    input.Show();
                    input.txtCode.Text = "MT1";
                    input.btnConfirm.PerformClick();
                    using (var select = new FrmMeiTuanQSelect(input.MtqData) { SaleOrder = new SaleOrderData { OrderNo = "S9" }, MaxAmount = 120m })
                    {
                        select.Show();
                        select.numCount.Value = 2;
                        select.btnConfirm.PerformClick();
                        return new[] { input.DialogResult.ToString(), select.DialogResult.ToString(), select.PayAmount.ToString("0.##"), select.TradeNo, select.lblNote.Text };
                    }
                }
            }

            public string[] Room(string _host)
            {
                SysConfig.WebApiHost = _host;
                using (var frm = new FrmIPMSRoom { SaleOrder = new SaleOrderData { OrderNo = "S8" }, MaxAmount = 90m })
                {
                    frm.Show();
                    frm.txtRoomNo.Text = "808";
                    frm.btnSearch.PerformClick();
                    frm.txtPayAmount.Text = "80";
                    frm.btnConfirm.PerformClick();
                    return new[] { frm.DialogResult.ToString(), frm.PayAmount.ToString("0.##"), frm.TradeNo, frm.lblNote.Text };
                }
            }
        }

        private static string Answer(string _path, string _body, string _host)
        {
            if (_path.EndsWith("api/poi/SxTakeawayTicketPrepare"))
                return _body.Contains("\"couponCode\": \"MT1\"") ? "{\"code\":1,\"data\":{\"couponCode\":\"MT1\",\"dealTitle\":\"Set\",\"dealValue\":50,\"count\":3,\"minConsume\":1}}" : "{\"code\":0,\"message\":\"no voucher\"}";
            if (_path.EndsWith("api/poi/SxTakeawayTicketConsume"))
                return _body.Contains("\"count\": 2") && _body.Contains("\"eOrderId\": \"S9\"") ? "{\"code\":1,\"data\":{\"couponCodes\":[\"MT1a\",\"MT1b\"]}}" : "{\"code\":0,\"message\":\"bad consume\"}";
            if (_path.EndsWith("api/IPMSBingSouce/GetIPMSBingSouces"))
                return "{\"Code\":0,\"PartialEntityList\":[{\"RequestUrl\":\"" + _host + "ipms\",\"RequestKey\":\"pos\",\"RequestPassword\":\"secret\",\"ITransactionCode\":\"F01\",\"IOutletName\":\"Cafe\"}]}";
            if (_body.Contains("<action>applySecurityToken</action>"))
                return "{\"result\":0,\"securityToken\":\"T1\"}";
            if (_body.Contains("<action>queryPostRalvibexList</action>"))
                return "{\"errCode\":\"0\",\"resultList\":[{\"rmNo\":\"808\",\"gstname\":\"Li\",\"ralvibexId\":42,\"balance\":120.5}]}";
            if (_body.Contains("<action>queryPostLimit</action>"))
                return "{\"errCode\":\"0\",\"resultList\":[{\"postLimit\":500,\"timesLeft\":3}]}";
            if (_body.Contains("<action>doRalvibexPost</action>"))
                return _body.Contains("\"ralvibexId\":42,\"itemCode\":\"F01\",\"amount\":80.0,\"refno\":\"S8\",\"outlet\":\"Cafe\"") ? "{\"errCode\":\"0\",\"transId\":\"P77\"}" : "{\"errCode\":\"5\",\"errText\":\"bad post\"}";
            return "{\"code\":0,\"errCode\":\"9\",\"errText\":\"bad request\"}";
        }

        private static string[] Run(Func<Till, string, string[]> _call)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string host = "http://127.0.0.1:" + port + "/";
            var listener = new HttpListener();
            listener.Prefixes.Add(host);
            listener.Start();
            var server = new Thread(() =>
            {
                try
                {
                    while (listener.IsListening)
                    {
                        HttpListenerContext context = listener.GetContext();
                        string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                        byte[] reply = Encoding.UTF8.GetBytes(Answer(context.Request.Url.AbsolutePath, body, host));
                        context.Response.OutputStream.Write(reply, 0, reply.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true };
            server.Start();
            AppDomain domain = AppDomain.CreateDomain("till", null, new AppDomainSetup() { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            try
            {
                return _call((Till)domain.CreateInstanceAndUnwrap(typeof(Till).Assembly.FullName, typeof(Till).FullName), host);
            }
            finally
            {
                AppDomain.Unload(domain);
                listener.Close();
            }
        }

        [Fact]
        public void MeituanVoucherIsWrittenOffForItsFaceValue()
        {
            Assert.Equal(new[] { "OK", "OK", "100", "MT1a,MT1b", "" }, Run((t, h) => t.Voucher(h)));
        }

        [Fact]
        public void RoomAccountIsChargedAtTheHotel()
        {
            Assert.Equal(new[] { "OK", "80", "P77", "" }, Run((t, h) => t.Room(h)));
        }
    }
}
