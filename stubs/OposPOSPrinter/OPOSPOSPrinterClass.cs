// Stand-in for the OPOS POS printer control, a device driver: there is no OPOS printer here, so
// opening it answers OPOS_E_NOEXIST (109), claiming and printing OPOS_E_CLOSED (101), and closing
// reports success (OPOS_SUCCESS = 0).
namespace OposPOSPrinter_1_11_Lib
{
    public class OPOSPOSPrinterClass
    {
        public bool DeviceEnabled { get; set; }

        public int Open(string DeviceName)
        {
            return 109;
        }

        public int ClaimDevice(int Timeout)
        {
            return 101;
        }

        public int TransactionPrint(int Station, int Control)
        {
            return 101;
        }

        public int PrintNormal(int Station, string Data)
        {
            return 101;
        }

        public int PrintBitmap(int Station, string FileName, int Width, int Alignment)
        {
            return 101;
        }

        public int Close()
        {
            return 0;
        }
    }
}
