// Stand-in for the drivers of the printers built into label scales, which are devices: no such
// printer is attached here, so opening reports failure (-1), text, feed and cut calls print
// nothing, the weighing board (AD) port of a scale does not open, and weighing, zero, tare and the
// scale's own display report failure (-1).
using System.Text;

namespace EVMETOR.Hardware.Balance
{
    /// <summary>
    /// The weighing calls' status: SISMART_OK when the scale answered. No scale here answers.
    /// </summary>
    public static class SIWeighing
    {
        public const int SISMART_OK = 0;
    }

    public static class ZKYT
    {
        /// <summary>Whether the scale's driver was opened: no scale attached, never.</summary>
        public static bool IsInit { get { return false; } }
        public static int PostCommand(string command) { return -1; }
        /// <summary>Weighing calls (standard reading, zero, tare): no scale attached.</summary>
        public static int read_standard(byte[] buffer) { return -1; }
        public static int send_zero() { return -1; }
        public static int send_tare(StringBuilder tare) { return -1; }
        public static int OpenPrinter() { return -1; }
        public static int ClosePrinterEx() { return 0; }
        public static int BeginPrint() { return -1; }
        public static int PrintText(StringBuilder text, int size) { return -1; }
        public static int OpenCashDrawerEx() { return -1; }
    }

    public static class ZKYT_ACS_S313
    {
        /// <summary>The scale's weighing board (AD) port: none attached, so it does not open.</summary>
        public static bool OpenADCom(int com, int baudrate) { return false; }
        public static int read_standard(byte[] buffer) { return -1; }
        public static int send_zero() { return -1; }
        public static int send_tare(StringBuilder tare) { return -1; }
        /// <summary>The scale's printer port: none attached, so it does not open.</summary>
        public static bool OpenSComm(int com, string baudrate) { return false; }
        public static bool InitSComm(string port) { return false; }
        public static int PrnCnEn(string text) { return -1; }
        public static int CloseSComm() { return 0; }
        public static int PrnCnEn(string text, int width) { return -1; }
        public static int PrnOpenDrawer() { return -1; }
        public static int OpenPrinter() { return -1; }
        public static int ClosePrinterEx() { return 0; }
        public static int BeginPrint() { return -1; }
        public static int PrintText(StringBuilder text, int size) { return -1; }
    }

    /// <summary>
    /// The Chinese character pack of the PCS-100 scale's printer: no scale attached, the pack does
    /// not load and the printer port does not open.
    /// </summary>
    public static class ZKYT_CountryChinese_Encoding
    {
        public static bool Init_CountryChinesePack(string port) { return false; }
        public static bool OpenCommport() { return false; }
        public static int PrintText(string text, int size) { return -1; }
        public static int Zkyt_Feed() { return -1; }
        public static int CloseCommport() { return 0; }
    }

    public static class TLDISMART
    {
        public static int OpenPrinter_stdcall() { return -1; }
        public static int ClosePrinterEx_stdcall() { return 0; }
        public static int BeginPrint_stdcall(int mode) { return -1; }
        public static int BeginPrint_stdcall() { return -1; }
        public static int PrintText_stdcall(StringBuilder text, int size) { return -1; }
        /// <summary>Weighing and the scale's own display: no scale attached.</summary>
        public static int read_standard_stdcall(byte[] buffer) { return -1; }
        public static int send_zero_stdcall() { return -1; }
        public static int clear_tare_stdcall(StringBuilder tare) { return -1; }
        public static int set_tare_bykey_stdcall(StringBuilder tare) { return -1; }
        public static int send_pre_tare_stdcall(StringBuilder tare) { return -1; }
        public static int ShowProduct_stdcall(StringBuilder name, int price, int type, int amount, StringBuilder text, int mode) { return -1; }
        public static int ShowBalance_stdcall(int total, int paid, int change) { return -1; }
        public static int ShowDisplayText_stdcall(int row, int col, int size, StringBuilder text) { return -1; }
        /// <summary>The drawer on the scale: none attached.</summary>
        public static int OpenCashDrawerEx_stdcall() { return -1; }
    }

    public static class DIGI5800
    {
        public static int OpenPrinter() { return -1; }
        public static int ClosePrinterEx() { return 0; }
        public static int CutPaper() { return -1; }
        public static int PrintText(string text, int size) { return -1; }
    }
}

namespace EVMETOR.Balance
{
    /// <summary>
    /// Driver of the HD 1800A scale's receipt printer and cash drawer: no such device here.
    /// </summary>
    public static class YkPosDll
    {
        public static int SetCashBoxDriveMode() { return -1; }
    }
}

namespace EVMETOR.Balance
{
    /// <summary>
    /// Driver of the AURORA S1 PC scale box: no such device here, every call reports failure (0).
    /// </summary>
    public static class SISSRD_Define
    {
        public static int pcbox_OpenComm(int port, int baudRate) { return 0; }
        public static int pcbox_CloseComm() { return 0; }
        public static int pcbox_GetWeight(ref int net, ref int tare, ref int isStatic, ref int isZero, ref int isTareZero) { return 0; }
        public static int pcbox_zero() { return 0; }
        public static int pcbox_tare() { return 0; }
        public static int pcbox_reset() { return 0; }
    }
}

namespace EVMETOR.Hardware.Balance
{
    /// <summary>
    /// The Windows serial-port repair called before a scale's printer port opens (it clears the
    /// port driver's abort-on-error flag). Under Mono the port has no such flag: nothing to do.
    /// </summary>
    public static class SerialPortFixer
    {
        public static void Execute(string portName)
        {
        }
    }
}
