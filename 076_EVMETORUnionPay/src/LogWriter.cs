/*
 * Appends text entries to one log file per calendar day in a UnionPayLog folder under the
 * application's base directory. WriteLog records a timestamped message and WriteErrLog a formatted
 * exception report. On each call, both take the same static lock, create or open the day's file
 * for appending, write UTF-8 bytes and close it. Errors while logging are caught and dropped
 * rather than raised to the caller.
 */
using System.IO;
using System.Text;

namespace EVMETOR.UnionPay
{
    internal class LogWriter
    {
        /// <summary>
        /// Both methods use this one lock, so entries from different threads of this process are
        /// written one at a time and do not interleave in the file.
        /// </summary>
        private static object lockFlag = new object();//操作本地txt文件的锁

        /// <summary>
        /// 记录运行提示
        /// </summary>
        /// <param name="msg"></param>
        public static void WriteLog(string msg, bool isBlock = false)
        {
            // A null or empty message writes nothing, not even a timestamp.
            if (!string.IsNullOrEmpty(msg))
            {
                lock (lockFlag)
                {
                    FileStream fs = null;
                    try
                    {
                        string Path = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "UnionPayLog");

                        // The date is read on each call, so an entry written just after midnight
                        // goes into the new day's file, named UnionPayLog_ followed by the
                        // eight-digit year, month and day.
                        string strFilePath = System.IO.Path.Combine(Path, "UnionPayLog_" + System.DateTime.Now.ToString("yyyyMMdd") + ".txt");
                        if (!Directory.Exists(Path))
                        {
                            Directory.CreateDirectory(Path);
                        }
                        if (!File.Exists(strFilePath))
                        {
                            fs = File.Create(strFilePath);
                        }
                        else
                        {
                            // Attributes are reset to Normal first, which clears a read-only flag
                            // so the file can still be opened for appending.
                            File.SetAttributes(strFilePath, FileAttributes.Normal);
                            fs = File.Open(strFilePath, FileMode.Append);
                        }
                        if (fs != null)
                        {
                            StringBuilder logStr = new StringBuilder();
                            logStr.Append("时间：");
                            // fff adds milliseconds, which tells apart entries written within the
                            // same second.
                            logStr.AppendLine(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff"));
                            logStr.AppendLine(msg);

                            // isBlock adds a dashed separator line after the message.
                            if (isBlock)
                            {
                                logStr.Append("----------------------------------\r\n");
                            }

                            // The bytes go straight to the FileStream, so no byte-order mark is
                            // written and the file holds only UTF-8 text.
                            byte[] data = Encoding.UTF8.GetBytes(logStr.ToString());
                            fs.Write(data, 0, data.Length);
                            fs.Flush();
                        }
                    }
                    catch (System.Exception ex)
                    {//操作日志的过程中不向上抛异常
                    }
                    finally
                    {
                        // Closing is wrapped in its own try, so an error while closing does not
                        // escape the method either.
                        try
                        {
                            if (fs != null)
                            {
                                fs.Close();
                                fs.Dispose();
                            }
                        }
                        catch (System.Exception ex)
                        {

                        }
                    }
                }
            }
        }


        /// <summary>
        /// 记录系统异常信息
        /// </summary>
        /// <param name="msg">手动拼接的异常信息</param>
        /// <param name="ex">异常信息</param>
        public static void WriteErrLog(string msg, System.Exception ex)
        {
            // Nothing is written when ex is null, even if msg has text; msg itself is optional and
            // is left out when empty.
            if (ex != null)
            {
                lock (lockFlag)
                {
                    FileStream fs = null;
                    try
                    {
                        string Path = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "UnionPayLog");

                        string strFilePath = System.IO.Path.Combine(Path, "UnionPayLog_" + System.DateTime.Now.ToString("yyyyMMdd") + ".txt");
                        if (!Directory.Exists(Path))
                        {
                            Directory.CreateDirectory(Path);
                        }
                        if (!File.Exists(strFilePath))
                        {
                            fs = File.Create(strFilePath);
                        }
                        else
                        {
                            File.SetAttributes(strFilePath, FileAttributes.Normal);
                            fs = File.Open(strFilePath, FileMode.Append);
                        }
                        if (fs != null)
                        {
                         
                            StringBuilder logStr = new StringBuilder();                        
                            if (!string.IsNullOrEmpty(msg))
                            {
                                logStr.AppendLine(msg);
                            }
                            // Each report has its sections in a fixed order: msg, time, exception
                            // type, message, method name, stack trace, then the inner exception
                            // sections. A heading is written even when its value is empty.
                            logStr.Append("出现时间：\r\n");
                            logStr.Append(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff"));
                            logStr.Append("\r\n异常类型：\r\n");
                            logStr.Append(ex.GetType().ToString());
                            logStr.Append("\r\n异常信息：\r\n");
                            if (!string.IsNullOrEmpty(ex.Message))
                            {
                                logStr.Append(ex.Message);
                            }
                            logStr.Append("\r\n异常方法：\r\n");
                            if (ex.TargetSite != null && !string.IsNullOrEmpty(ex.TargetSite.Name))
                            {
                                logStr.Append(ex.TargetSite.Name);
                            }
                            logStr.Append("\r\n异常堆栈：\r\n");
                            if (!string.IsNullOrEmpty(ex.StackTrace))
                            {
                                logStr.Append(ex.StackTrace);
                            }
                            // Only the direct inner exception is reported, without its type; inner
                            // exceptions nested deeper are not followed.
                            if (ex.InnerException != null)
                            {
                                logStr.Append("\r\n\r\nInnerException异常信息：\r\n");
                                if (!string.IsNullOrEmpty(ex.InnerException.Message))
                                {
                                    logStr.Append(ex.InnerException.Message);
                                }
                                logStr.Append("\r\nInnerException异常方法：\r\n");
                                if (ex.InnerException.TargetSite != null && !string.IsNullOrEmpty(ex.InnerException.TargetSite.Name))
                                {
                                    logStr.Append(ex.InnerException.TargetSite.Name);
                                }
                                logStr.Append("\r\nInnerException异常堆栈：\r\n");
                                if (!string.IsNullOrEmpty(ex.InnerException.StackTrace))
                                {
                                    logStr.Append(ex.InnerException.StackTrace);
                                }
                            }
                            // Every error report ends with a separator and a blank line, while in
                            // WriteLog the separator is optional.
                            logStr.Append("\r\n----------------------------------\r\n\r\n");
                            byte[] data = Encoding.UTF8.GetBytes(logStr.ToString());
                            fs.Write(data, 0, data.Length);
                            fs.Flush();
                        }
                    }
                    catch (System.Exception e)
                    {//操作日志的过程中不向上抛异常
                    }
                    finally
                    {
                        try
                        {
                            if (fs != null)
                            {
                                fs.Close();
                                fs.Dispose();
                            }
                        }
                        catch (System.Exception e)
                        {

                        }
                    }
                }
            }
        }
    }
}
