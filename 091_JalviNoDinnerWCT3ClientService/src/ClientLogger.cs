/*
 * Static wrapper that sends info, debug and error messages to the single log4net logger named
 * "Logger.Info", attaching an exception when one is given.
 */
using log4net;
using System;

namespace JalviNo.Dinner.WCT3.ClientService
{
    public static class ClientLogger
    {
        private static ILog infolog;
        /// <summary>
        /// Must run before any logging call; until then infolog is null and every method throws
        /// NullReferenceException.
        /// </summary>
        public static void Init()
        {
            infolog = LogManager.GetLogger("Logger.Info");
        }
        public static void Info(string message)
        {
            infolog.Info(message);
        }

        public static void Debug(string message, Exception ex = null)
        {
            if (ex == null)
                infolog.Debug(message);
            else
                infolog.Debug(message, ex);
        }
        public static void Error(string message, Exception ex = null)
        {
            if (ex == null)
                infolog.Error(message);
            else
                infolog.Error(message, ex);
        }
    }
}
