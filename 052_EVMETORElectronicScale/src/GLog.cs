/*
 * Appends timestamped text to one log file per day under a ScaleLog folder beside the executable.
 * The exception overload appends the exception's type, message and stack trace, plus one level of
 * inner exception, after the caller's text and passes the result to the string overload, which
 * does all the file work. Errors while writing the file are caught and dropped, so a failed log
 * write does not reach the caller.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;

namespace EVMETOR.ElectronicScale
{
    public class GLog
    {
        /// <summary>
        /// 将异常记录到日志文件
        /// </summary>
        /// <param name="ex">异常</param>
        /// <param name="strLog">自定义日志文本</param>
        public static void WriteLog(Exception ex, string strLog)
        {
            if (string.IsNullOrEmpty(strLog))
            {
                strLog = string.Empty;
            }
            if (ex != null)
            {
                // Only the first inner exception is written; deeper ones are left out.
                strLog = strLog + Environment.NewLine + string.Format("异常类型：{0}\r\n异常消息：{1}\r\n异常信息：{2}\r\n", ex.GetType().Name, ex.Message, ex.StackTrace);

                if (ex.InnerException != null)
                {
                    strLog = strLog + Environment.NewLine + string.Format("InnerException异常类型：{0}\r\n异常消息：{1}\r\n异常信息：{2}\r\n", ex.InnerException.GetType().Name, ex.InnerException.Message, ex.InnerException.StackTrace);

                }
            }


            WriteLog(strLog);
        }

        /// <summary>
        /// 写日志信息
        /// </summary>
        /// <param name="strLog">自定义日志文本</param>
        public static void WriteLog(string strLog)
        {
            if (string.IsNullOrEmpty(strLog))
            {
                strLog = string.Empty;
            }

            // Despite its name this holds the full file path; the yyyyMMdd stamp starts a new file
            // each calendar day.
            string folder = Application.StartupPath + "\\ScaleLog" + "\\ScLog" + DateTime.Now.ToString("yyyyMMdd") + ".txt" ;

            FileStream fs = null;
            StreamWriter sw = null;
            try
            {
                string folderpath = folder.Substring(0, folder.LastIndexOf("\\"));
                if (!Directory.Exists(folderpath))
                {
                    Directory.CreateDirectory(folderpath);
                }

                if (System.IO.File.Exists(folder))
                {
                    // Any attribute set other than exactly Normal, such as ReadOnly, is reset to
                    // Normal so the append below can open the file.
                    if (System.IO.File.GetAttributes(folder) != FileAttributes.Normal)
                    {
                        System.IO.File.SetAttributes(folder, FileAttributes.Normal);
                    }
                        
                }
                // FileMode.Append creates the file when it is missing and writes at its end.
                fs = new FileStream(folder, FileMode.Append, FileAccess.Write);
                sw = new StreamWriter(fs);
                // Each call writes one entry prefixed with a millisecond timestamp; multi-line
                // text from the exception overload continues on the following lines without a
                // prefix.
                sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + strLog);
                sw.Close();
                fs.Close();
            }
            catch
            {
                // On any error the entry is lost; the writers are closed only to release the file
                // handle.
                if(sw!=null)
                    sw.Close();
                if (fs != null)
                    fs.Close();
            }
        }

        // 输出到日志文件
        public static void WriteErrorLog(string log, Exception e)
        {
            // Same as WriteLog(e, log) with the arguments in the other order.
            GLog.WriteLog(e, log);
        }
    }
}
