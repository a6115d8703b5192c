/*
 * Appends timestamped lines to daily log files under the application's Log folder, rolls a file
 * over once it reaches 5 MB, and prunes older files with the same name prefix. Error and Info
 * differ only in the name prefix. Both go through LogBase, which serializes writers within the
 * process with one lock and swallows every exception, so logging never throws to its caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace EVMETOR.DCBMiddlerWare
{
  public  class Logger
    {
        static object _lock_log = new object();
        private static string _logPath = Path.Combine(
    AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "DCBLog");
        public static void Error(string errorInfo)
        {
            // An empty dic puts the file directly in the Log folder, and 15 is the file count
            // above which pruning starts.
            LogBase(errorInfo, "", "DCB_ErrorLog", 15);
        }
        public static void Info(string errorInfo)
        {
            LogBase(errorInfo, "", "DCB_InfoLog", 15);
        }
        public static void LogBase(string str, string dic, string name, int count)
        {
            lock (_lock_log)
            {
                try
                {
                    // A negative count falls back to 10, and a count of 0 skips pruning entirely.
                    if (count < 0)
                    {
                        count = 10;
                    }
                    var logPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Log", dic);
                    if (!Directory.Exists(logPath))
                    {
                        Directory.CreateDirectory(logPath);
                    }
                    // The name plus the current yyyyMMdd plus .log, so a new file starts each day.
                    var path = string.Format("{0}\\{2}{1}.log", logPath, DateTime.Now.ToString("yyyyMMdd"), name);
                    //原大小
                    if (File.Exists(path) && new FileInfo(path).Length / 1048576.0 >= 5)
                    {
                        // The full file is copied to a name with a millisecond timestamp and then
                        // deleted, so the append below starts a fresh file under the daily name.
                        var loadpath = string.Format("{0}\\{2}{1}.log", logPath, DateTime.Now.ToString("yyyyMMddHHmmssfff"), name);
                        File.Copy(path, loadpath, true);
                        File.Delete(path);
                    }
                    var fs = File.Open(path, FileMode.Append, FileAccess.Write);
                    string value = string.Format("{0}  ", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));


                    value += str;
                    using (var sw = new StreamWriter(fs))
                    {
                        sw.Write(value + "\r\n");
                        sw.Flush();
                        sw.Close();
                    }
                    if (count > 0)
                    {

                        DirectoryInfo outdir = new DirectoryInfo(logPath);
                        // The pattern looks for files that start with the name, such as
                        // DCB_ErrorLog*, which matches the names above.
                        List<FileInfo> outcfiles = outdir.GetFiles(string.Format("{0}*.Log", name)).OrderBy(p => p.CreationTime).ToList(); 
                        if (outcfiles != null && outcfiles.Count > count)
                        {
                            // Keeps the newest 10 files by creation time whatever count is. For
                            // example, with count 15 and 16 matching files, the 6 oldest are
                            // deleted.
                            foreach (FileInfo oldfile in outcfiles.Take(outcfiles.Count - 10).ToList())
                            {
                                oldfile.Delete();
                            }
                        }
                    }

                }
                catch { }
            }
        }
    }
}
