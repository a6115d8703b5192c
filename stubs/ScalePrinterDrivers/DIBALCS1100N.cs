// Stand-in for the message driver of the DIBAL CS-1100N scale (weighing, tare, zero and its label
// printer), a device: none is attached here, so every message fails (the driver answers 240 on
// success) and hands back no text. The command names are this stand-in's own.
namespace EVMETOR.FOOD.Device.Balance
{
    public static class DIBALCS1100N
    {
        public const string OpenDevices = "OpenDevices";
        public const string CloseDevices = "CloseDevices";
        public const string GetWeightData = "GetWeightData";
        public const string ZeroScale = "ZeroScale";
        public const string RemoveTare = "RemoveTare";
        public const string TarePlate = "TarePlate";
        /// <summary>Prints a label from a file; "FILE" is replaced by the file's path.</summary>
        public const string PrintBmpLabeler = "PrintBmpLabeler FILE";

        /// <summary>Starts the driver's connector program: not had here, so it does not start.</summary>
        public static bool RunScaleConnector(out string result)
        {
            result = "DIBAL CS-1100N connector not available";
            return false;
        }

        public static int SendMessage(string command, ref string result)
        {
            result = string.Empty;
            return 0;
        }
    }
}
