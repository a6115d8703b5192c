using System;
using System.Linq;
using System.IO;

namespace EVMETOR.WCTQueuingNumServices
{
    /// <summary>
    /// Appends timestamped entries to a per-day log file under the WctQLog folder of the
    /// application base directory.
    /// </summary>
    public class LoggerHelper
    {
        private static object _lock_log = new object();
        /// <summary>
        /// 记录普通日志信息
        /// </summary>
        /// <param name="str">描述内容</param>
        public static void LogInfo(string str)
        {
            // The shared lock serializes callers across threads so size checks, rotation and
            // appends never interleave within this process.
            lock (_lock_log)
            {
                string newPath = string.Format(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "{0}", @"WctQLog\");

                string path = string.Format(@"{0}\{1}Log.log", newPath, DateTime.Now.ToString("yyyyMMdd"));
                //判断文件夹是否存在，不存在则创建
                if (Directory.Exists(newPath) == false)
                {
                    Directory.CreateDirectory(newPath);
                }

                // At 5 MB or more the day's file is copied to a time-stamped name and deleted,
                // so the next write starts it afresh.
                if (File.Exists(path) && new FileInfo(path).Length / 1024f / 1024f >= 5)// 大于5MB
                {
                    // The stamp runs to the millisecond, so a second rotation within the same
                    // minute keeps the earlier backup.
                    string renbenorPath = string.Format(@"{0}\{1}Log.log", newPath, DateTime.Now.ToString("yyyyMMddHHmmssfff"));
                    File.Copy(path, renbenorPath, true);
                    File.Delete(path);
                }
                using (FileStream fr = File.Open(path, System.IO.FileMode.Append, System.IO.FileAccess.Write))
                {
                    string data = "--------------------------------" + DateTime.Now.ToString() + "\r\n";
                    data += str;
                    using (StreamWriter sw = new StreamWriter(fr))
                    {
                        sw.Write(data + "\r\n");
                        sw.Flush();
                        sw.Close();
                    }
                }
            }
        }
        /// <summary>
        /// 记录异常日志信息
        /// </summary>
        public static void ErrorLog(string str, Exception ex)
        {
            LogInfo(str + ":" + ex.ToString());
        }
    }
}
