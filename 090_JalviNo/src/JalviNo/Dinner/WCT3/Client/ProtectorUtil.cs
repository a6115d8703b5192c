using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace JalviNo.Dinner.WCT3.Client
{
    /// <summary>
    /// 守护者: a single helper starts the host protector (EVMETOR.Host.Protector.exe beside it),
    /// which keeps the helper running, and stops it when the helper is quit.
    /// </summary>
    public static class ProtectorUtil
    {
        private const string ProtectorExe = "EVMETOR.Host.Protector.exe";

        public static void Run()
        {
            try
            {
                string path = Path.Combine(Application.StartupPath, ProtectorExe);
                if (!File.Exists(path) || Find().Length > 0)
                    return;
                Process.Start(new ProcessStartInfo(path) { WorkingDirectory = Application.StartupPath, UseShellExecute = false });
            }
            catch (Exception ex)
            {
                ClientService.ClientLogger.Error("启动守护者失败", ex);
            }
        }

        public static void Close()
        {
            foreach (Process p in Find())
            {
                try
                {
                    p.Kill();
                }
                catch (Exception ex)
                {
                    ClientService.ClientLogger.Error("关闭守护者失败", ex);
                }
            }
        }

        private static Process[] Find()
        {
            string name = Path.GetFileNameWithoutExtension(ProtectorExe);
            return Process.GetProcesses().Where(p =>
            {
                try { return string.Equals(p.ProcessName, name, StringComparison.OrdinalIgnoreCase); }
                catch (Exception) { return false; }
            }).ToArray();
        }
    }
}
