namespace EVMETOR.Host.Protector
{
    using System;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// Appends timestamped lines to per-day info and error files under Log\protector in the
    /// application folder, and keeps that folder small. Info and Error follow the same steps with
    /// different file suffixes: ensure the folder exists, move a day's file out once it reaches 5
    /// MB, append the line, then delete the oldest files beyond six. Every failure is swallowed, so
    /// logging never throws to callers.
    /// </summary>
    public static class PLogger
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public static void Init() { }

        /// <summary>
        /// 写入普通日志消息
        /// </summary>
        /// <param name="str">日志消息</param>
        public static void Info(string str)
        {
            try
            {
                // Directory.CreateDirectory returns without error when the folder already exists,
                // so this runs on every write.
                if (!File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", "protector"))) Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", "protector"));
                string fileName = string.Format("{0}\\{1}info.log", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", "protector"), DateTime.Now.ToString("yyyyMMdd"));
                // Size is measured in MiB. A file of 5,242,880 bytes gives 5.0, so it is copied to
                // the application folder, overwriting any earlier copy for that day, then deleted
                // so a new file starts.
                if (File.Exists(fileName) && new FileInfo(fileName).Length / 1048576.0f >= 5.0f)
                {
                    string destFileName = string.Format("{0}\\{1}info.log", AppDomain.CurrentDomain.BaseDirectory, DateTime.Now.ToString("yyyyMMdd"));
                    File.Copy(fileName, destFileName, true);
                    File.Delete(fileName);
                }
                // Disposing the StreamWriter below also closes this stream.
                FileStream filestream = File.Open(fileName, FileMode.Append, FileAccess.Write);
                string msg = DateTime.Now.ToString() + "  ";
                msg += str;
                using (StreamWriter write = new StreamWriter(filestream))
                {
                    write.Write(msg + "\r\n");
                    write.Flush(); write.Close();
                }
            }
            catch{}
            DirectoryInfo logDir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "\\" + "Log\\protector");
            try
            {
                // Files are sorted oldest first by creation time, so with nine matching files
                // Take(3) deletes the three oldest and six remain. The pattern match is
                // case-insensitive on Windows, so it finds the .log files written above.
                var currentfileCount = logDir.GetFiles("*info.Log").OrderBy(p => p.CreationTime).ToList();
                if (currentfileCount != null && currentfileCount.Count > 6)
                {
                    foreach (var item in currentfileCount.Take(currentfileCount.Count - 6).ToList())
                    {
                        item.Delete();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// 写入错误日志消息
        /// </summary>
        /// <param name="str">错误消息</param>
        public static void Error(string str)
        {
            try
            {
                if (!File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", "protector"))) Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", "protector"));
                // Same layout as Info with an error.log suffix, so the two kinds are rotated and
                // pruned separately.
                string fileName = string.Format("{0}\\{1}error.log", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", "protector"), DateTime.Now.ToString("yyyyMMdd"));
                if (File.Exists(fileName) && new FileInfo(fileName).Length / 1048576.0f >= 5.0f)
                {
                    string destFileName = string.Format("{0}\\{1}error.log", AppDomain.CurrentDomain.BaseDirectory, DateTime.Now.ToString("yyyyMMdd"));
                    File.Copy(fileName, destFileName, true);
                    File.Delete(fileName);
                }

                FileStream filestream = File.Open(fileName, FileMode.Append, FileAccess.Write);
                string msg = DateTime.Now.ToString() + "  ";
                msg += str;
                using (StreamWriter write = new StreamWriter(filestream))
                {
                    write.Write(msg + "\r\n");
                    write.Flush(); write.Close();
                }
            }
            catch{}
            DirectoryInfo logDir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "\\" + "Log\\protector");
            try
            {
                var currentfileCount = logDir.GetFiles("*error.Log").OrderBy(p => p.CreationTime).ToList();
                if (currentfileCount != null && currentfileCount.Count > 6)
                {
                    foreach (var item in currentfileCount.Take(currentfileCount.Count - 6).ToList())
                    {
                        item.Delete();
                    }
                }
            }
            catch { }
        }
    }
}
