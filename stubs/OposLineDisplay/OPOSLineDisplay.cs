// Stand-in for the OPOS line display control, a device driver: there is no OPOS display here, so
// opening it answers OPOS_E_NOEXIST (109) and the other calls OPOS_E_CLOSED (101); closing
// reports success (OPOS_SUCCESS = 0).
namespace OposLineDisplay_1_11_Lib
{
    public interface OPOSLineDisplay
    {
        bool DeviceEnabled { get; set; }
        int Open(string DeviceName);
        int ClaimDevice(int Timeout);
        int ClearText();
        int DisplayTextAt(int Row, int Column, string Data, int Attribute);
        int Close();
    }

    public class OPOSLineDisplayClass : OPOSLineDisplay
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

        public int ClearText()
        {
            return 101;
        }

        public int DisplayTextAt(int Row, int Column, string Data, int Attribute)
        {
            return 101;
        }

        public int Close()
        {
            return 0;
        }
    }
}
