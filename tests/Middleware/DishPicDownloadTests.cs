using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using EVMETOR.AutoOrder.Forms;
using EVMETOR.Middleware;
using Xunit;

namespace Enterprise.Tests.Middleware
{
    /// <summary>
    /// The kiosk settings screen's download of the head office's dish pictures.
    /// </summary>
    public class DishPicDownloadTests
    {
        // Every listed picture, a path on the head-office server or a whole address, lands in the
        // default picture folder and the dialog closes with Yes; a missing one does not stop the rest.
        [Fact]
        public void PicturesLandInTheDishPhotoFolder()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); } catch { return; }
                    string name = Path.GetFileName(ctx.Request.Url.AbsolutePath);
                    if (name == "missing.jpg")
                    {
                        ctx.Response.StatusCode = 404;
                    }
                    else
                    {
                        byte[] body = System.Text.Encoding.ASCII.GetBytes("pic " + name);
                        ctx.Response.OutputStream.Write(body, 0, body.Length);
                    }
                    ctx.Response.Close();
                }
            }) { IsBackground = true }.Start();
            string dir = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "dishphoto");
            try
            {
                GlobalConfig.Current.ServerWebAddr = url;
                var frm = new FrmDownLoadDishPic(new List<string> { "DishPic/1001.jpg", "DishPic/missing.jpg", url + "DishPic/1002.png" });
                frm.ShowDialog();

                Assert.Equal(DialogResult.Yes, frm.DialogResult);
                Assert.Equal("pic 1001.jpg", File.ReadAllText(Path.Combine(dir, "1001.jpg")));
                Assert.Equal("pic 1002.png", File.ReadAllText(Path.Combine(dir, "1002.png")));
                Assert.False(File.Exists(Path.Combine(dir, "missing.jpg")));
            }
            finally
            {
                listener.Stop();
                if (Directory.Exists(dir))
                {
                    Directory.Delete(dir, true);
                }
            }
        }
    }
}
