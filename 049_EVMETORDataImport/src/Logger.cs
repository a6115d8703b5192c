/*
 * Puts two log4net loggers behind static methods. Warn, Error and Fatal write through the logger
 * named ErrorAppender, and Debug and Info write through the one named DebugAppender. The static
 * constructor runs the first time any member is used: it fetches both loggers and then loads
 * l4n.config from the application base folder.
 */
using System;
using System.IO;
using log4net;

namespace EVMETOR.DataImport
{
    /// <summary>
    /// 日志
    /// </summary>
    public static class Logger
    {
        /// <summary>
        /// 03.成员：错误日志
        /// </summary>
        public static readonly ILog _errorlogger;
        /// <summary>
        /// 04.成员：调试日志
        /// </summary>
        public static readonly ILog _debugLogger;

        /// <summary>
        /// 05.构造函数
        /// </summary>
        static Logger()
        {
            _errorlogger = log4net.LogManager.GetLogger("ErrorAppender");
            _debugLogger = log4net.LogManager.GetLogger("DebugAppender");

            FileInfo configFile = new FileInfo(Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "l4n.config"));

            // ConfigureAndWatch also reloads the settings whenever l4n.config changes while the
            // program runs.
            log4net.Config.XmlConfigurator.ConfigureAndWatch(configFile);
        }

        public static void Warn(string msg, Exception ex = null)
        {
            _errorlogger.Warn(msg, ex);
        }


        /// <summary>
        /// 错误日志
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="ex"></param>
        public static void Error(string msg, Exception ex = null)
        {
            _errorlogger.Error(msg, ex);
        }

        /// <summary>
        /// 输出错误日志
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="msg"></param>
        public static void Error(Exception ex, string msg = "")
        {
            // A call with only an exception, Error(ex), binds to this overload and logs that
            // exception under an empty message.
            _errorlogger.Error(msg, ex);
        }

        /// <summary>
        /// 输出致命错误日志
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="msg"></param>
        public static void Fatal(Exception ex, string msg = "")
        {
            _errorlogger.Fatal(msg, ex);
        }

        public static void Debug(string msg, Exception ex = null)
        {
            // Unlike Info, Debug also accepts an optional exception.
            _debugLogger.Debug(msg, ex);
        }

        public static void Info(string msg)
        {
            _debugLogger.Info(msg);
        }
    }
}
