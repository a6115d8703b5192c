/*
 * Holds process-wide static settings and helpers for the hardware layer: card password and flag
 * properties, a daily text log that rolls over by size, read and write access to a
 * hidden-parameter INI file, and conversion of 64-bit integers to base-62 and base-58 strings. Log
 * serializes its writers with one private lock and catches every exception, so it does not throw
 * to its caller. Both INI helpers target Data\HidePara.ini under the application base directory.
 * The methods read none of the static properties, so they can be called in any order.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using EVMETOR.Core.Utils;

namespace EVMETOR.Hardware
{
    public static class Config
    {
        public static bool IsBreakReadCard { get; set; }

        /// <summary>
        /// Shared settings that other code reads and writes; this class only stores them and uses
        /// none of them itself.
        /// </summary>
        public static string CardPassWord { get; set; }
        public static string CardPassWordForZ7 { get; set; }
        public static string CardPassWordForTD { get; set; }
        /// <summary>
        /// Guards the whole check, roll over and append sequence, so two threads cannot copy,
        /// delete and append the same file at the same time.
        /// </summary>
        private static object _lock_log = new object();
        /// <summary>
        /// Appends str to a file named with the current day as yyyyMMdd followed by PrintLog.log.
        /// Each entry is a dashed line with the current time, then str, then CRLF. Any failure is
        /// caught, and the message and exception text go to a fixed fallback file on drive C.
        /// </summary>
        public static void Log(string str)
        {
            try
            {
                lock (_lock_log)
                {

                    string dir = string.Format(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "{0}", "Log");
                    string path = string.Format("{0}\\{1}PrintLog.log", dir, DateTime.Now.ToString("yyyyMMdd"));
                    // Creates the folder on first use, because opening a file in Append mode
                    // creates the file but not a missing directory.
                    if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);

                    // Rollover starts at 5 × 1048576 = 5,242,880 bytes. The full file is copied to
                    // a name stamped to the millisecond and then deleted, so the append below
                    // starts a new file. A second rollover in the same minute keeps the earlier copy.
                    if (File.Exists(path))
                    {
                        //先判断文件的大小，再判断是否需要重新创建文件
                        FileInfo fs = new FileInfo(path);
                        //如果当前文件已经超过了5M，则重命名当前文件为“xx.date.log”
                        //否则往当前文件继续写入
                        ////byte---->KB---->MB
                        ///1KB=1024Byte
                        ///1MB=1024KB
                        ////Length/1048576
                        ////1MB=1024*1024Byte=1048576
                        if ((fs.Length / 1048576.0f) >= 5)
                        {
                            string path1 = string.Format("{0}\\{1}PrintLog.log", dir, DateTime.Now.ToString("yyyyMMddHHmmssfff"));
                            File.Copy(path, path1, true);
                            File.Delete(path);
                        }
                    }


                    // Append mode creates the file when the rollover has just deleted it or a new
                    // day has started, and positions writes at the end.
                    using (FileStream fs1 = File.Open(path, FileMode.Append, FileAccess.Write))
                    {

                    string msg = "--------------------------------" + DateTime.Now.ToString() + "\r\n";
                    msg += str;


                    // Closing the writer also closes fs1, so the using block finds the stream
                    // already closed when it disposes it.
                    StreamWriter m_streamWriter = new StreamWriter(fs1);
                    m_streamWriter.Write(msg + "\r\n");
                    m_streamWriter.Flush();
                    m_streamWriter.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                try
                {
                    // This is the last-resort record. The empty catch below drops even this
                    // failure, so Log never throws.
                    File.AppendAllText("C:\\xskerror.log", DateTime.Now.ToString() +"  "+ str+ "\r\n记录打印日志异常： " + ex.ToString() + "\r\n");
                }
                catch { }
            }
        }

        public static decimal LastValue { get; set; }

        public static bool IsInitPS1XPrice { get; set; }


        #region 通用参数

        /// <summary>
        /// Reads paraid from the given section of Data\HidePara.ini under the base directory,
        /// passing defaultval through to IniFileHelper.
        /// </summary>
        public static string GetHideParaValue(string paraid, string defaultval = "", string section = "para")
        {
            return IniFileHelper.GetLocalSysParam(section, paraid, defaultval, AppDomain.CurrentDomain.BaseDirectory + "\\Data\\HidePara.ini");
        }
        /// <summary>
        /// Writes to the same file and default section that GetHideParaValue reads. A Get with the
        /// same section and paraid therefore sees this value.
        /// </summary>
        public static void SetHideParaValue(string paraid, string value, string section = "para")
        {
            IniFileHelper.SetLocalSysParam(section , paraid, value, AppDomain.CurrentDomain.BaseDirectory + "\\Data\\HidePara.ini");
        }

        #endregion

        #region  展览码

        /// <summary>
        /// 数字转62进制
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ToBase62(Int64 value)
        {
            // A digit's value is its index: 0-9 are 0 to 9, a-z are 10 to 35, and A-Z are 36 to
            // 61.
            const string digits = "0123456789"
                + "abcdefghijklmnopqrstuvwxyz"
                + "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            StringBuilder buffer = new StringBuilder();
            // Zero needs this case because the loop below emits nothing for it.
            if (value == 0)
                return "0";
            // Takes the least significant digit first and inserts it at the front. For 125, the
            // remainder 1 gives '1', then 2 gives '2', so the result is "21".
            while (value > 0)
            {
                int digit = (int)(value % 62);
                buffer.Insert(0, digits[digit]);
                value /= 62;
            }
            return buffer.ToString();
        }

        /// <summary>
        /// 数字转58进制
        /// </summary>
        /// <param name="decimalNumber"></param>
        /// <returns></returns>
        public static string ToBase58(long decimalNumber)
        {
            var alphanumeric = "123456789abcdefghijkmnopqrstuvwxyzABCDEFGHJKLMNPQRSTUVWXYZ";
            string returnValue = "";
            // Builds the digits least significant first by prepending each one. For 100, the
            // remainder 42 gives 'J', then 1 gives '2', so the result is "2J".
            while (decimalNumber > 0)
            {
                var remainder = (int)(decimalNumber % 58);
                decimalNumber /= 58;
                returnValue = alphanumeric[remainder].ToString() + returnValue;
            }
            return returnValue;
        }

        #endregion
    }
}
