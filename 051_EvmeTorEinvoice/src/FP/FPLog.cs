/*
 * Appends timestamped lines to a UTF-8 text file for each day inside Config's data folder, and
 * creates the folder when needed. The lock allows only one thread in this process to write at a
 * time.
 */
using System;
using System.Text;
using System.IO;
namespace EvmeTor.Einvoice.FP
{
    public static class FPLog
    {
        private static object _lock_log = new object();

        /// <summary>
        /// 日志信息,写入txt
        /// </summary>
        /// <param name="message">日志信息</param>
        public static void Info(string message)
        {
            lock (_lock_log)
            {
                if (!Directory.Exists(Config.Instance._EInvoiceContentPath))
                {
                    Directory.CreateDirectory(Config.Instance._EInvoiceContentPath);
                }
                // Naming the file by yyyy-MM-dd starts a new log file each calendar day.
                string logPath = Path.Combine(Config.Instance._EInvoiceContentPath,DateTime.Now.ToString("yyyy-MM-dd") + ".txt");
                
                StreamWriter sw = null;
                try
                {
                    using (sw = new StreamWriter(logPath, true, Encoding.UTF8))
                    {
                        // The extra NewLine leaves a blank line between entries.
                        sw.WriteLine("--：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "   " + message + Environment.NewLine);
                    }
                }
                finally
                {
                    if (sw != null)
                    {
                        sw.Close();
                        sw = null;
                    }
                }
            }
        }


    }
}
