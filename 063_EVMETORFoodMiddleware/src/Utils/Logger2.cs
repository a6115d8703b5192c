using EVMETOR.Middleware;

namespace EVMETOR.Food.Middleware.Utils
{
    /// <summary>
    /// 总部中间件日志:写入程序目录下的日志文件(由EVMETOR.Middleware.Logger完成)
    /// </summary>
    public static class Logger2
    {
        /// <summary>
        /// 错误日志
        /// </summary>
        public static void Error(string msg)
        {
            Logger.LogError(msg);
        }

        /// <summary>
        /// 金额加解密日志
        /// </summary>
        public static void LogSIEncrypt(string msg)
        {
            if (string.IsNullOrWhiteSpace(msg))
                return;
            Logger.LogBase(msg, "siencrypt", "siencrypt", 60);
        }
    }
}
