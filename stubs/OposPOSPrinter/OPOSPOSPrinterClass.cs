// Stand-in for the OPOS POS printer control, a device driver: there is no OPOS printer here, so
// opening, claiming and printing report that the device does not exist (OPOS_E_NOEXIST = 109) and
// closing only reports success (OPOS_SUCCESS = 0).
namespace OposPOSPrinter_1_11_Lib
{
    public class OPOSPOSPrinterClass
    {
        private const int OPOS_E_NOEXIST = 109;

        public bool DeviceEnabled { get; set; }

        public int Open(string deviceName)
        {
            return OPOS_E_NOEXIST;
        }

        public int ClaimDevice(int timeout)
        {
            return OPOS_E_NOEXIST;
        }

        public int TransactionPrint(int station, int control)
        {
            return OPOS_E_NOEXIST;
        }

        public int PrintNormal(int station, string data)
        {
            return OPOS_E_NOEXIST;
        }

        public int PrintBitmap(int station, string fileName, int width, int alignment)
        {
            return OPOS_E_NOEXIST;
        }

        public int Close()
        {
            return 0;
        }
    }
}
