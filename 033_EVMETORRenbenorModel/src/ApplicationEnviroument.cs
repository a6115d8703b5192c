/*
 * Holds one process-wide flag, IsDemo, as static state that starts false.
 */
namespace EVMETOR.Renbenor.Model 
{
    public class ApplicationEnviroument
    {
        public static bool IsDemo { get; set; }
    }
}
