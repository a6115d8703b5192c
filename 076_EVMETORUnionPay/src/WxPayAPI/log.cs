/*
 * Writes timestamped log lines to the console, filtered by the log level from
 * WxPayConfig.GetConfig(). Debug writes at level 3 or above, Info at 2 or above, and Error at 1 or
 * above, and all three format their lines through WriteLog. The configuration is fetched again on
 * every call.
 */
using System;
using System.Web;

namespace WxPayAPI
{
    /// <summary>
    /// 微信支付API日志类
    /// </summary>
    public class Log
    {
        public Log()
        {

        }

        /// <summary>
        /// 调试日志
        /// </summary>
        /// <param name="className">类名</param>
        /// <param name="content">日志内容</param>
        public static void Debug(string className, string content)
        {
            if(WxPayConfig.GetConfig().GetLogLevel() >= 3)
            {
                WriteLog("DEBUG", className, content);
            }
        }

        /// <summary>
        /// 普通日志
        /// </summary>
        /// <param name="className">类名</param>
        /// <param name="content">日志内容</param>
        public static void Info(string className, string content)
        {
            if (WxPayConfig.GetConfig().GetLogLevel() >= 2)
            {
                WriteLog("INFO", className, content);
            }
        }

        /// <summary>
        /// 错误日志
        /// </summary>
        /// <param name="className">类名</param>
        /// <param name="content">日志内容</param>
        public static void Error(string className, string content)
        {
            // At level 0 or below, even errors are suppressed.
            if (WxPayConfig.GetConfig().GetLogLevel() >= 1)
            {
                WriteLog("ERROR", className, content);
            }
        }

        protected static void WriteLog(string type, string className, string content)
        {
            string timeLine, text;
            // Local time, including milliseconds.
            timeLine = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            // Produces lines of the form "<time> ERROR <className>: <content>".
            text = timeLine + " " + type + " " + className + ": " + content;
            Console.WriteLine(text);
        }
    }
}
