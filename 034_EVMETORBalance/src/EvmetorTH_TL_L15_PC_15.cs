/*
 * Reaches the hardware by three routes. Native functions in pos_ad_dll_TH.dll handle weight, zero,
 * tare and the customer display. Each Print call opens a SerialPort with fixed settings, and
 * OpenCashBox starts an external program. GetPCScaleWeight passes a 32-byte buffer to
 * read_standard and, when it returns 0xf0, decodes a status byte and two seven-character numbers
 * from it. Zero and tare return 0 when the DLL answers 0xf0 and 1 otherwise. Init does nothing, so
 * the DLL calls get no setup from this class.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO.Ports;
using System.Text;
using System.Collections.Generic;

namespace EVMETOR.Balance
{
    /// <summary>
    /// TH_TL_L15_PC_15 类
    /// </summary>
    class EvmetorTH_TL_L15_PC_15 : EvmetorBalanceBase
    {
        /// <summary>
        /// The printer-related imports use Cdecl, while the scale and display imports use StdCall.
        /// Each attribute has to match the calling convention of its export.
        /// </summary>
        [DllImport("pos_ad_dll_TH.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "OpenPrinter")]
        public static extern int OpenPrinter();

        [DllImport("pos_ad_dll_TH.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "ClosePrinterEx")]
        public static extern int ClosePrinterEx();

        [DllImport("pos_ad_dll_TH.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PrintText")]
        public static extern int PrintText(byte[] str, int FontSize);

        [DllImport("pos_ad_dll_TH.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "BeginPrint")]
        public static extern int BeginPrint();

        [DllImport("pos_ad_dll_TH.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint = "send_zero")]
        public static extern int send_zero();

        [DllImport("pos_ad_dll_TH.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint = "send_tare")]
        public static extern int send_tare(StringBuilder a);

        [DllImport("pos_ad_dll_TH.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint = "read_standard")]
        public static extern int read_standard(byte[] str);

        [DllImport("pos_ad_dll_TH.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint = "OpenCashDrawerEx")]
        public static extern int OpenCashDrawerEx();

        [DllImport("pos_ad_dll_TH.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint = "ShowProduct")]
        public static extern int ShowProduct(StringBuilder plu_name, int unit_price, int price_type, int count, StringBuilder unit, int roundtype);

        [DllImport("pos_ad_dll_TH.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint = "ShowBalance")]
        public static extern int ShowBalance(int total_price, int charge, int change);

        /// <summary>
        /// Used only by Print, which sets its settings, opens it and closes it on each call. The
        /// same instance is reused across calls.
        /// </summary>
        private SerialPort com = new SerialPort();

        /// <summary>
        /// 构造函数
        /// </summary>
        public EvmetorTH_TL_L15_PC_15() : base()
        {
            ArgumentVisible = false;
        }

        /// <summary>
        /// 获取电子秤型号名
        /// </summary>
        /// <returns>型号名</returns>
        public override string GetName()
        {
            return "台衡-TL-L15-PC-15PC秤";
        }

        /// <summary>
        /// 从pos_ad_dll_TH.dll取得重量
        /// </summary>
        /// <returns>重量信息</returns>
        public override EVMETORWeightData GetPCScaleWeight()
        {
            EVMETORWeightData _scaleWeight = new EVMETORWeightData();
            int iRslt = 0;
            string _net, _trae;
            decimal outValue;
            // read_standard writes into this 32-byte buffer, and the decoding below reads only
            // bytes 0 to 16.
            byte[] byt = new byte[32];
            iRslt = read_standard(byt);
            // 0xf0 means success. -1 and -2 set the underload and overload flags, and any other
            // value gives a message with the weight set to 0. Only the success branch sets
            // _isSuecess.
            if (iRslt == 0xf0)
            {
                //存储状态码
                byte Status = byt[0];
                // Status bits: 0x01 sets _isWD, 0x02 sets _isLW and 0x04 sets _isPZ; all other
                // bits are ignored.
                if ((Status & 0x01) == 0x01)
                {
                    _scaleWeight._isWD = true;
                }
                else
                {
                    _scaleWeight._isWD = false;
                }
                if ((Status & 0x02) == 0x02)
                {
                    _scaleWeight._isLW = true;
                }
                else
                {
                    _scaleWeight._isLW = false;
                }
                if ((Status & 0x04) == 0x04)
                {
                    _scaleWeight._isPZ = true;
                }
                else
                {
                    _scaleWeight._isPZ = false;
                }
                // The text after the status byte holds the net weight in characters 0 to 6 (bytes
                // 1 to 7) and the tare in characters 9 to 15 (bytes 10 to 16), when each character
                // is one byte. Substring throws if the decoded text is shorter, and with no try in
                // this method the exception reaches the caller.
                string str = Encoding.Default.GetString(byt, 1, byt.Length - 1);
                if (decimal.TryParse(str.Substring(0, 7), out outValue))
                {
                    // Formatting with "##0.000" and converting back rounds each value to three
                    // decimals, so "1.23456" becomes 1.235. Text that does not parse becomes 0.
                    _net = outValue.ToString("##0.000");
                }
                else
                {
                    _net = "0.000";
                }
                if (decimal.TryParse(str.Substring(9, 7), out outValue))
                {
                    _trae = outValue.ToString("##0.000");
                }
                else
                {
                    _trae = "0.000";
                }
                _scaleWeight._net = System.Convert.ToDecimal(_net);
                _scaleWeight._trae = System.Convert.ToDecimal(_trae);
                _scaleWeight._isSuecess = true;
            }
            else if (iRslt == -1)
            {
                // These two codes set only their flag; no weight, message or success value is
                // written.
                _scaleWeight._isUnderLoad = true;
            }
            else if (iRslt == -2)
            {
                _scaleWeight._isOverLoad = true;
            }
            else
            {
                _scaleWeight._msg = "读取数据失败！";
                _scaleWeight._net = decimal.Zero;
            }
            _scaleWeight._netStr = _scaleWeight._net.ToString();
            _scaleWeight._traeStr = _scaleWeight._trae.ToString();
            return _scaleWeight;
        }

        /// <summary>
        /// 置零
        /// </summary>
        /// <returns>0:成功,1:失败</returns>
        public override int SetZero()
        {
            // send_zero and send_tare use 0xf0 for success, the same as read_standard.
            if (send_zero() != 0xf0)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 去皮
        /// </summary>
        /// <returns>0:成功,1:失败</returns>
        public override int SetTare()
        {
            // send_tare is given an empty StringBuilder with capacity 20.
            int iRslt = send_tare(new StringBuilder(20));
            if (iRslt != 0xf0)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 清皮
        /// </summary>
        /// <returns>0:成功,1:失败</returns>
        public override int ClearTare()
        {
            // Returns 2 without calling the DLL.
            return 2;
        }

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="listPrt">待打印列表</param>
        public override void Print(List<EVMETORPrintString> listPrt)
        {
            try
            {
                // The printer settings are fixed here. If the open fails, the error is passed on
                // to the caller.
                com.BaudRate = 115200;
                com.PortName = "COM4";
                com.DataBits = 8;
                com.Open();
                // The timeouts are set after Open and apply to every write below.
                com.ReadTimeout = 500;
                com.WriteTimeout = 500;
            foreach (EVMETORPrintString psr in listPrt)
            {
                // An entry that is exactly "\r\n" is replaced by "   \n" and sends no leading
                // sequences. It therefore prints with whatever settings the previous line left.
                if (psr.PrtSrt == "\r\n")
                {
                    byte[] buf = Encoding.GetEncoding("GBK").GetBytes("   \n");
                    com.Write(buf, 0, buf.Length);
                }
                else if (psr.IsBigSize)
                {
                    // Large lines are preceded by two three-byte sequences ending in 1, and normal
                    // lines send the same two sequences ending in 0, so every text line sets its
                    // own state. The text itself is encoded as GBK.
                    byte[] buf1 = new byte[3];
                    buf1[0] = 29;
                    buf1[1] = 33;
                    buf1[2] = 1;
                    com.Write(buf1, 0, buf1.Length);

                    byte[] buf2 = new byte[3];
                    buf2[0] = 27;
                    buf2[1] = 97;
                    buf2[2] = 1;
                    com.Write(buf2, 0, buf2.Length);

                    byte[] buf3 = Encoding.GetEncoding("GBK").GetBytes(psr.PrtSrt);
                    com.Write(buf3, 0, buf3.Length);

                    // Every text line ends with three spaces and "\n".
                    buf3 = Encoding.GetEncoding("GBK").GetBytes("   \n");
                    com.Write(buf3, 0, buf3.Length);
                }
                else
                {
                    byte[] buf1 = new byte[3];
                    buf1[0] = 29;
                    buf1[1] = 33;
                    buf1[2] = 0;
                    com.Write(buf1, 0, buf1.Length);


                    byte[] buf2 = new byte[3];
                    buf2[0] = 27;
                    buf2[1] = 97;
                    buf2[2] = 0;
                    com.Write(buf2, 0, buf2.Length);

                    byte[] buf3 = Encoding.GetEncoding("GBK").GetBytes(psr.PrtSrt);
                    com.Write(buf3, 0, buf3.Length);

                    buf3 = Encoding.GetEncoding("GBK").GetBytes("   \n");
                    com.Write(buf3, 0, buf3.Length);

                }
            }

            // One more three-byte sequence follows the last line, and it is sent even for an empty
            // list.
            byte[] cutBuf = new byte[] { 0x1D, 0x56, 0x00 };
            com.Write(cutBuf, 0, cutBuf.Length);
            }
            finally
            {
            try
            {
                // Errors from Close are ignored, so an exception from the try block is the one
                // that reaches the caller.
                if (com != null)
                {
                    com.Close();
                }
            }
            catch { }
            }
        }

        /// <summary>
        /// 切纸
        /// </summary>
        public override void CutPage()
        {
        }

        /// <summary>
        /// 收银机开钱箱
        /// </summary>
        public override void OpenCashBox()
        {
            // The program is expected in a THOpenCashDrawer folder under the application startup
            // directory. If it is missing, Start throws, and this method has no handler.
            string path = System.Windows.Forms.Application.StartupPath + "\\THOpenCashDrawer\\OpenCashDrawer.exe";

            System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo();

            info.FileName = path;
            info.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;

            // The method does not wait for the program. Disposing the Process object releases its
            // handle while the started program keeps running.
            using (System.Diagnostics.Process a = new System.Diagnostics.Process())
            {
                a.StartInfo = info;
                a.StartInfo.CreateNoWindow = true;
                a.Start();
            }
        }

        /// <summary>
        /// 初始化电子秤
        /// </summary>
        public override void Init()
        {

        }

        /// <summary>
        /// 关闭端口
        /// </summary>
        public override void Close()
        {
            try
            {
                // Closes _portCom if it is open, then disposes it; any error is ignored.
                if (_portCom != null)
                {
                    if (_portCom.IsOpen)
                    {
                        _portCom.Close();
                    }
                    _portCom.Dispose();
                }
            }
            catch { }
        }

        /// <summary>
        /// 初始化客显屏
        /// </summary>
        public override void InitCustDisplay()
        {

        }

        /// <summary>
        /// 清除客显屏
        /// </summary>
        public override void ClearCustDisplay()
        {

        }

        /// <summary>
        /// 写字符串到客显屏
        /// </summary>
        /// <param name="displayType">显示类型</param>
        /// <param name="custDisplayData">客显数据</param>
        public override void CustDisplayStr(DisplayType displayType, EVMETORCustDisplyData custDisplayData)
        {
            // A null data object writes nothing to the display.
            if (custDisplayData != null)
            {
                switch (displayType)
                {
                    case DisplayType.Normal:
                        StringBuilder plu_name = new StringBuilder(custDisplayData._itemName);
                        // Money is passed to the DLL as an int in hundredths. The cast truncates,
                        // so 12.345 becomes 1234.
                        int unit_price = (int)(custDisplayData._itemPrice * 100);
                        StringBuilder unit = new StringBuilder(custDisplayData._itemUnit);
                        ShowProduct(plu_name, unit_price, custDisplayData._itemType, custDisplayData._itemQty, unit, 0);
                        break;
                    // Total and F_PageUp share the balance display, while F_PageDown and every
                    // other type write nothing.
                    case DisplayType.Total:
                    case DisplayType.F_PageUp:
                        int total_price = (int)(custDisplayData._totAmt * 100);
                        int charge = (int)(custDisplayData._payAmt * 100);
                        int change = (int)(custDisplayData._chgAmt * 100);
                        ShowBalance(total_price, charge, change);
                        break;
                    case DisplayType.F_PageDown:
                    default:
                        break;
                }
            }
        }

        public override string GetCardID(string passWord)
        {
            return string.Empty;
        }
    }
}
