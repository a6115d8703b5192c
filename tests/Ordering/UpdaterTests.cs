using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using EVMETOR.Updater;
using Xunit;

namespace Enterprise.Tests.Ordering
{
    public class UpdaterTests
    {
        [Fact]
        public void UpdateDownloadsTheListedFilesFromTheUpgradeServiceIntoTheProgramFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "upd" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string target = Path.Combine(dir, "Client.dll");
            File.Copy(typeof(Newtonsoft.Json.JsonConvert).Assembly.Location, target);
            byte[] menu = Encoding.UTF8.GetBytes("new menu");
            string md5 = BitConverter.ToString(MD5.Create().ComputeHash(menu)).Replace("-", "").ToLower();

            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/UpgradeService/");
            listener.Start();
            var server = new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); } catch { return; }
                    byte[] body = ctx.Request.Url.AbsolutePath.EndsWith("GetVersionFile")
                        ? Encoding.UTF8.GetBytes("<Update Version=\"9.1\"><Files><File Name=\"menu.txt\" Dir=\"\" MD5=\"" + md5 + "\" /></Files></Update>")
                        : menu;
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                }
            }) { IsBackground = true };
            server.Start();
            try
            {
                UpgradeUtils.UpdateBaseAddress = new Uri("http://127.0.0.1:" + port + "/");
                // The updater ends the program with Application.Exit once it is done. Outside a message
                // loop its quit message goes to the queue of the thread that first used Windows Forms
                // and ends the next modal dialog there (with Cancel); run inside a loop of this thread,
                // the quit ends that loop.
                Exception failure = null;
                using (var form = new System.Windows.Forms.Form())
                {
                    form.Shown += (s, e) =>
                    {
                        try { new UpdateHelper(target, "9.1", (msg, per) => { }).Update("9.1", false); }
                        catch (Exception ex) { failure = ex; }
                        if (!form.IsDisposed)
                            form.Close();
                    };
                    System.Windows.Forms.Application.Run(form);
                }
                if (failure != null)
                    throw failure;

                Assert.Equal("new menu", File.ReadAllText(Path.Combine(dir, "menu.txt")));
            }
            finally
            {
                listener.Stop();
                Directory.Delete(dir, true);
            }
        }
    }
}
