/*
 * Appends one line per call to a daily log file in a Log\SwitchLog folder under the application
 * base directory, creating the folder when needed. Before each write, a file that has reached 5 MB
 * is copied to a backup whose name includes the time and is then deleted, so the append starts a
 * new file. Error joins a message and the exception text with a semicolon and writes them through
 * Log.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;


namespace EVMETOR.PGSwitch
{
    #region 全局的 日志记录
    public static class SLogger
    {
        public static void Log(string str)
        {
            //设置保存日志文件的目录
            string fileNameRootPath = string.Format(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "{0}", "Log\\\\SwitchLog");
            //设置保存日志文件的完整路径 
            string logFileName = string.Format("{0}\\{1}SwitchLog.log", fileNameRootPath, DateTime.Now.ToString("yyyyMMdd"));
            if (!Directory.Exists(fileNameRootPath))
            {
                Directory.CreateDirectory(fileNameRootPath);
            }
            //当日志文件已经存在，并且大于5M时，重命名原文件，并且生成新文件
            if (File.Exists(logFileName))
            {
                FileInfo ofile = new FileInfo(logFileName);
                // Bytes divided by 1048576 give megabytes; for example, 5,242,880 bytes gives 5.0
                // and triggers rollover.
                float _size = ofile.Length / 1048576.0F;
                if (_size >= 5)
                {
                    // The backup name adds the time to the millisecond, so a second rollover in
                    // the same minute gets its own backup.
                    string newFileName = string.Format("{0}\\{1}SwitchLog.log", fileNameRootPath, DateTime.Now.ToString("yyyyMMddHHmmssfff"));
                    File.Copy(logFileName, newFileName, true);    //为备份文件
                    File.Delete(logFileName);    //删除原文件
                }
            }

            // Append mode creates the file when it is missing, including right after a rollover.
            FileStream fs = File.Open(logFileName, FileMode.Append, FileAccess.Write);
            string Str = string.Empty;
            Str += str;

            StreamWriter sw2 = new StreamWriter(fs);
            sw2.Write(Str + "\r\n");
            sw2.Flush();
            // Closing the writer also closes the underlying FileStream.
            sw2.Close();
        }

        public static void Error(string str, Exception ex)
        {
            Log(str + ";" + ex.ToString());
        }
    }
    #endregion
}
