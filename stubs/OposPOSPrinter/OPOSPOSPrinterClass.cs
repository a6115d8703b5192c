// Stand-in for the OPOS POS printer control, a device driver: there is no OPOS printer here, so
// closing it only reports success (OPOS_SUCCESS = 0).
namespace OposPOSPrinter_1_11_Lib
{
    public class OPOSPOSPrinterClass
    {
        public int Close()
        {
            return 0;
        }
    }
}
