using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.Candao;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway;
using Xunit;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 043's Candao takeaway proxy against the cloud's Candao API (answered here by a local HTTP
    /// listener), signed in online.
    /// </summary>
    public class TakeawayCandaoTests
    {
        public class Till : MarshalByRefObject
        {
            /// <summary>Verifies order C1's coupon Q1; answers the message and each code's type, code and result.</summary>
            public string[] VerifyCoupon(string _host)
            {
                SysConfig.WebApiHost = _host;
                SysEnvironment.IsBreakNetwork = false;
                CloudUtil.SetCheckCode("S1"); // the online sign-in's session
                var result = new TakeawayCandaoProxy().MeituanTicketVerification(new CandaoVerificationRequest { optType = 1, orderId = "C1" });
                return new[] { result.ErrMessage ?? "", result.Data?.preferential == null ? "none" : string.Join(",", result.Data.preferential.ConvertAll(p => p.type + " " + p.code + " " + p.result)) };
            }
        }

        /// <summary>The verification's answer names each code's kind by its word (coupon, voucher).</summary>
        [Fact]
        public void VerifiedCouponComesBackWithItsKind()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string host = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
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
                        string answer = context.Request.Url.AbsolutePath.EndsWith("api/CandaoMeituanClient/MeituanTicketVerification")
                            ? "{\"status\":1,\"msg\":\"\",\"data\":{\"preferential\":[{\"type\":\"coupon\",\"code\":\"Q1\",\"result\":\"SUCCESS\",\"message\":\"\"}]}}"
                            : "{\"status\":0,\"msg\":\"unknown\"}";
                        byte[] reply = Encoding.UTF8.GetBytes(answer);
                        context.Response.ContentType = "application/json";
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
                var till = (Till)domain.CreateInstanceAndUnwrap(typeof(Till).Assembly.FullName, typeof(Till).FullName);
                Assert.Equal(new[] { "", "coupon Q1 SUCCESS" }, till.VerifyCoupon(host));
            }
            finally
            {
                AppDomain.Unload(domain);
                listener.Close();
            }
        }
    }
}
