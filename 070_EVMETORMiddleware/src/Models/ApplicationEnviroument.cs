/*
 * Holds one process-wide flag saying whether the application runs in demo mode.
 */
namespace EVMETOR.Middleware.Models
{
    public class ApplicationEnviroument
    {
        public static bool IsDemo { get; set; }
    }
}
