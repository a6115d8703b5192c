using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace EVMETOR.UpgradeTool
{
    /// <summary>
    /// 进程与日志工具：按目录和文件名查找、关闭、启动程序，写升级日志
    /// </summary>
    public static class ProtectorUtil
    {
        private static readonly object _logLock = new object();

        public static void Log(string msg)
        {
            try
            {
                lock (_logLock)
                {
                    string dir = Path.Combine(Application.StartupPath, "Log");
                    Directory.CreateDirectory(dir);
                    File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyyMMdd") + ".log"),
                        DateTime.Now.ToString("HH:mm:ss ") + msg + Environment.NewLine);
                }
            }
            catch (Exception) { }
        }

        private static Process[] Find(string exeName)
        {
            string name = Path.GetFileNameWithoutExtension(exeName);
            return Process.GetProcesses().Where(p =>
            {
                try { return string.Equals(p.ProcessName, name, StringComparison.OrdinalIgnoreCase); }
                catch (Exception) { return false; }
            }).ToArray();
        }

        /// <summary>
        /// 程序是否正在运行
        /// </summary>
        public static bool IsCurruntExeBeOpened(string path, string exeName)
        {
            return Find(exeName).Length > 0;
        }

        /// <summary>
        /// 关闭程序
        /// </summary>
        public static void Close(string path, string exeName)
        {
            foreach (Process p in Find(exeName))
            {
                try
                {
                    p.Kill();
                    p.WaitForExit(5000);
                }
                catch (Exception ex)
                {
                    Log("关闭程序失败：" + exeName + " " + ex.Message);
                }
            }
        }

        /// <summary>
        /// 启动程序
        /// </summary>
        public static void Run(string path, string exeName)
        {
            RunLocalEXE.Run(Path.Combine(path, exeName), "");
        }
    }

    /// <summary>
    /// 启动本地程序
    /// </summary>
    public static class RunLocalEXE
    {
        public static void Run(string exePath, string args)
        {
            if (!File.Exists(exePath))
            {
                ProtectorUtil.Log("程序不存在：" + exePath);
                return;
            }
            ProcessStartInfo info = new ProcessStartInfo(exePath, args);
            info.WorkingDirectory = Path.GetDirectoryName(exePath);
            info.UseShellExecute = false;
            Process.Start(info);
        }
    }
}
