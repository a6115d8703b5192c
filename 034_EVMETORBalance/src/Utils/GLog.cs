/*
 * Appends timestamped lines to a per-day file named yyyy-MM-ddBalanceLog.log in a BalanceLog
 * folder under the startup path. It returns false only when the text is empty after
 * SIString.TryStr and Trim. I/O failures are swallowed and still return true.
 */
namespace EVMETOR.Balance.Utils
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    public static class GLog
    {
        public static bool WriteBalanceLog(string strLog)
        {
            strLog = SIString.TryStr(strLog).Trim();
            if (strLog == string.Empty)
            {
                return false;
            }
            FileStream stream = null;
            StreamWriter writer = null;
            try
            {
                string path = Path.Combine(Application.StartupPath, "BalanceLog");
                string file = Path.Combine(path, DateTime.Now.ToString("yyyy-MM-dd") + "BalanceLog.log");
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                // Each call opens the file in append mode, creating it if absent, and closes it
                // again, so no handle stays open between calls.
                stream = new FileStream(file, FileMode.Append, FileAccess.Write);
                writer = new StreamWriter(stream);
                writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + strLog);
                writer.Close();
                stream.Close();
            }
            catch
            {
                // On failure, whichever of the writer and stream were opened are closed and the
                // exception is discarded.
                if (writer != null)
                {
                    writer.Close();
                }
                if (stream != null)
                {
                    stream.Close();
                }
            }
            return true;
        }
    }
}
