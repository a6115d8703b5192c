/*
 * Drives a PC scale through native libraries. Open registers DisplaySensorInfo as the "SENSORINFO"
 * callback and opens the port. The native side then reports readings through that callback, which
 * stores stability and formatted weights in instance fields. GetData does not query the device; it
 * re-registers the callback and returns the last net weight the callback stored, parsed to
 * decimal. Static helpers send text or a command code to the customer display, and a static test
 * callback captures one positive weight into weightValue.
 */
using Evmetor.Client.WinApps.POS.Common.Tools;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Base;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Scale
{
    public class AclasDevices : BalanceBase
    {
        /// <summary>
        /// Opens the named port at the given baud rate; its result is what Open returns.
        /// </summary>
        [DllImport("SensorDll.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = false, EntryPoint = "__Open")]
        static extern bool Port_Open(string CommName, int BaudRate);
        [DllImport("SensorDll.dll", ExactSpelling = false, EntryPoint = "__Close")]
        static extern bool Port_Close();
        [DllImport("SensorDll.dll", ExactSpelling = false, EntryPoint = "__GetWeight")]
        static extern string GetWeight();
        [DllImport("SensorDll.dll", ExactSpelling = false, EntryPoint = "__Zero")]
        static extern bool Zero(string Id);
        [DllImport("SensorDll.dll", ExactSpelling = false, EntryPoint = "__Tare")]
        static extern bool Tare(string Id);
        /// <summary>
        /// Registers funcInfo under a string id; every call in this class uses "SENSORINFO".
        /// </summary>
        [DllImport("SensorDll.dll", ExactSpelling = false, EntryPoint = "__SetCallBackFunc")]
        static extern void SetCallBackFunc(string funcId, SensorInfo funcInfo);
        /// <summary>
        /// The argument order must match the native callback: net, tare and gross weights, then the
        /// integer fields, of which DisplaySensorInfo uses only Mode and flag.
        /// </summary>
        public delegate void SensorInfo(double NetWeight, double Tare, double Grossweight,
        int Mode, int DecimalDigit, int UnitChar, int OldAd,
        int FilterAd, int ZeroAd, int WeightAd, int flag);
        public static SensorInfo testsendorinfo;
        [DllImport("AclasDevices.dll")]
        static extern void AclasDevice_Initialize();

        [DllImport("AclasDevices.dll")]
        static extern void AclasDevice_Finalize();

        /// <summary>
        /// Callback for AclasDevice_ReadDevice; it receives a native buffer pointer and its size.
        /// </summary>
        public delegate void ASDSOnDataEvent(IntPtr Data, int nSize);

        [DllImport("AclasDevices.dll")]
        static extern void AclasDevice_ReadDevice(int nDeviceCMD, ASDSOnDataEvent OnDataEvent);

        [DllImport("AclasDevices.dll")]
        static extern void AclasDevice_ConsumerDisplayCMD(int nCMD);

        [DllImport("AclasDevices.dll")]
        static extern void AclasDevice_ConsumerDisplayASCII(int nDevice, IntPtr lpData, int Len);

        [DllImport("AclasDevices.dll")]
        static extern void AclasDevice_ConsumerDisplayImage(int nDevice, int nWidth, int nHeight, IntPtr lpData);

        [DllImport("AclasDevices.dll")]
        static extern bool AclasDevice_OpenDrawer(int nDevicenOpenDrawer);
        /// <summary>
        /// Set by the callback from bit 0 of flag; GetData compares it with the stable text to set
        /// durableFlag.
        /// </summary>
        private string strMsg = "";
        /// <summary>
        /// Empty until the first callback arrives, and while it is empty GetData fails.
        /// </summary>
        private string NetWeightValue = "";
        private string TareValue = "";
        private string GrossweightValue = "";
        /// <summary>
        /// Kept in a field so the delegate handed to native code stays referenced while this
        /// instance lives.
        /// </summary>
        public SensorInfo sendorinfo;
        public static SensorInfo sendorinfo1;

        public AclasDevices() { }

        public override string GetName()
        {
            return "顶尖TS4X PC秤";
        }

        /// <summary>
        /// Lets callers register any SensorInfo delegate, such as TestDisplaySensorInfo; the caller
        /// must keep that delegate referenced while native code may call it.
        /// </summary>
        public static void CallBackFunc(SensorInfo funcInfo)
        {
            SetCallBackFunc("SENSORINFO", funcInfo);
        }

        public override bool Open(string printerPort, int BaudRate, char cParity, byte ByteSize, byte StopBits1)
        {
            try
            {
                // The callback is registered before the port opens, so the first reading after
                // opening is caught.
                sendorinfo = new SensorInfo(DisplaySensorInfo);
                SetCallBackFunc("SENSORINFO", sendorinfo);
                if (Port_Open(printerPort, BaudRate))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                // Any exception, for example when a native library cannot be loaded, is reported
                // as false.
                return false;
            }
            finally { }
        }

        public override void Close()
        {
            try
            {
                // Errors from the native close are swallowed.
                Port_Close();
            }
            catch (Exception ex)
            {
            }
            finally { }
        }

        public override bool GetData(ref decimal _decValue, ref string _retmsg, ref bool _durableFlag)
        {
            try
            {
                // Registering a new delegate replaces the one previously held in sendorinfo.
                sendorinfo = new SensorInfo(DisplaySensorInfo);
                SetCallBackFunc("SENSORINFO", sendorinfo);
                // Stability comes from the latest callback; before any callback strMsg is empty,
                // so durableFlag is false.
                if (strMsg.Equals("重量稳定"))
                {
                    _durableFlag = true;
                }
                else
                {
                    _durableFlag = false;
                }
                if (!string.IsNullOrEmpty(NetWeightValue))
                {
                    // The value is whatever the most recent callback stored, so a call made with
                    // no new reading returns the previous weight.
                    _decValue = TryDec(NetWeightValue, 0.00M);
                    _retmsg = "取重成功！";
                    return true;
                }
                else
                {
                    _retmsg = "取重失败！";
                    _decValue = default;
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception also closes the native port, so Open must be called again before
                // further readings.
                Close();
                return false;
            }
            finally { }
        }

        public void DisplaySensorInfo(double NetWeight, double Tare, double Grossweight, int Mode, int DecimalDigit, int UnitChar, int OldAd, int FilterAd, int ZeroAd, int WeightAd, int flag)
        {
            int decDot = 0;/*小数点*/
            // An empty format string gives the default formatting of double under the current
            // culture.
            String strFormat = "";

            // Bit 0 of flag set means the reading is stable.
            if ((flag & 0x01) != 0x01)
                strMsg = "重量不稳定";
            else
                strMsg = "重量稳定";
            // Mode 0 stores only the net weight, and modes 1 and 2 also store tare and gross. Any
            // other mode leaves all three values from the previous callback.
            switch (Mode)
            {
                case 0: /*正常称重*/
                    NetWeightValue = NetWeight.ToString(strFormat);
                    TareValue = "0.00";
                    GrossweightValue = "0.00";
                    break;
                case 1: /*去皮称重需要显示净重，皮重，毛重*/
                case 2: /*皮重称重*/
                    NetWeightValue = NetWeight.ToString(strFormat);
                    TareValue = Tare.ToString(strFormat);
                    GrossweightValue = Grossweight.ToString(strFormat);
                    break;
            }
            if (decDot == 255)
            {
                NetWeightValue = "-----";
                TareValue = "-----";
                GrossweightValue = "-----";
            }
        }
        /// <summary>
        /// Static callback that keeps the first positive net weight in weightValue with two
        /// decimals (1.2 becomes "1.20"), and closes the native port on every call.
        /// </summary>
        public static void TestDisplaySensorInfo(double NetWeight, double Tare, double Grossweight, int Mode, int DecimalDigit, int UnitChar, int OldAd, int FilterAd, int ZeroAd, int WeightAd, int flag)
        {
            if (NetWeight > 0 && string.IsNullOrEmpty(weightValue))
            {
                weightValue = NetWeight.ToString("0.00");
            }
            Port_Close();
        }

        /// <summary>
        /// Returns true without sending any command to the device.
        /// </summary>
        public override bool SetTare()
        {
            bool ret = false;
            ret = true;
            return ret;
        }
        const int CONSUMERDISPLAY_ASCII = 2304;
        /// <summary>
        /// Written only by TestDisplaySensorInfo and only while it is empty, so the first positive
        /// reading stays until a caller clears it.
        /// </summary>
        public static string weightValue = "";
        public static void ConsumerDisplayASCII(string displayInfo)
        {
            int messageType = AclasDevices.CONSUMERDISPLAY_ASCII;
            // Encoded with the system default code page; the byte count, not the character count,
            // is passed to the native call.
            byte[] byData = Encoding.Default.GetBytes(displayInfo);
            // The native call takes a raw pointer, so the bytes are copied to unmanaged memory,
            // which finally frees even if the call throws.
            var pDataInfo = Marshal.AllocHGlobal(byData.Length);
            try
            {
                Marshal.Copy(byData, 0, pDataInfo, byData.Length);
                AclasDevices.AclasDevice_ConsumerDisplayASCII(messageType, pDataInfo, byData.Length);
            }
            finally
            {
                Marshal.FreeHGlobal(pDataInfo);
            }
        }

        public static void ConsumerDisplayCMD()
        {
            try
            {
                // Sends a fixed command code and swallows any exception.
                AclasDevices.AclasDevice_ConsumerDisplayCMD(2307);
            }
            catch (Exception ee)
            {

            }
            finally
            {

            }
        }

        private decimal TryDec(object obj, decimal defDec)
        {
            // Delegates to StringTool.TryDec with the caller's default.
            return StringTool.TryDec(obj, defDec);
        }
    }
}
