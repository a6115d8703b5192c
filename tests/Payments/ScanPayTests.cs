using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using EVMETOR.UnionPay;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Xunit;

namespace Enterprise.Tests.Payments
{
    /// <summary>
    /// Scan-pay adapters whose pay windows are FrmPUSIPayInit (268), FrmACPInit (126, and
    /// HENANSCANPAY's for 265), FrmgznxqnyInit_Ex (244), FrmICBCPayInit (274) or none (407, 240). The PUSI adapters build the terminal's JSON request
    /// (PUSIPayPosData); the terminal
    /// library is not had here, so a request ends at the library call and is in the day log.
    /// Adapters 126 and 265 sign their requests with the merchant certificate, not had here.
    /// </summary>
    public class ScanPayTests : IDisposable
    {
        private readonly string _saved;

        public ScanPayTests()
        {
            _saved = File.Exists(BankSetting.FilePath) ? File.ReadAllText(BankSetting.FilePath) : null;
        }

        public void Dispose()
        {
            if (_saved == null)
                File.Delete(BankSetting.FilePath);
            else
                File.WriteAllText(BankSetting.FilePath, _saved);
        }

        private static string LogPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", "UnionPay_" + DateTime.Now.ToString("yyyyMMdd") + ".log"); }
        }

        /// <summary>
        /// Sends the request through the Bank facade; a timer types payCode into the first dialog
        /// that opens and presses 确定.
        /// </summary>
        private static BankParm Send(string bankCode, BankParm parm, string payCode)
        {
            new BankSetting { BankCode = bankCode }.Save();
            bool answered = false;
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                if (form == null || answered)
                    return;
                answered = true;
                form.Controls.OfType<TextBox>().First().Text = payCode;
                form.Controls.OfType<Button>().Single(b => b.Text == "确定").PerformClick();
            };
            timer.Start();
            try
            {
                Bank bank = new Bank();
                return bank.ParseInput(bank.Request(bank.ParseOutput(parm)));
            }
            finally
            {
                timer.Dispose();
            }
        }

        [Fact]
        public void Adapter_268_sends_a_scanned_code_as_a_scan_payment()
        {
            BankParm result = Send("268", new BankParm { TransType = TransType.Pay, Amount = 12.34m, PosID = "01", OperID = "1001" }, "134567890123456789");

            Assert.Equal(0, result.Response);
            Assert.StartsWith("连接浦思终端失败", result.MessageText);
            string log = File.ReadAllText(LogPath);
            Assert.Contains("\"pstransid\":\"92\"", log);
            Assert.Contains("\"amt\":\"000000001234\"", log);
            Assert.Contains("\"qrCode\":\"134567890123456789\"", log);
        }

        [Fact]
        public void Adapter_268_without_a_code_pays_by_card()
        {
            BankParm result = Send("268", new BankParm { TransType = TransType.Pay, Amount = 5m, PosID = "01", OperID = "1001" }, "");

            Assert.Equal(0, result.Response);
            string log = File.ReadAllText(LogPath);
            Assert.Contains("\"pstransid\":\"01\"", log);
            Assert.Contains("\"amt\":\"000000000500\"", log);
        }

        [Fact]
        public void Adapter_407_sends_a_wallet_code_as_a_scan_payment()
        {
            new BankSetting { BankCode = "407" }.Save();
            Bank bank = new Bank();

            BankParm result = bank.ParseInput(bank.Request(bank.ParseOutput(new BankParm { TransType = TransType.Pay, Amount = 3m, PosID = "01", OperID = "1001", PayCode = "284567890123456789" })));

            Assert.Equal(0, result.Response);
            Assert.StartsWith("银联接口407异常", result.MessageText);
            string log = File.ReadAllText(LogPath);
            Assert.Contains("\"amt\":\"000000000300\"", log);
            Assert.Contains("\"qrCode\":\"284567890123456789\"", log);
        }

        /// <summary>
        /// Adapter 339 hands the scanned code to the scan-code pay client 083 (GalriNex.PayMain),
        /// which needs the store's pay id from SXbankinfos.ini: there is none here, so the client
        /// refuses with its own message box (closed by the timer) and the sale is not paid.
        /// </summary>
        [Fact]
        public void Adapter_339_hands_a_scanned_code_to_the_scan_code_pay_client()
        {
            new BankSetting { BankCode = "339" }.Save();
            string clientLog = Path.Combine(Path.GetDirectoryName(typeof(Bank).Assembly.Location), "Log", "ZalreNo_" + DateTime.Now.ToString("yyyyMMdd") + ".log");
            long logged = File.Exists(clientLog) ? new FileInfo(clientLog).Length : 0;
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible)?.Close();
            timer.Start();
            try
            {
                Bank bank = new Bank();
                BankParm result = bank.ParseInput(bank.Request(bank.ParseOutput(new BankParm { TransType = TransType.Pay, Amount = 12.5m, PosID = "01", OperID = "1001", FlowNo = "F0001", PayCode = "134567890123456789" })));

                Assert.Equal(0, result.Response);
                byte[] bytes = File.ReadAllBytes(clientLog);
                string log = Encoding.UTF8.GetString(bytes, (int)logged, bytes.Length - (int)logged);
                Assert.Contains("zalreno_id不能为空！", log);
            }
            finally
            {
                timer.Dispose();
            }
        }

        [Fact]
        public void Adapter_126_refuses_to_send_an_unsigned_request()
        {
            BankParm result = Send("126", new BankParm { TransType = TransType.Pay, Amount = 8m, PosID = "01", OperID = "1001" }, "6212345678901234567");

            Assert.Equal(0, result.Response);
            Assert.Equal("消费交易失败：未配置签名证书(acpsdk.signCert.path)", result.MessageText);
        }

        /// <summary>
        /// A bank gateway on this machine that answers one request with reply; the task gives the
        /// posted body (URL-decoded)
        /// </summary>
        private static Task<string> Gateway(string reply, out HttpListener http, out string url)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            HttpListener listener = http = new HttpListener();
            http.Prefixes.Add(url);
            http.Start();
            return Task.Run(() =>
            {
                HttpListenerContext ctx = listener.GetContext();
                string posted = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                byte[] bytes = Encoding.UTF8.GetBytes(reply);
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
                return System.Web.HttpUtility.UrlDecode(posted);
            });
        }

        /// <summary>
        /// An ini next to the program with the gateway address and a new merchant key pair (Base64
        /// PKCS#8 private key, X.509 public key)
        /// </summary>
        private static string WriteIni(string name, string settings, string priName, string pubName, out RSAParameters publicKey)
        {
            string ini = Application.StartupPath + "\\" + name;
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(1024))
            {
                var keys = DotNetUtilities.GetRsaKeyPair(rsa);
                publicKey = rsa.ExportParameters(false);
                File.WriteAllText(ini, "[Info]\r\n" + settings
                    + priName + "=" + Convert.ToBase64String(PrivateKeyInfoFactory.CreatePrivateKeyInfo(keys.Private).GetDerEncoded()) + "\r\n"
                    + pubName + "=" + Convert.ToBase64String(SubjectPublicKeyInfoFactory.CreateSubjectPublicKeyInfo(keys.Public).GetDerEncoded()) + "\r\n");
            }
            return ini;
        }

        [Fact]
        public void Adapter_244_sends_a_signed_scan_payment_and_reports_the_gateway_refusal()
        {
            HttpListener http;
            string url;
            Task<string> posted = Gateway("{\"retCode\":\"100001\",\"retMsg\":\"商户不存在\"}", out http, out url);
            RSAParameters pub;
            string ini = WriteIni("gznxqny.ini", "payurl=" + url + "pay\r\n", "strPriKey", "strPublicKey", out pub);
            try
            {
                BankParm result = Send("244", new BankParm { TransType = TransType.Pay, Amount = 8m, PosID = "01", OperID = "1001", FlowNo = "F0001" }, "6212345678901234567");

                Assert.True(posted.Wait(5000));
                Assert.Equal(0, result.Response);
                Assert.Equal("付款失败！交易返回:100001商户不存在", result.MessageText);
                Assert.Contains("qrcode=6212345678901234567", posted.Result);
                Assert.Contains("total_amount=8.00", posted.Result);
                Assert.Contains("mer_order_no=F0001", posted.Result);
                Assert.Contains("&token=", posted.Result);
            }
            finally
            {
                http.Close();
                File.Delete(ini);
            }
        }

        [Fact]
        public void Adapter_274_sends_an_RSA2_signed_ICBC_payment_and_reports_the_refusal()
        {
            HttpListener http;
            string url;
            Task<string> posted = Gateway("{\"response_biz_content\":{\"return_code\":40001,\"return_msg\":\"商户不存在\"}}", out http, out url);
            RSAParameters pub;
            string ini = WriteIni("ICBCPAY.ini", "url=" + url + "pay\r\nmer_id=020000000001\r\napp_id=10000000000000001\r\n", "prikey", "pubkey", out pub);
            try
            {
                BankParm result = Send("274", new BankParm { TransType = TransType.Pay, Amount = 8m, PosID = "01", OperID = "1001", FlowNo = "F0002" }, "6212345678901234567");

                Assert.True(posted.Wait(5000));
                Assert.Equal(0, result.Response);
                Assert.Equal("失败商户不存在", result.MessageText);
                var fields = posted.Result.Split('&').Select(f => f.Split(new[] { '=' }, 2)).ToDictionary(f => f[0], f => f[1]);
                Assert.Contains("\"qr_code\":\"6212345678901234567\"", fields["biz_content"]);
                Assert.Contains("\"order_amt\":\"800\"", fields["biz_content"]);
                string signed = "/api/qrcode/pay/V4?" + string.Join("&", fields.Where(f => f.Key != "sign").OrderBy(f => f.Key, StringComparer.Ordinal).Select(f => f.Key + "=" + f.Value));
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    rsa.ImportParameters(pub);
                    Assert.True(rsa.VerifyData(Encoding.UTF8.GetBytes(signed), CryptoConfig.MapNameToOID("SHA256"), Convert.FromBase64String(fields["sign"])));
                }
            }
            finally
            {
                http.Close();
                File.Delete(ini);
            }
        }

        [Fact]
        public void Adapter_240_reports_the_agricultural_bank_refusal_of_a_WeChat_payment()
        {
            new BankSetting { BankCode = "240" }.Save();
            string shown = null;
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                if (box == null)
                    return;
                var text = box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                shown = text != null ? (string)text.GetValue(box) : null;
                box.Close();
            };
            timer.Start();
            try
            {
                Bank bank = new Bank();
                BankParm result = bank.ParseInput(bank.Request(bank.ParseOutput(new BankParm { TransType = TransType.Pay, Amount = 6m, PosID = "01", OperID = "1001", FlowNo = "F0003", PayCode = "134567890123456789" })));

                Assert.Equal(0, result.Response);
                Assert.Equal("ER未配置农行商户证书，交易未发送", result.MessageText);
                Assert.Equal(result.MessageText, shown);
            }
            finally
            {
                timer.Dispose();
            }
        }

        [Fact]
        public void Adapter_265_refuses_to_send_an_unsigned_request()
        {
            string ini = Application.StartupPath + "\\bankinfos.ini";
            File.WriteAllText(ini, "[info]\r\npayurl=http://127.0.0.1:9/\r\n");
            try
            {
                BankParm result = Send("265", new BankParm { TransType = TransType.Pay, Amount = 8m, PosID = "01", OperID = "1001" }, "6212345678901234567");

                Assert.Equal(0, result.Response);
                Assert.Equal("消费交易失败：未配置签名证书(acpsdk.signCert.path)", result.MessageText);
            }
            finally
            {
                File.Delete(ini);
            }
        }

        [Fact]
        public void Adapter_265_keeps_refusing_payments_while_its_settings_file_is_missing()
        {
            string ini = Application.StartupPath + "\\bankinfos.ini";
            string saved = File.Exists(ini) ? File.ReadAllText(ini) : null;
            File.Delete(ini);
            try
            {
                BankParm first = Send("265", new BankParm { TransType = TransType.Pay, Amount = 8m, PosID = "01", OperID = "1001" }, "6212345678901234567");
                BankParm second = Send("265", new BankParm { TransType = TransType.Pay, Amount = 8m, PosID = "01", OperID = "1001" }, "6212345678901234567");

                Assert.Equal(0, first.Response);
                Assert.Equal("无接口配置文件bankinfos.ini!", first.MessageText);
                Assert.Equal(0, second.Response);
                Assert.Equal("无接口配置文件bankinfos.ini!", second.MessageText);
            }
            finally
            {
                if (saved == null)
                    File.Delete(ini);
                else
                    File.WriteAllText(ini, saved);
            }
        }

        [Fact]
        public void Adapter_259_keeps_the_pay_type_of_the_scanned_code_when_the_bank_names_none()
        {
            HttpListener http;
            string url;
            Task<string> posted = Gateway("{\"RESULT\":\"Y\",\"ORDERID\":\"CCB0001\"}", out http, out url);
            string ini = Application.StartupPath + "\\bankinfos.ini";
            File.WriteAllText(ini, "[info]\r\nsysid=105000000000001\r\nkey=12345678\r\npayurl=" + url + "\r\nposid=000001\r\nbankcode=110000000\r\n");
            try
            {
                BankParm result = Send("259", new BankParm { TransType = TransType.Pay, Amount = 8m, PosID = "01", OperID = "1001" }, "284567890123456789");

                Assert.True(posted.Wait(5000));
                Assert.Equal(1, result.Response);
                Assert.Equal("CCB0001/3/支付宝", result.Memo);
            }
            finally
            {
                http.Close();
                File.Delete(ini);
            }
        }

        [Fact]
        public void Adapter_244_reports_an_empty_gateway_reply_as_not_paid()
        {
            HttpListener http;
            string url;
            Task<string> posted = Gateway("", out http, out url);
            RSAParameters pub;
            string ini = WriteIni("gznxqny.ini", "payurl=" + url + "pay\r\n", "strPriKey", "strPublicKey", out pub);
            // Closes the wait window if no result ever ends it.
            Timer closer = new Timer { Interval = 5000 };
            closer.Tick += (s, e) => Application.OpenForms.OfType<EVMETOR.UnionPay.gznxqny.FrmgznxqnyManager>().FirstOrDefault()?.Close();
            closer.Start();
            try
            {
                BankParm result = Send("244", new BankParm { TransType = TransType.Pay, Amount = 8m, PosID = "01", OperID = "1001", FlowNo = "F0004" }, "6212345678901234567");

                Assert.True(posted.Wait(5000));
                Assert.Equal(0, result.Response);
                Assert.Equal("付款失败！交易返回为空", result.MessageText);
            }
            finally
            {
                closer.Dispose();
                http.Close();
                File.Delete(ini);
            }
        }
    }
}
