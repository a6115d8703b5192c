/*
 * Appends timestamped messages to daily log files in a folder beneath the application base
 * directory, and one process-wide lock serializes every write. Each call builds the day's file
 * path, moves that file aside once it reaches 5 MB, appends the entry, then prunes the oldest
 * files that share the name prefix so that at most count remain. Any exception inside is
 * swallowed, so a logging failure never reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace JalviNo.Dinner.MobileShop.ClientService.Logger
{
    /// <summary>
    /// 用于记录日志到文件
    /// </summary>
    public static class Logger
    {
        /// <summary>
        /// Shared by all callers so that rotation, appending and pruning from different threads
        /// cannot interleave on the same files.
        /// </summary>
        private static object _lock_log = new object();
        /// <summary>
        /// 用于基础日志记录
        /// </summary>
        /// <param name="strMsg">String msg</param>
        /// <param name="dic">dic</param>
        /// <param name="name">name</param>
        /// <param name="count">count</param>
        /// <param name="ex">Exception ex</param>
        public static void LogBase(string strMsg, string dic, string name, int count = 10, Exception ex = null)
        {
            lock (_lock_log)
            {
                try
                {
                    // A negative count falls back to keeping 10 files, while zero skips pruning
                    // entirely.
                    if (count < 0)
                    {
                        count = 10;
                    }
                    string logDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dic);
                    ClientLogger.Info("============================logDir: " + logDir);
                    if (!Directory.Exists(logDir))
                    {
                        Directory.CreateDirectory(logDir);
                    }
                    //日志信息
                    string logFilePath = string.Format(@"{0}\{2}{1}.log", logDir, DateTime.Now.ToString("yyyyMMdd"), name);
                    //如果文件存在并且文件大小大于5兆则重命名文件


                    if (File.Exists(logFilePath))
                    {
                        FileInfo file = new FileInfo(logFilePath);
                        // Size in megabytes of 1048576 bytes: a file of 5242880 bytes gives 5.0
                        // and is rotated.
                        float size = file.Length / 1048576.0F;
                        if (size >= 5)
                        {
                            // The rotated copy carries a millisecond timestamp in place of the
                            // date, so its name still starts with name and the pruning step below
                            // counts it.
                            string newPath = string.Format(@"{0}\{2}{1}.log", logDir, DateTime.Now.ToString("yyyyMMddHHmmssfff"), name);
                            File.Copy(logFilePath, newPath, true);
                            File.Delete(logFilePath);
                        }
                    }

                    // The StreamWriter that wraps fs owns it, so disposing the writer also closes
                    // the file handle.
                    var fs = File.Open(logFilePath, FileMode.Append, FileAccess.Write);
                    var logInfo = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "  ";
                    logInfo += strMsg;
                    if (ex != null)
                    {
                        logInfo += "\r\n" + ex.ToString();
                    }
                    using (var sw = new StreamWriter(fs))
                    {
                        sw.Write(logInfo + "\r\n\r\n");
                        sw.Flush();
                        sw.Close();
                    }
                    //检查文件夹日志数量
                    if (count > 0)
                    {
                        DirectoryInfo info = new DirectoryInfo(logDir);
                        // Sorted oldest first by creation time, so taking files.Count - count from
                        // the front leaves the newest count files; for example, 12 files with
                        // count 10 deletes the 2 oldest.
                        List<FileInfo> files = info.GetFiles(name + "*.Log").OrderBy(p => p.CreationTime).ToList();
                        if (files != null)
                        {
                            if (files.Count > count)
                            {
                                //日志文件数超过count个就删除最早的日志文件
                                List<FileInfo> removeFiles = files.Take(files.Count - count).ToList();

                                foreach (var file in removeFiles)
                                {
                                    file.Delete();
                                }
                            }
                        }
                    }
                }
                catch
                {

                }
            }
        }
    }
}
