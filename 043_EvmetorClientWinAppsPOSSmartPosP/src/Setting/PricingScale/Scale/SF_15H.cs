/*
 * Wraps a native weighing library for a scale. Open strips the "COM" prefix from the port name and
 * passes the number to ScalePort_open. GetData reads a 14-byte status-and-weight record through
 * Get_Weight, and Close calls ScalePort_close. GetData passes no port, so it relies on the port
 * that ScalePort_open opened earlier.
 */
using System;
using System.Runtime.InteropServices;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Base;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PricingScale.Scale
{
  
    /// <summary>
    ///  巴斯特SF-15H
    /// </summary>
    public class SF_15H : BalanceBase
    {
        public override string GetName()
        {
            return "巴斯特SF-15H";
        }

        /// <summary>
        /// 打开串口
        /// </summary>
        /// <param name="com">串口</param>
        /// <returns></returns>
        [DllImport("WeighingModule.dll", CharSet = CharSet.Ansi, EntryPoint = "ScalePort_open", CallingConvention = CallingConvention.StdCall)]
        public static extern int ScalePort_open(int com);
        /// <summary>
        /// 关间串口
        /// </summary>
        /// <returns></returns>
        [DllImport("WeighingModule.dll", CharSet = CharSet.Ansi, EntryPoint = "ScalePort_close", CallingConvention = CallingConvention.StdCall)]
        public static extern int ScalePort_close();

        /// <summary>
        /// 取得电子秤数据
        /// </summary>
        /// <param name="str">返回结果</param>
        /// <returns>0:成功 -1：无数据</returns>
        [DllImport("WeighingModule.dll", CharSet = CharSet.Ansi, EntryPoint = "Get_Weight", CallingConvention = CallingConvention.StdCall)]
        public static extern int Get_Weight(byte[] str);

        /// <summary>
        /// 电子秤置零
        /// </summary>
        /// <returns></returns>
        [DllImport("WeighingModule.dll", CharSet = CharSet.Ansi, EntryPoint = "Set_Zero", CallingConvention = CallingConvention.StdCall)]
        public static extern int Set_Zero();

        /// <summary>
        /// 电子秤去皮
        /// </summary>
        /// <returns></returns>
        [DllImport("WeighingModule.dll", CharSet = CharSet.Ansi, EntryPoint = "Set_Tare", CallingConvention = CallingConvention.StdCall)]
        public static extern int Set_Tare();

        public override bool GetData(ref decimal decValue, ref string retmsg, ref bool durableFlag)
        {
            // Byte 0 holds status bits. Bit 0 marks the reading stable; bit 1 clears that mark
            // because it is checked second; bit 2 negates the weight. For example, 0x05 gives a
            // stable, negative reading.
            durableFlag = false;
            byte[] arrRet = new byte[14];
            if (Get_Weight(arrRet) == 0)
            {
                byte b = arrRet[0];
                if (((b & 0x01) == 0x01))
                {
                    durableFlag = true;
                }
                if (((b >> 1 & 0x01) == 0x01))
                {
                    durableFlag = false;
                }
                // Characters 1 to 6 are the weight text, so byte 0 = 0x04 with "01.250" gives
                // -1.250. Text that does not parse returns false and leaves retmsg unchanged.
                if (!decimal.TryParse(System.Text.Encoding.Default.GetString(arrRet, 1, 6), out decValue))
                {
                    decValue = 0;
                    return false;
                }

                if (((b >> 2 & 0x01) == 0x01))
                {
                    decValue = -decValue;
                }

                return true;
            }
            else
            {
                retmsg = "读取数据失败！";
                decValue = 0;
                return false;
            }
        }

        /// <summary>
        /// 打开串口
        /// </summary>
        /// <param name="printerPort"></param>
        /// <param name="BaudRate"></param>
        /// <param name="cParity"></param>
        /// <param name="ByteSize"></param>
        /// <param name="StopBits1"></param>
        /// <returns></returns>
        public override bool Open(string printerPort, int BaudRate, char cParity, byte ByteSize, byte StopBits1)
        {
            // A null port returns false. "COM3" becomes 3, and a name that is not a number once
            // "COM" is removed makes int.Parse throw.
            if (printerPort == null) return false;
            printerPort = printerPort.Replace("COM", "");
            // The library returns 0 for success.
            return ScalePort_open(int.Parse(printerPort)) == 0;
        }
        /// <summary>
        /// 关闭串口
        /// </summary>
        public override void Close()
        {
            // The return value of ScalePort_close is ignored.
            ScalePort_close();
        }

    }
   
}
