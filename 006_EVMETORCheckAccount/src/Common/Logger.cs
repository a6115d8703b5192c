/*
 * Appends timestamped messages to per-day info and error text files in an AccountLog folder under
 * the application's base directory.
 */
using System;

namespace EVMETOR.CheckAccount.Common
{
    public class Logger
    {
        /// <summary>
        /// Evaluated once when the class is first used, so the date in both file names stays fixed
        /// for the life of the process, even past midnight.
        /// </summary>
        static readonly string infoPath = AppDomain.CurrentDomain.BaseDirectory + @"AccountLog\info" + DateTime.Now.ToString("yyyyMMdd") + ".txt";
        static readonly string errorPath = AppDomain.CurrentDomain.BaseDirectory + @"AccountLog\error" + DateTime.Now.ToString("yyyyMMdd") + ".txt";

        public static void Info(string msg) {
            try
            {
                // Append mode, creating the AccountLog folder when missing, with any failure
                // swallowed, so logging never throws.
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(infoPath));
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(infoPath, true))
                {
                    // The timestamp follows the message directly, with no separator.
                    sw.WriteLine(msg + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                }
            }
            catch (Exception e) { }
        }

        public static void Error(string msg)
        {
            try
            {
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(errorPath));
                // Same steps as Info, but writing to the error file.
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(errorPath, true))
                {
                    sw.WriteLine(msg + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                }
            }
            catch (Exception e) { }
        }
    }
}
