/*
 * Configures log4net once from l4n.config, on first use of Logger, watching that file for edits;
 * Instance then returns the logger named for the Logger type itself.
 */
using log4net;
using System.IO;
using System.Reflection;

namespace EVMETOR.Renbenor.Common.Utils
{
    public static class Logger
    {
        static Logger()
        {
            log4net.Config.XmlConfigurator.ConfigureAndWatch(new FileInfo("l4n.config"));
        }

        public static ILog Instance
        {
            get
            {
                return LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
            }
        }
    }
}
