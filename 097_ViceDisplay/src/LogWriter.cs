using System;
using System.IO;
using System.Windows.Forms;

namespace ViceDisplay
{
    /// <summary>
    /// 错误日志（程序目录 Log\yyyyMMdd.log）
    /// </summary>
    public static class LogWriter
    {
        private static readonly object _lock = new object();

        public static void WriteErrLog(Exception ex)
        {
            try
            {
                lock (_lock)
                {
                    string dir = Path.Combine(Application.StartupPath, "Log");
                    Directory.CreateDirectory(dir);
                    File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyyMMdd") + ".log"),
                        DateTime.Now.ToString("HH:mm:ss ") + ex + Environment.NewLine);
                }
            }
            catch (Exception) { }
        }
    }
}
