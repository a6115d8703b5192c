using System;
using System.Runtime.InteropServices;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Base;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PricingScale.Scale
{
    /// <summary>
    /// 中科英泰S373
    /// </summary>
    public class SISSZKYT_ACS373 : BalanceBase
    {
        /// <summary>
        /// funIn接口
        /// </summary>
        /// <param name="str">
        /// </param>
        /// <param name="FontSize">
        /// </param>
        /// <returns>
        /// 240成功
        /// -1失败
        /// </returns>
        [DllImport(@"Device\Balance\ZKYT_S373\WintecScale.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int PrintText_stdcall(System.Text.StringBuilder str, int FontSize);
        /// <summary>
        /// funIn接口
        /// </summary>
        /// <returns>
        /// </returns>
        [DllImport(@"Device\Balance\ZKYT_S373\WintecScale.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int BeginPrint_stdcall();
        /// <summary>
        /// funIn接口
        /// </summary>
        /// <param name="str">
        /// </param>
        /// <param name="LabelAngle">
        /// </param>
        /// <returns>
        /// 240成功
        /// -1失败
        /// </returns>
        [DllImport(@"Device\Balance\ZKYT_S373\WintecScale.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int PrintBitmapFile_stdcall(System.Text.StringBuilder str, int LabelAngle);
        /// <summary>
        /// funIn接口
        /// </summary>
        /// <param name="i">
        /// </param>
        /// <returns>
        /// 240成功
        /// -1失败
        /// </returns>
        [DllImport(@"Device\Balance\ZKYT_S373\WintecScale.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int CutPaper_stdcall(int i);
        /// <summary>
        /// 电子秤置零
        /// </summary>
        /// <returns>0：成功 -1:失败</returns>
        [DllImport(@"Device\Balance\ZKYT_S373\WintecScale.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int send_zero_stdcall();
        /// <summary>
        /// 电子秤零点校准
        /// </summary>
        /// <param name="a">
        /// a表示0的AD码
        /// </param>
        /// <returns>240成功
        /// -1失败
        /// </returns>
        [DllImport(@"Device\Balance\ZKYT_S373\WintecScale.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int send_tare_stdcall(System.Text.StringBuilder a);
        /// <summary>
        /// 电子秤满点校准
        /// </summary>
        /// <param name="a">
        /// a表示满点的AD码
        /// </param>
        /// <returns>240成功
        /// -1失败
        /// </returns>
        [DllImport(@"Device\Balance\ZKYT_S373\WintecScale.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int clear_tare_stdcall(System.Text.StringBuilder a);
        /// <summary>
        /// 读标准数据
        /// 输入数据类型：
        /// a[0]
        /// 230表示2.5e静态数据
        /// 231表示2.5e动态数据
        /// 232表示2.5e防水静态数据
        /// 233表示2.5e防水动态数据
        /// 234表示3.6e静态数据
        /// 235表示3.6e动态数据
        /// 236表示3.6e防水静态数据
        /// 237表示3.6e防水动态数据
        /// 
        /// a[1]
        /// 0 kg kg单位
        /// 1 lb lb单位
        /// 2 g g单位
        /// 3 t t单位
        /// 4 user 用户自定义单位
        /// 
        /// a[2]
        /// 0 低量程有效
        /// 1 低量程过载
        /// 2 高量程有效
        /// 3 高量程过载
        /// 
        /// a[3]
        /// 0 净重为正
        /// 1 净重为负
        /// 
        /// a[4],a[5],a[6],a[7],a[8],a[9],a[10],a[11],a[12],a[13],a[14]表示重量数据，ASCII码
        /// </summary>
        /// <param name="str"></param>
        /// <returns>
        /// 240 成功
        /// -1 失败
        /// -2 数据过载（上溢）
        /// </returns>
        [DllImport(@"Device\Balance\ZKYT_S373\WintecScale.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int read_standard_stdcall(byte[] str);
        public SISSZKYT_ACS373()
        {

        }
        /// <summary>
        /// This class defaults IsDll to true because the scale is reached through the library
        /// rather than a serial port.
        /// </summary>
        private  bool m_isDll = true;
        public override bool IsDll
        {
            get { return m_isDll; }
            set { m_isDll = value; }
        }
        public override string GetName()
        {
            return "中科英泰S373";
        }
        /// <summary>
        /// Open and Close do nothing here; the library handles the connection itself, so Open
        /// always reports success.
        /// </summary>
        public override bool Open(string port, int baudRate, char parityBit, byte byteSize, byte stopBits)
        {
            return true;
        }
        public override void Close()
        {

        }
        /// <summary>
        /// Reads a 32-byte standard record. Its layout is described on read_standard_stdcall above.
        /// </summary>
        public override bool GetData(ref decimal decValue, ref string retmsg, ref bool durableFlag)
        {
            bool retValue = false;
            try
            {
                decValue = 0;
                retmsg = string.Empty;
                durableFlag = false;
                int ret = 0;
                string strVaue = string.Empty;
                decimal decTemp;
                byte[] str = new byte[32];
                ret = read_standard_stdcall(str);
                // Only success 240 parses the buffer; -1 is reported as a failed read below.
                if (ret == 240)//读取数据成功
                {
                    int strFirst = 0;
                    try
                    {
                        strFirst = Convert.ToInt32(str[0]);
                    }
                    catch { }
                    // The listed codes are ASCII '1', '3', '5' and '7', which are the odd digits.
                    // Any other status byte, including 0 from an untouched buffer, means not
                    // stable.
                    switch (strFirst)
                    {
                        case 49:
                        case 51:
                        case 53:
                        case 55:
                            durableFlag = true;
                            break;
                        default:
                            durableFlag = false;
                            break;
                    }

                    // Skips byte 0. The rest of the buffer, 31 bytes, is decoded as ANSI text so
                    // the substrings below stay within range.
                    string strData = System.Text.Encoding.Default.GetString(str, 1, str.Length - 1);

                    // The first seven characters after byte 0 are taken as the weight. Text that
                    // is not a number is reported as unknown data.
                    if (decimal.TryParse(strData.Substring(0, 7), out decTemp))
                    {
                        // The value is rounded to three decimals through text. Example: 1.2345
                        // becomes "1.235", which then becomes 1.235.
                        strVaue = decTemp.ToString("##0.000");
                    }
                    else
                    {
                        retmsg = "未知数据！" + strData.Substring(0, 7);
                        return false;
                    }
                    // The result of this second field's parse is never stored, so it has no effect
                    // on decValue.
                    if (decimal.TryParse(strData.Substring(8, 7), out decTemp))
                    {
                        decTemp.ToString("##0.000");
                    }

                    // The sign byte a[3] is never read, so decValue comes out unsigned unless the
                    // weight text itself starts with "-".
                    decValue = Convert.ToDecimal(strVaue);
                    retValue = true;
                }
                else if (ret == -2)
                {
                    retmsg = "称重过载！";
                    retValue = false;
                    GLog.Instance.WriteLog("取重数据 SISSZKYT_ACS373.GetData 警告：" + retmsg, GLogEnum.警告日志);
                }
                else
                {
                    retmsg = "读取数据失败！";
                    retValue = false;
                    GLog.Instance.WriteLog("取重数据 SISSZKYT_ACS373.GetData 出错：" + retmsg, GLogEnum.错误日志);
                }
                return retValue;
            }
            catch (Exception ex)
            {

                // An exception leaves decValue and retmsg as they were set before it, and returns
                // false.
                GLog.Instance.WriteLog("取重数据 SISSZKYT_ACS373.GetData 出错：" + ex.ToString(), GLogEnum.错误日志);
            }
            return retValue;
        }
        public override bool SetZero()
        {
            // The declaration above documents 0 as success for zeroing.
            if (send_zero_stdcall() == 0)
            {
                return true;
            }
            return false;
        }
        public override bool SetTare()
        {
            // An empty StringBuilder is passed because the call's argument carries no value for
            // tare.
            if (send_tare_stdcall(new System.Text.StringBuilder("")) == 240)
            {
                return true;
            }
            return false;
        }
        public override bool ClearTare()
        {
            if (clear_tare_stdcall(new System.Text.StringBuilder("")) == 240)
            {
                return true;
            }
            return false;
        }

    }
}
