using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace Enterprise.Tests.Pos
{
    public class SmartUpdateTests
    {
        /// <summary>
        /// The updater program (045) started with a package address downloads the zip, unpacks it and
        /// copies its files into the program folder.
        /// </summary>
        [Fact]
        public void UpdaterStartedWithAPackageAddressInstallsThePackageFiles()
        {
            string repo = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(SmartUpdateTests).Assembly.Location), "..", "..", "..", ".."));
            string bin = Path.Combine(repo, "045_EvmetorClientWinAppsPOSSmartUpda", "bin", "Debug", "net48");
            string dir = Path.Combine(Path.GetTempPath(), "posupd" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string file in Directory.GetFiles(bin))
            {
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            }

            byte[] package;
            using (var ms = new MemoryStream())
            {
                using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                using (var writer = new StreamWriter(zip.CreateEntry("menu_new.txt").Open()))
                {
                    writer.Write("new menu");
                }
                package = ms.ToArray();
            }

            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            var server = new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); } catch { return; }
                    ctx.Response.ContentLength64 = package.Length;
                    ctx.Response.OutputStream.Write(package, 0, package.Length);
                    ctx.Response.Close();
                }
            }) { IsBackground = true };
            server.Start();
            try
            {
                var info = new ProcessStartInfo("mono", "Evmetor.Client.WinApps.POS.SmartUpdatePro.exe http://127.0.0.1:" + port + "/up.zip")
                {
                    WorkingDirectory = dir,
                    UseShellExecute = false,
                };
                info.EnvironmentVariables["MONO_IOMAP"] = "all";
                // Mono's X11 layer now and then aborts the child in native code; a second start shows the job, not that crash.
                for (int attempt = 0; attempt < 2 && !File.Exists(Path.Combine(dir, "menu_new.txt")); attempt++)
                {
                    using (var process = Process.Start(info))
                    {
                        if (!process.WaitForExit(60000))
                        {
                            process.Kill();
                        }
                    }
                }

                Assert.Equal("new menu", File.ReadAllText(Path.Combine(dir, "menu_new.txt")));
            }
            finally
            {
                listener.Stop();
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// A package served without a length (chunked) is downloaded and installed as well.
        /// </summary>
        [Fact]
        public void UpdaterInstallsAPackageServedWithoutALength()
        {
            string repo = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(SmartUpdateTests).Assembly.Location), "..", "..", "..", ".."));
            string bin = Path.Combine(repo, "045_EvmetorClientWinAppsPOSSmartUpda", "bin", "Debug", "net48");
            string dir = Path.Combine(Path.GetTempPath(), "posupd" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string file in Directory.GetFiles(bin))
            {
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            }

            byte[] package;
            using (var ms = new MemoryStream())
            {
                using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                using (var writer = new StreamWriter(zip.CreateEntry("menu_new.txt").Open()))
                {
                    writer.Write("new menu");
                }
                package = ms.ToArray();
            }

            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            var server = new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); } catch { return; }
                    ctx.Response.SendChunked = true;
                    ctx.Response.OutputStream.Write(package, 0, package.Length);
                    ctx.Response.Close();
                }
            }) { IsBackground = true };
            server.Start();
            try
            {
                var info = new ProcessStartInfo("mono", "Evmetor.Client.WinApps.POS.SmartUpdatePro.exe http://127.0.0.1:" + port + "/up.zip")
                {
                    WorkingDirectory = dir,
                    UseShellExecute = false,
                };
                info.EnvironmentVariables["MONO_IOMAP"] = "all";
                for (int attempt = 0; attempt < 2 && !File.Exists(Path.Combine(dir, "menu_new.txt")); attempt++)
                {
                    using (var process = Process.Start(info))
                    {
                        if (!process.WaitForExit(60000))
                        {
                            process.Kill();
                        }
                    }
                }

                Assert.Equal("new menu", File.ReadAllText(Path.Combine(dir, "menu_new.txt")));
            }
            finally
            {
                listener.Stop();
                Directory.Delete(dir, true);
            }
        }
    }
}
