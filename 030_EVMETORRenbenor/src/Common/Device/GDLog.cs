/*
 * Static holder for a weight-log call that takes one message string.
 */
namespace EVMETOR.Renbenor.Common.Device
{
    public static class GDLog
    {
        public static void WriteWeightLog(string strLog)
        {
        }
    }
}
