/*
 * Writes log text to files in a "Log\kz" folder beside the executing assembly. Init must run
 * first: it creates the log4net logger that Debug uses and sets _basePath, which Info and Error
 * use to build their paths. Info appends to a daily ".log" file that rolls over at 5 MB. Error
 * appends to a daily "Error.txt" file and keeps only the five newest ".txt" files. Both share one
 * lock so concurrent writers do not interleave, and neither lets an exception escape.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace JalviNo.Dinner.WCT3.KZClientService
{
    public static class ClientLogger
    {
        private static ILog infolog = null;

        /// <summary>
        /// Empty until Init runs; while it is empty, the log paths resolve relative to the process
        /// working directory.
        /// </summary>
        public static string _basePath = string.Empty;

        private static object _lock_log = new object();



        public static void Init()
        {
            infolog = LogManager.GetLogger("Logger.Info");
            // CodeBase is a file URI, so its path is unescaped (for example "%20" back to a space)
            // before the directory name is taken.
            UriBuilder dir = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
            _basePath = Path.GetDirectoryName(Uri.UnescapeDataString(dir.Path));
           

        }

        /// <summary>
        /// 记录DEBUG日志
        /// </summary>
        /// <param name="message"></param>
        /// <param name="ex"></param>
        public static void Debug(string message, Exception ex = null)
        {
            // infolog stays null until Init has been called, so calling Debug earlier throws
            // NullReferenceException.
            if (ex == null)
            {
                infolog.Debug(message);
            }
            else
            {
                infolog.Debug(message, ex);
            }
        }


        public static void Info(string message)
        {
            try
            {
                lock (_lock_log)
                {
                    var logbasedir = Path.Combine(_basePath, "Log", "kz");
                    // One file per day, named with the yyyyMMdd date followed by "Log.log".
                    var logpath = $"{logbasedir}\\{DateTime.Now.ToString("yyyyMMdd")}Log.log";

                    if (!Directory.Exists(logbasedir))
                    {
                        Directory.CreateDirectory(logbasedir);
                    }
                    if (File.Exists(logpath))
                    {
                        // Example: a file of 5,400,000 bytes is about 5.15 MB. It is copied to a
                        // name stamped to the millisecond and then deleted, and this message
                        // starts a fresh file under the daily name.
                        float size = new FileInfo(logpath).Length / (1024f * 1024f);
                        if (size >= 5)
                        {
                            var logpath2 = $"{logbasedir}\\{DateTime.Now.ToString("yyyyMMddHHmmssfff")}Log.log";
                            File.Copy(logpath, logpath2, true);
                            File.Delete(logpath);
                        }
                    }

                    FileStream fstream = File.Open(logpath, FileMode.Append, FileAccess.Write);
                    // The message follows the timestamp with no separator, and the extra line
                    // break leaves a blank line between entries.
                    var logContent = $" 时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                    logContent += $"{message}\r\n";
                    StreamWriter streamWriter = new StreamWriter(fstream);
                    streamWriter.Write(logContent + $"\r\n");
                    streamWriter.Flush();
                    streamWriter.Close();
                }
            }
            catch (Exception ex)
            {
                // Failures go to the error log. The lock has already been released by the time
                // this runs.
                Error("客至日志记录失败", ex);
            }
        }


        public static void Error(string message, Exception ex = null)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                // Without an exception only the message is written; the block of exception details
                // is built only when ex is given.
                if (ex != null)
                {
                    sb.Append("*************************************** " + "\n");
                    sb.AppendFormat(" 异常发生时间： {0} " + "\n", DateTime.Now);
                    sb.AppendFormat(" 异常类型： {0} " + "\n", ex.GetType().ToString());
                    sb.AppendFormat(" 导致当前异常的 Exception 实例： {0} " + "\n", ex.InnerException);
                    sb.AppendFormat(" 导致异常的应用程序或对象的名称： {0} " + "\n", ex.Source);
                    sb.AppendFormat(" 引发异常的方法： {0} " + "\n", ex.TargetSite);
                    sb.AppendFormat(" 异常堆栈信息： {0} " + "\n", ex.StackTrace);
                    sb.AppendFormat(" 异常消息： {0} " + "\n", ex.Message);
                    sb.Append("***************************************");
                }

                lock (_lock_log)
                {
                    if (!Directory.Exists(_basePath + "\\Log\\kz"))
                    {
                        Directory.CreateDirectory(_basePath + "\\Log\\kz");
                    }

                    string filePath = _basePath + "\\Log\\kz\\" + DateTime.Now.ToString("yyyy-MM-dd") + "Error.txt";


                    //将错误信息写到文件中
                    StreamWriter swr = null;
                    try
                    {
                        using (swr = new StreamWriter(filePath, true /*append*/, Encoding.UTF8))
                        {
                            swr.WriteLine("时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + message + ":" + (ex == null ? "" : sb.ToString()) + Environment.NewLine);
                        }


                        #region 删除指定个数
                        DirectoryInfo folder = new DirectoryInfo(_basePath + "\\Log\\kz");


                        // Only ".txt" files are counted, so the daily ".log" files written by Info
                        // are never removed here. Example: with seven error files, the two oldest
                        // by creation time are deleted.
                        List<FileInfo> files = folder.GetFiles("*.txt").OrderBy(p => p.CreationTime).ToList();  //取文件夹下的文件列表并按时间排序
                        if (files != null && files.Count > 5)  //如果文件个数大于5个
                        {
                            var deleteFileList = files.Take(files.Count - 5).ToList(); //取按时间排序后除去最新五个其它的文件列表

                            foreach (var f in deleteFileList)
                            {
                                f.Delete();
                            }
                        }
                        #endregion


                    }
                    finally
                    {
                        if (swr != null)
                        {
                            swr.Close();
                            swr = null;
                        }
                    }
                }

            }
            catch (Exception)
            {

            }
        }
    }
}
