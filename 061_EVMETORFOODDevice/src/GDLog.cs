/*
 * Appends a time-stamped line to a daily file under the application's log folder, but only when a
 * DeviceLog.txt marker exists in the startup folder or the caller forces logging.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace EVMETOR.FOOD.Device
{
    public static class GDLog
    {
        /// <summary>
        /// 写日志，并自动判断是否写日志。
        /// </summary>
        /// <param name="logIt">是否强制写日志</param>
        /// <param name="strLog">日记内容</param>
        public static void WriteLog(bool logIt, string strLog)
        {
            
            // Only an exact empty string is skipped; a null message is not equal to it and is
            // written as a bare timestamp.
            if (strLog == string.Empty) return;
            if (File.Exists(Application.StartupPath + "\\DeviceLog.txt") || logIt)
            {
                // One file per day, named Device followed by the current date as yyyyMMdd.
                string LogFile = Application.StartupPath + "\\log\\Device" + System.DateTime.Now.ToString("yyyyMMdd") + ".txt";
                FileStream fileStream = null;
                StreamWriter streamWriter = null;
                try
                {
                    // Everything before the last backslash is the log folder, which is created on
                    // first use.
                    string LogPath = LogFile.Substring(0, LogFile.LastIndexOf("\\"));
                    if (!Directory.Exists(LogPath))
                    {
                        Directory.CreateDirectory(LogPath);
                    }
                    fileStream = new FileStream(LogFile, FileMode.Append, FileAccess.Write);
                    streamWriter = new StreamWriter(fileStream);
                    streamWriter.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + strLog);
                    streamWriter.Close();
                    fileStream.Close();
                }
                catch
                {
                    if (streamWriter != null)
                        streamWriter.Close();
                    if (fileStream != null)
                        fileStream.Close();
                }
            }
        }
    }
}
