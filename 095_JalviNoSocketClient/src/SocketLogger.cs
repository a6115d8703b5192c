/*
 * Wraps a log4net logger named "Client_log" behind one static Info method used across the client.
 */
using log4net;
using log4net.Config;

namespace JalviNo.SocketClient
{
    public class SocketLogger
    {
        private static ILog log = null;
        static SocketLogger()
        {
            // Resolved once, in the static constructor.
            log = LogManager.GetLogger("Client_log");
        }

        public static void Info(string msg)
        {
            log.Info(msg);
        }
    }
}
