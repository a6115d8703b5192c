/*
 * Drives a scale through native libraries instead of the base class's serial port. Open registers
 * DisplaySensorInfo as the native sensor callback and opens the port through the native library.
 * The callback then stores the latest net, tare and gross weights as strings, along with a
 * stability message. GetData registers the callback again and returns the stored net weight and
 * stability, so it reports whatever the last callback delivered. Static helpers send text and a
 * fixed command to the customer display. TestDisplaySensorInfo is a separate static callback that
 * keeps the first positive weight and closes the port.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.PricingScale.Base;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.PricingScale.Scale
{
    public class AclasDevices : BalanceBase
    {
        /// <summary>
        /// Port_Open passes the port name as an ANSI string using stdcall; the other imports from
        /// this library use the default marshalling settings.
        /// </summary>
        [DllImport("SensorDll.dll", EntryPoint = "__Open", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool Port_Open(
            string CommName, // 串口名称，如"COM1"
            int BaudRate // 波特率，比如9600
         );
        [DllImport("SensorDll.dll", EntryPoint = "__Close")]
        static extern bool Port_Close();//串口关闭，2016

        [DllImport("SensorDll.dll", EntryPoint = "__GetWeight")]
        static extern string GetWeight();//取重量，2016
        [DllImport("SensorDll.dll", EntryPoint = "__Zero")]
        static extern bool Zero(string Id);//单点清零，2016
        [DllImport("SensorDll.dll", EntryPoint = "__Tare")]
        static extern bool Tare(string Id);//单点去皮，2016
 
        /// <summary>
        /// The delegate passed here must stay reachable from managed code as long as the native
        /// side may call it; the field sendorinfo holds it.
        /// </summary>
        [DllImport("SensorDll.dll", EntryPoint = "__SetCallBackFunc")]
        static extern void SetCallBackFunc(string funcId, SensorInfo funcInfo);//设置回调函数，2016

        /* 声明调用的动态链接库中的的方法 */
        [DllImport("AclasDevices.dll")]
        static extern void AclasDevice_Initialize();

        [DllImport("AclasDevices.dll")]
        static extern void AclasDevice_Finalize();

        [DllImport("AclasDevices.dll")]
        static extern void AclasDevice_ReadDevice(
            int nDeviceCMD, ASDSOnDataEvent OnDataEvent
        );
       
        [DllImport("AclasDevices.dll")]
        static extern void AclasDevice_ConsumerDisplayCMD(
            int nCMD);//设置客显一些其它指令

        [DllImport("AclasDevices.dll")]
        static extern void AclasDevice_ConsumerDisplayASCII(
            int nDevice, IntPtr lpData, int Len);

        [DllImport("AclasDevices.dll")]
        static extern void AclasDevice_ConsumerDisplayImage(
            int nDevice, int nWidth, int nHeight, IntPtr lpData);

        [DllImport("AclasDevices.dll")]
        static extern bool AclasDevice_OpenDrawer(
            int nDevicenOpenDrawer);

        /// <summary>
        /// Stability text written by the callback and compared by GetData.
        /// </summary>
        private string strMsg = "";
        public delegate void ASDSOnDataEvent(IntPtr Data, int nSize);

        /// <summary>
        /// The native library calls back with this signature for each reading; DisplaySensorInfo
        /// uses only NetWeight, Tare, Grossweight, Mode and flag.
        /// </summary>
        public delegate void SensorInfo(double NetWeight, double Tare, double Grossweight,
            int Mode, int DecimalDigit, int UnitChar,
            int OldAd, int FilterAd, int ZeroAd, int WeightAd, int flag);

        /// <summary>
        /// Latest weights as text. They are empty until the first callback, and GetData treats
        /// empty as no reading.
        /// </summary>
        private string NetWeightValue="";
        private string TareValue="";
        private string GrossweightValue="";

        public override string GetName()
        {
            return "顶尖TS4X PC秤";
        }
       
        public AclasDevices()
        {
        }

        public override bool Open( string printerPort, int BaudRate, char cParity, byte ByteSize, byte StopBits1)
        {
            try
            {
                // The delegate is stored in a field before registering, so it is not collected
                // while the native library holds it.
                sendorinfo = new SensorInfo(DisplaySensorInfo);
                SetCallBackFunc("SENSORINFO", sendorinfo);
                // Only the port name and baud rate reach the native open; parity, byte size and
                // stop bits are not passed.
                if (Port_Open(printerPort, BaudRate))
                {
                    return true;
                }
                else {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the native calls is reported as failure instead of being
                // propagated.
                return false;            
            }
            
        }

        public override void  Close()
        {
	        // Exceptions from closing are ignored.
	        try {
                Port_Close();
	        }catch (Exception ex)
	        {

	        }
        }
        /// <summary>
        /// Registers a delegate supplied by the caller under the callback name that Open uses; the
        /// caller must keep that delegate referenced.
        /// </summary>
        public static void CallBackFunc(SensorInfo funcInfo)//类的静态成员
        {
            SetCallBackFunc("SENSORINFO", funcInfo);
        }
        public override bool GetData(ref decimal _decValue, ref string _retmsg,ref bool _durableFlag)
        {
            try
            {
                // Each call creates a new delegate and registers it again; the values read below
                // still come from earlier callbacks.
                sendorinfo = new SensorInfo(DisplaySensorInfo);
                SetCallBackFunc("SENSORINFO", sendorinfo);
                // The reading is stable only when bit 0 of the last callback's flag was set;
                // before any callback strMsg is empty, so the reading is unstable.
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
                    // TryDec removes currency signs and falls back to 0 for text that does not
                    // parse, but success is still reported.
                    _decValue =TryDec(NetWeightValue,0.00m);
                    _retmsg = "取重成功！";
                    return true;
                }
                else 
                {
                    _retmsg = "取重失败！";
                    _decValue = 0m;
                    return false; 
                }
            }
            catch (Exception ex)
            {
                // The port is closed on an exception, so Open must run again before further
                // readings.
                this.Close();
                return false;
            }
        }
        public void DisplaySensorInfo(double NetWeight, double Tare, double Grossweight, int Mode, int DecimalDigit, int UnitChar, int OldAd, int FilterAd, int ZeroAd, int WeightAd, int flag)
        {
            int nField = 0;
            string strFormat = "";

            /* 标志位*/
            ////Bit0-稳定0-不稳定1-稳定；
            ////Bit1-零点标志0-否1-是，是否处于零位；
            ////Bit2-净重标志0-毛重1-净重
            ////Dit3-超载标志0-否1-是，是否处于超载状态；
            ////Bit4-过零标志0-否1-是，是否处于过零位。
            if ((flag & 0x01) != 1)
            {
                strMsg = "重量不稳定";
            }
            else 
            {
                strMsg = "重量稳定";
            
            }


            // Mode 0 keeps the net weight and writes fixed zeros for tare and gross, while modes 1
            // and 2 copy all three values. Any other mode leaves the previous values in place.
            switch(Mode)
            {
                case 0:
                    // An empty format string gives the default general format in the current
                    // culture, which TryDec later parses in the same culture.
                    NetWeightValue = NetWeight.ToString(strFormat);
                    TareValue = "0.00";
                    GrossweightValue = "0.00";
                    break;

                case 1:
                case 2:
                    NetWeightValue = NetWeight.ToString(strFormat);
                    TareValue = Tare.ToString(strFormat);
                    GrossweightValue = Grossweight.ToString(strFormat);
                    break;

               
            }

            /* 超载时两次显示 */
            if(nField==255)
            {
                NetWeightValue = "-----";
                TareValue = "-----";
                GrossweightValue = "-----";
            }
        }

        public static string weightValue = "";
        /// <summary>
        /// Stores the first positive net weight in the static weightValue and closes the native
        /// port on every call, including calls that store nothing.
        /// </summary>
        public static void TestDisplaySensorInfo(double NetWeight, double Tare, double Grossweight, int Mode, int DecimalDigit, int UnitChar, int OldAd, int FilterAd, int ZeroAd, int WeightAd, int flag)
        {
            if (NetWeight > 0 && string.IsNullOrEmpty(weightValue))
            {
                weightValue = NetWeight.ToString("0.00");
            }
            Port_Close();
        }

        public override bool SetWeight()
        {
            bool _state = false;
            StringBuilder strMsg = new StringBuilder(20);//声明返回值

            string strWeight = strMsg.ToString().Substring(0, Math.Max(0, strMsg.Length - 1));                //获取出当前校验秤的重量
            _state = true;
            return _state;

        }
        public static SensorInfo testsendorinfo;//账单
        public SensorInfo sendorinfo;//商品
        public static SensorInfo sendorinfo1;//顾客

        /// <summary>
        /// Encodes the text with the system default code page, copies it to unmanaged memory for
        /// the native call, and frees that memory even if the call throws.
        /// </summary>
        public static void ConsumerDisplayASCII(string displayInfo)//付款金额
        {
            int xx = 2304;
            byte[] ba = Encoding.Default.GetBytes(displayInfo);
            IntPtr iii = Marshal.AllocHGlobal(ba.Length);
            try
            {
                Marshal.Copy(ba, 0, iii, ba.Length);
                AclasDevice_ConsumerDisplayASCII(xx, iii, ba.Length);
            }
            finally
            {
                Marshal.FreeHGlobal(iii);
            }
        }

        /// <summary>
        /// Sends a fixed command number and ignores any exception.
        /// </summary>
        public static void ConsumerDisplayCMD()
        {
            try
            {
                AclasDevice_ConsumerDisplayCMD(2307);
            }
            catch (Exception ex)
            {
                
            }
        }
        /// <summary>
        /// Returns defDec for null, DBNull or an empty string. Otherwise it removes ￥ and $ signs,
        /// parses in the current culture and falls back to defDec. Example: "￥1.25" gives 1.25.
        /// </summary>
        private decimal TryDec(object obj, decimal defDec)
        {
            decimal dec = 0;
            if (obj == null || obj == DBNull.Value || obj.Equals(string.Empty)) return defDec;
            obj = obj.ToString().Replace("￥", "").Replace("$", "");
            if (decimal.TryParse(obj.ToString(), out dec))
            {
                return dec;
            }
            return defDec;
        }
    }
}
