using System;
using log4net;

namespace JalviNo.Dinner.MobileShop.ClientService
{
    /// <summary>
    /// 移动POS客户端日志（log4net 的 Logger.Info）
    /// </summary>
    public static class ClientLogger
    {
        private static readonly ILog infolog = LogManager.GetLogger("Logger.Info");

        /// <summary>
        /// 全局日志（错误）
        /// </summary>
        public static readonly ILog global_logger = LogManager.GetLogger("Logger.Global");

        /// <summary>
        /// 记录INFO日志
        /// </summary>
        public static void Info(string message, Exception ex = null)
        {
            if (ex == null)
            {
                infolog.Info(message);
            }
            else
            {
                infolog.Info(message, ex);
            }
        }
    }
}
