using System;
using System.IO;
using GalriNex;
using PayServer;
using Xunit;

namespace Enterprise.Tests.Payments
{
    /// <summary>
    /// The scan-code pay client 083 (GalriNex.PayMain) as the tills call it, against the pay-server
    /// stand-in on 127.0.0.1 (its port from the client's zalreno_port setting). Every request needs
    /// the pay server's public key, which stands nowhere: its setting is empty here.
    /// </summary>
    public class ZalreNoPayClientTests : IDisposable
    {
        private const int Port = 24012;
        private readonly PayServerStandIn server = new PayServerStandIn(Port);

        public void Dispose()
        {
            server.Dispose();
        }

        public class Till : MarshalByRefObject
        {
            /// <summary>Runs one request through PayMain.Main; answers tradeflag, code and msg.</summary>
            public string[] Pay(int interfaceType, string authCode)
            {
                ZalreNoInfo info = new ZalreNoInfo
                {
                    interface_type = interfaceType,
                    is_web = 1,
                    app_name = "POS",
                    softdog_id = "00000000",
                    flow_no = "F0001",
                    branch_no = "001",
                    branch_name = "本店",
                    server_ip = "localhost",
                    zalreno_id = "Z0001",
                    order_title = "条码支付-本店",
                    total_amount = "30.00",
                    pay_way = "WX",
                    auth_code = authCode,
                    evmetor_posid = "01",
                    evmetor_oper_id = "1001",
                    evmetor_oper_name = "管理员",
                };
                PayReturnToProduct rt = new PayMain().Main(info);
                return new[] { rt.tradeflag.ToString(), rt.code ?? "", rt.msg ?? "" };
            }
        }

        private static string[] RunTill(Func<Till, string[]> call)
        {
            string config = Path.Combine(Path.GetTempPath(), "i24_zalreno.config");
            File.WriteAllText(config, "<configuration><appSettings>"
                + "<add key=\"zalreno_port\" value=\"" + Port + "\" /><add key=\"zalreno_api_schema\" value=\"http\" />"
                + "<add key=\"zalreno_api_host\" value=\"127.0.0.1:" + Port + "\" />"
                + "</appSettings></configuration>");
            AppDomain domain = AppDomain.CreateDomain("till", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                return call((Till)domain.CreateInstanceAndUnwrap(typeof(Till).Assembly.FullName, typeof(Till).FullName));
            }
            finally
            {
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }

        /// <summary>
        /// The all-in-one QR order (interface 10, the kiosk's scan-code pay) carries its request
        /// RSA-encrypted under the pay server's key: without that key the client refuses the order
        /// itself, not paid, and sends nothing to the server.
        /// </summary>
        [Fact]
        public void QrOrderWithoutTheServerKeyIsRefusedUnsent()
        {
            Assert.Equal(new[] { "0", "", "多合一二维码 时出错：key setting RsaHelperPublicKey is empty" }, RunTill(till => till.Pay(10, null)));
            Assert.Equal(0, server.Requests);
        }
    }
}
