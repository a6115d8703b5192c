// Stand-in for the scan-code pay server that the pay clients (083/096 GalriNex, 084 DalreVo,
// 081 ObneNex) post to: no pay server or bank can be had here. It listens on 127.0.0.1 only and
// answers every request as not paid / refused, in the fields the clients read (code, msg,
// trade_status; return_code/result_code/err_code_des for XML). Only a test's own call
// (AnswerPaid = true) makes it answer paid.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace PayServer
{
    public class PayServerStandIn : IDisposable
    {
        /// <summary>Set only by tests: answer paid instead of refused.</summary>
        public static bool AnswerPaid;

        public const string RefusedMsg = "支付服务器拒绝：未支付";

        private readonly HttpListener listener = new HttpListener();

        /// <summary>Requests answered so far.</summary>
        public int Requests;

        public PayServerStandIn(int port)
        {
            // The clients refuse a server_ip of "127.0.0.1" themselves, so they name this machine "localhost".
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true, Name = "PayServerStandIn" }.Start();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                Interlocked.Increment(ref Requests);
                string body;
                using (StreamReader reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                bool xml = body.TrimStart().StartsWith("<");
                string reply = xml ? XmlReply() : JsonReply();
                Console.WriteLine(DateTime.Now.ToString("HH:mm:ss ") + ctx.Request.HttpMethod + " " + ctx.Request.Url.AbsolutePath + " -> " + reply);
                byte[] data = Encoding.UTF8.GetBytes(reply);
                ctx.Response.ContentType = xml ? "text/xml; charset=utf-8" : "application/json; charset=utf-8";
                ctx.Response.ContentLength64 = data.Length;
                ctx.Response.OutputStream.Write(data, 0, data.Length);
                ctx.Response.Close();
            }
        }

        private static string JsonReply()
        {
            return AnswerPaid
                ? "{\"code\":\"SUCCESS\",\"msg\":\"OK\",\"trade_status\":\"SUCCESS\"}"
                : "{\"code\":\"FAIL\",\"msg\":\"" + RefusedMsg + "\",\"trade_status\":\"NOTPAY\"}";
        }

        private static string XmlReply()
        {
            return AnswerPaid
                ? "<xml><return_code>SUCCESS</return_code><result_code>SUCCESS</result_code><trade_state>SUCCESS</trade_state></xml>"
                : "<xml><return_code>SUCCESS</return_code><return_msg>OK</return_msg><result_code>FAIL</result_code><err_code>NOTPAY</err_code><err_code_des>" + RefusedMsg + "</err_code_des></xml>";
        }

        public void Dispose()
        {
            listener.Close();
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 24010;
            using (new PayServerStandIn(port))
            {
                Console.WriteLine("pay-server stand-in on http://127.0.0.1:" + port + "/ (answers not paid)");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
