/*
 * Adapts a weighing scale that is reached through WeighingModule.dll to BalanceBase. Open passes
 * the COM port number to ScalePort_open, GetData decodes one reading from Get_Weight, and Close
 * releases the port.
 */
using System;
using System.Text;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.PricingScale.Base;
using System.IO.Ports;
using System.Runtime.InteropServices;


namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.PricingScale.Scale
{
    public class SF_15H : BalanceBase
    {

        [DllImport("WeighingModule.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int ScalePort_open(int com);

        [DllImport("WeighingModule.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int ScalePort_close();

        [DllImport("WeighingModule.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int Get_Weight(byte[] str);

        [DllImport("WeighingModule.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int Set_Zero();

        [DllImport("WeighingModule.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int Set_Tare();

        public override string GetName()
        {
            return "巴斯特SF-15H";
        }

        /// <summary>
        /// A result of 0 from Get_Weight means the 14-byte buffer was filled: byte 0 holds status
        /// bits and bytes 1–6 hold the weight as text. Bit 0 sets durableFlag, bit 1 clears it
        /// again, and bit 2 negates the value. Example: status 0x05 with " 1.250" gives -1.250 with
        /// durableFlag true.
        /// </summary>
        public override bool GetData(ref decimal decValue, ref string retmsg, ref bool durableFlag)
        {
            durableFlag = false;
            byte[] barr = new byte[14];
            if (Get_Weight(barr) == 0)
            {
                byte b1 = barr[0];
                if ((b1 & 0x1) == 1)
                    durableFlag = true;
                if ((b1 >> 1 & 0x1) == 1)
                    durableFlag = false;
                // When the text does not parse, the method returns false without setting retmsg.
                if (!decimal.TryParse(Encoding.Default.GetString(barr, 1, 6), out decValue))
                {
                    decValue = 0m;
                    return false;
                }
                if ((b1 >> 2 & 0x1) == 1)
                    decValue = -decValue;
                return true;
            }
            else
            {
                retmsg = "读取数据失败！";
                decValue = 0m;
                return false;
            }
        }
        /// <summary>
        /// Only the port name is used: "COM3" becomes 3. The baud, parity and size arguments are
        /// ignored, and a name that is not a number once "COM" is removed makes int.Parse throw.
        /// Returns true when ScalePort_open reports 0.
        /// </summary>
        public override bool Open(string printerPort, int BaudRate, char cParity, Byte ByteSize, Byte StopBits1)
        {
            if (printerPort == null) return false;
            printerPort = printerPort.Replace("COM", "");
            int result = ScalePort_open(int.Parse(printerPort));
            return (result == 0);
        }
        public override void Close()
        {
            ScalePort_close();
        }
    }
}
