/*
 * Appends timestamped text entries and exception reports to per-day UTF-8 text files in a VoiceLog
 * folder under the application base directory. All three writers share one lock and build the
 * whole entry in a StringBuilder. Each then opens the day's file, writes the bytes in one call,
 * flushes and closes it, so callers in this process never interleave partial entries. WriteLog and
 * WriteInfoLog share the VoiceLog_ file while WriteErrLog uses VoiceErrLog_, and each failure
 * inside a writer is swallowed so logging does not throw into the caller.
 */
using System;
using System.IO;
using System.Text;

namespace VoiceManagerForPB
{
    /// <summary>
    /// 日志
    /// </summary>
    class LogWriter
    {
        #region 写本地日志
        /// <summary>
        /// Single monitor shared by all three writers, so a plain entry and an error report are
        /// also never written at the same moment.
        /// </summary>
        private static object lockFlag = new object();
        /// <summary>
        /// Null or empty messages are skipped; with isBlock true a dashed separator line follows
        /// the message, so the caller decides whether this entry closes a group.
        /// </summary>
        public static void WriteLog(string msg, bool isBlock = false)
        {
            if (string.IsNullOrEmpty(msg))
                return;

            lock (lockFlag)
            {
                // Declared outside the try so the finally block can close a stream that was opened
                // before a later step failed.
                FileStream fs = null;
                try
                {
                    string dirPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VoiceLog");
                    // One file per local calendar day: the yyyyMMdd stamp is taken at each call,
                    // so an entry written after midnight goes to a new file.
                    string filePath = Path.Combine(dirPath, "VoiceLog_" + DateTime.Now.ToString("yyyyMMdd") + ".txt");
                    if (!Directory.Exists(dirPath))
                    {
                        Directory.CreateDirectory(dirPath);
                    }
                    //本地日志文件不存在则创建
                    if (!File.Exists(filePath))
                    {
                        fs = File.Create(filePath);
                    }
                    else
                    {
                        // Resets attributes such as read-only first, since opening a read-only
                        // file for writing would fail.
                        File.SetAttributes(filePath, FileAttributes.Normal);
                        // Append mode positions at the end of the file, so earlier entries are
                        // kept; File.Create above is reached only when the file is missing, so it
                        // never truncates existing entries.
                        fs = File.Open(filePath, FileMode.Append);
                    }
                    if (fs != null)
                    {
                        StringBuilder log = new StringBuilder();
                        log.Append("时间：");
                        // The fff part adds milliseconds, which tells apart entries written within
                        // the same second.
                        log.AppendLine(string.Format("{0:yyyy-MM-dd HH:mm:ss fff}", DateTime.Now));
                        log.AppendLine(msg);
                        if (isBlock)
                        {
                            log.Append("----------------------------------" + "\r\n");
                        }
                        // Encoding.GetBytes emits no byte-order mark, so a new file and an
                        // appended one both hold plain UTF-8 bytes.
                        byte[] bytes = Encoding.UTF8.GetBytes(log.ToString());
                        fs.Write(bytes, 0, bytes.Length);
                        fs.Flush();
                    }
                }
                catch (Exception)
                {
                    //忽略日志出错
                }
                finally
                {
                    //关闭文件
                    try
                    {
                        // Runs after success and failure alike; its own try keeps a close error
                        // from escaping the method.
                        if (fs != null)
                        {
                            fs.Close();
                            fs.Dispose();
                        }
                    }
                    catch (Exception) { }
                }
            }
        }
        #endregion

        #region 写本地错误日志
        /// <summary>
        /// 记录一行错误日志
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="ex"></param>
        public static void WriteErrLog(string msg, Exception ex)
        {
            // Nothing is written without an exception; msg is optional and, when present, is
            // placed above the report.
            if (ex == null)
                return;

            lock (lockFlag)
            {
                FileStream fs = null;
                try
                {
                    string dirPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VoiceLog");
                    // Reports go to a separate VoiceErrLog_ file for the same day, still under the
                    // shared lock.
                    string filePath = Path.Combine(dirPath, "VoiceErrLog_" + DateTime.Now.ToString("yyyyMMdd") + ".txt");
                    if (!Directory.Exists(dirPath))
                    {
                        Directory.CreateDirectory(dirPath);
                    }
                    //本地日志文件不存在则创建
                    if (!File.Exists(filePath))
                    {
                        fs = File.Create(filePath);
                    }
                    else
                    {
                        File.SetAttributes(filePath, FileAttributes.Normal);
                        fs = File.Open(filePath, FileMode.Append);
                    }
                    if (fs != null)
                    {
                        StringBuilder log = new StringBuilder();
                        if (!string.IsNullOrEmpty(msg))
                        {
                            log.AppendLine(msg);
                        }
                        // Each section is a label line followed by its value; a missing value
                        // leaves the label with an empty value, so every report keeps the same
                        // layout.
                        log.Append("出现时间：\r\n");
                        log.Append(string.Format("{0:yyyy-MM-dd HH:mm:ss fff}", DateTime.Now));
                        log.Append("\r\n异常类型：\r\n");
                        log.Append(ex.GetType().ToString());
                        log.Append("\r\n异常信息：\r\n");
                        if (!string.IsNullOrEmpty(ex.Message))
                        {
                            log.Append(ex.Message);
                        }
                        log.Append("\r\n异常方法：\r\n");
                        // TargetSite can be null, so it is checked before its Name is read.
                        if (ex.TargetSite != null && !string.IsNullOrEmpty(ex.TargetSite.Name))
                        {
                            log.Append(ex.TargetSite.Name);
                        }
                        log.Append("\r\n异常堆栈：\r\n");
                        if (!string.IsNullOrEmpty(ex.StackTrace))
                        {
                            log.Append(ex.StackTrace);
                        }
                        // Only the first inner exception is reported, without its type; deeper
                        // InnerException levels are not walked.
                        if (ex.InnerException != null)
                        {
                            log.Append("\r\n\r\nInnerException异常信息：");
                            log.Append("\r\n");
                            if (!string.IsNullOrEmpty(ex.InnerException.Message))
                            {
                                log.Append(ex.InnerException.Message);
                            }
                            log.Append("\r\nInnerException异常方法：");
                            log.Append("\r\n");
                            if (ex.InnerException.TargetSite != null && !string.IsNullOrEmpty(ex.InnerException.TargetSite.Name))
                            {
                                log.Append(ex.InnerException.TargetSite.Name);
                            }
                            log.Append("\r\nInnerException异常堆栈：");
                            log.Append("\r\n");
                            if (!string.IsNullOrEmpty(ex.InnerException.StackTrace))
                            {
                                log.Append(ex.InnerException.StackTrace);
                            }
                        }

                        // A separator plus a blank line ends every report, so consecutive reports
                        // are visibly split.
                        log.Append("\r\n----------------------------------" + "\r\n\r\n");
                        byte[] bytes = Encoding.UTF8.GetBytes(log.ToString());
                        fs.Write(bytes, 0, bytes.Length);
                        fs.Flush();
                    }
                }
                catch (Exception)
                {
                    //忽略日志出错
                }
                finally
                {
                    //关闭文件
                    try
                    {
                        if (fs != null)
                        {
                            fs.Close();
                            fs.Dispose();
                        }
                    }
                    catch (Exception) { }
                }
            }
        }
        #endregion

        #region 记录一般日志
        /// <summary>
        /// Works like WriteLog with isBlock true, except that a null or empty message is not
        /// skipped and yields a timestamp, an empty line and the separator.
        /// </summary>
        public static void WriteInfoLog(string msg)
        {
            lock (lockFlag)
            {
                FileStream fs = null;
                try
                {
                    string dirPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VoiceLog");
                    // Same VoiceLog_ file as WriteLog, so both kinds of entries appear together in
                    // time order.
                    string filePath = Path.Combine(dirPath, "VoiceLog_" + DateTime.Now.ToString("yyyyMMdd") + ".txt");
                    if (!Directory.Exists(dirPath))
                    {
                        Directory.CreateDirectory(dirPath);
                    }
                    if (!File.Exists(filePath))
                    {
                        fs = File.Create(filePath);
                    }
                    else
                    {
                        File.SetAttributes(filePath, FileAttributes.Normal);
                        fs = File.Open(filePath, FileMode.Append);
                    }
                    if (fs != null)
                    {
                        StringBuilder log = new StringBuilder();
                        log.Append("时间：");
                        log.AppendLine(string.Format("{0:yyyy-MM-dd HH:mm:ss fff}", DateTime.Now));
                        log.AppendLine(msg);
                        log.Append("----------------------------------" + "\r\n");
                        byte[] bytes = Encoding.UTF8.GetBytes(log.ToString());
                        fs.Write(bytes, 0, bytes.Length);
                        fs.Flush();
                    }
                }
                catch (Exception)
                {
                    //忽略日志出错
                }
                finally
                {
                    //关闭文件
                    try
                    {
                        if (fs != null)
                        {
                            fs.Close();
                            fs.Dispose();
                        }
                    }
                    catch (Exception) { }
                }
            }
        }
        #endregion

	}
}
