/*
 * Controls a scale through two native libraries: one handles weighing, zero, tare, the cash drawer
 * and the customer display, and the other drives a serial receipt printer. Init opens the weighing
 * port. GetPCScaleWeight reads a 32-byte frame and decodes three flag bits plus fixed-column net
 * and tare text. SetZero and SetTare map the native status 0xF0 to 0 and any other status to 1.
 * Print opens the printer port, pads each line toward a 32-byte width, sends it and closes the
 * port. CustDisplayStr converts amounts to whole hundredths before calling the display functions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

using System.Runtime.InteropServices;
using System.Drawing.Printing;
using System.IO.Ports;

namespace EVMETOR.Balance
{
    /// <summary>
    /// 中科英泰ACS-313 智能型电子称控制
    /// </summary>
    class EvmetorZKYT_ACS_S313 : EvmetorBalanceBase
    {
        #region WinPrinter.dll DLL输入指令
        /// <summary>
        /// These are the weighing, drawer and display entry points. The code below treats 240
        /// (0xF0) from read_standard, send_zero and send_tare as success, and it does not check the
        /// other results.
        /// </summary>
        [DllImport("pos_ad_dll_zkyt313.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int OpenPrinter();

        [DllImport("pos_ad_dll_zkyt313.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int ClosePrinterEx();

        [DllImport("pos_ad_dll_zkyt313.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int PrintText(StringBuilder str, int FontSize);

        [DllImport("pos_ad_dll_zkyt313.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int PrintTextByPaperWidth_stdcall(StringBuilder str, int FontSize, int PaperWidth);

        [DllImport("pos_ad_dll_zkyt313.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int BeginPrint();

        [DllImport("pos_ad_dll_zkyt313.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int send_zero();

        [DllImport("pos_ad_dll_zkyt313.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int send_tare(StringBuilder a);

        [DllImport("pos_ad_dll_zkyt313.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int read_standard(byte[] str);

        [DllImport("pos_ad_dll_zkyt313.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int OpenCashDrawerEx();

        /// <summary>
        /// 显示客显上的商品单价
        /// </summary>
        /// <param name="plu_name"></param>
        /// <param name="unit_price"></param>
        /// <param name="price_type"></param>
        /// <param name="count"></param>
        /// <param name="unit"></param>
        /// <param name="roundtype"></param>
        /// <returns></returns>
        [DllImport("pos_ad_dll_zkyt313.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int ShowProduct(StringBuilder plu_name, int unit_price, int price_type, int count, StringBuilder unit, int roundtype);

        [DllImport("pos_ad_dll_zkyt313.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int ShowBalance(int total_price, int charge, int change);

        [DllImport("pos_ad_dll_zkyt313.dll")]
        public static extern bool OpenADCom(int com, int baudrate);

        [DllImport("pos_ad_dll_zkyt313.dll")]
        public static extern void CloseADCom();

        /// <summary>
        /// These are the serial printer entry points. Print uses OpenSComm, PrnCnEn and CloseSComm.
        /// </summary>
        [DllImport("WinPrinter.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool OpenSComm(int nPort, string nBaudRate);

        [DllImport("WinPrinter.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool CloseSComm();

        [DllImport("WinPrinter.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool SendStrPrn(StringBuilder str, int nLength);

        [DllImport("WinPrinter.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool PrnInit();

        [DllImport("WinPrinter.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool PrnCnEn(string str, int nLength);

        [DllImport("WinPrinter.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool PrnCut(string nPart);

        [DllImport("WinPrinter.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool PrnCutEx();

        [DllImport("WinPrinter.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool PrnOpenDrawer();
        #endregion
        public override string GetName()
        {
            return "中科英泰ACS-S313";
        }

        /// <summary>
        /// 获称得到称重数据
        /// </summary>
        /// <returns></returns>
        public override EVMETORWeightData GetPCScaleWeight()
        {
            EVMETORWeightData weightData = new EVMETORWeightData();
            // read_standard fills this buffer: byte 0 holds the status bits, and bytes 1 to 31
            // hold the weight text.
            byte[] a = new byte[32];
            if (read_standard(a) == 240)
            {
                //稳定标志
                byte sta = a[0];
                // Status bits map to flags: 0x01 to _isWD, 0x02 to _isLW and 0x04 to _isPZ. For
                // example, a status of 0x05 sets _isWD and _isPZ and clears _isLW. Higher bits are
                // ignored.
                if ((sta & 0x01) == 1)
                    weightData._isWD = true;
                else
                    weightData._isWD = false;

                if ((sta & 0x02) == 2)
                    weightData._isLW = true;
                else
                    weightData._isLW = false;

                if ((sta & 0x04) == 4)
                    weightData._isPZ = true;
                else
                    weightData._isPZ = false;

                // The text after the status byte is read as fixed columns: characters 0 to 6 hold
                // the net value and 8 to 14 the tare value, with character 7 skipped between them.
                string weightStr = Encoding.Default.GetString(a, 1, a.Length - 1);
                string pret = "";
                string prep = "";
                decimal parseReslt = 0.000m;

                // A parsed value is rewritten with three decimals and converted back, so 1.5 is
                // stored as 1.500 and _netStr shows 1.500. Text that does not parse becomes 0.000
                // without clearing success.
                if (decimal.TryParse(weightStr.Substring(0, 7), out parseReslt))
                    pret = parseReslt.ToString("##0.000");
                else
                    pret = "0.000";

                // The tare column is handled the same way, including the 0.000 fallback.
                if (decimal.TryParse(weightStr.Substring(8, 7), out parseReslt))
                    prep = parseReslt.ToString("##0.000");
                else
                    prep = "0.000";

                weightData._net = Convert.ToDecimal(pret);
                weightData._trae = Convert.ToDecimal(prep);
                // Success depends only on the 0xF0 status, not on whether either column parsed.
                weightData._isSuecess = true;

            }
            else
            {
                // Any other status gives zero weights, a failure flag and a message. The three
                // flag bits stay as constructed.
                weightData._msg = "读取数据失败！";
                weightData._net = 0.000M;
                weightData._trae = 0.000M;
                weightData._isSuecess = false;
            }
            weightData._netStr = weightData._net.ToString();
            weightData._traeStr = weightData._trae.ToString();
            return weightData;
        }

        public override int SetZero()
        {
            if (send_zero() == 0xf0)
                return 0;
            else
                return 1;
        }

        public override int SetTare()
        {
            // send_tare is given an empty buffer, and the result is judged only by the 0xF0
            // status.
            if (send_tare(new StringBuilder("")) == 0xf0)
                return 0;
            else
                return 1;
        }

        public override int ClearTare()
        {
            // No clear-tare command is sent to the device. It returns 2 rather than the 0 or 1
            // that SetZero and SetTare return.
            return 2;
        }

        public override void Print(List<EVMETORPrintString> listPrt)
        {
            // Opens the printer on port number 5 at 38400 baud. The bool result is not checked,
            // and the port is closed again at the end of every call.
            OpenSComm(5, "38400");
            // Each line is padded so that its Encoding.Default byte count reaches 32. The width
            // given to PadRight is 32 minus the byte count plus the character count. For "重量" in a
            // two-byte encoding, that is 32 - 4 + 2 = 30 characters, which makes 4 + 28 = 32
            // bytes. Math.Max keeps the width from going negative, so a line already over 32 bytes
            // keeps its length. PrnCnEn is then given the padded text and its byte count.
            foreach (EVMETORPrintString prtStr in listPrt)
            {
                // The byte count is taken before the break is replaced by a space, and Replace
                // changes every break in the line, not just the last one. The newline is appended
                // after the padding, so "AB\r\n" is sent as "AB " padded to 32 characters plus
                // "\n". A line with no break gets no newline. The new text is written back into
                // the caller's EVMETORPrintString.
                if (prtStr.PrtSrt.EndsWith("\r\n"))
                    prtStr.PrtSrt = prtStr.PrtSrt.Replace("\r\n", " ")
                                                .PadRight(Math.Max(0, 32 - Encoding.Default.GetByteCount(
                                                                                  prtStr.PrtSrt) + prtStr.PrtSrt.Length), ' ') + "\n";
                else if (prtStr.PrtSrt.EndsWith("\n"))
                    prtStr.PrtSrt = prtStr.PrtSrt.Replace("\n", " ")
                                                .PadRight(Math.Max(0, 32 - Encoding.Default.GetByteCount(
                                                                                  prtStr.PrtSrt) + prtStr.PrtSrt.Length), ' ') + "\n";
                else
                    prtStr.PrtSrt = prtStr.PrtSrt
                                           .PadRight(Math.Max(0, 32 - Encoding.Default.GetByteCount(prtStr.PrtSrt) + prtStr.PrtSrt.Length), ' ');

                //执行打印
                PrnCnEn(prtStr.PrtSrt, Encoding.Default.GetByteCount(prtStr.PrtSrt));
            }

            // Waits one second after the last line is sent before closing the printer port.
            Thread.Sleep(1000);
            CloseSComm();
        }

        public override void CutPage()
        {
            //切页
        }

        /// <summary>
        /// Opens the drawer through the weighing library, not the printer library, and ignores the
        /// result.
        /// </summary>
        public override void OpenCashBox()
        {
            //开钱箱
            OpenCashDrawerEx();
        }

        /// <summary>
        /// Opens the weighing port as number 2 at BitRate. PortName is not used, and the bool
        /// result is ignored.
        /// </summary>
        public override void Init()
        {
            //初始化称
            OpenADCom(2, BitRate);
        }

        public override void InitCustDisplay()
        {
            //初始化客显
        }

        public override void ClearCustDisplay()
        {
            //清除/复位客显
        }

        /// <summary>
        /// 顾客显示方式: 1.商品单价、数量  2.合计和付款情况
        /// </summary>
        /// <param name="displayType"></param>
        /// <param name="custDisplayData"></param>
        public override void CustDisplayStr(DisplayType displayType, EVMETORCustDisplyData custDisplayData)
        {
            // A null data object leaves the display unchanged.
            if (custDisplayData == null) return;
            switch (displayType)
            {
                case DisplayType.商品单价和数量:
                    StringBuilder pluName = new StringBuilder(custDisplayData._itemName);
                    // Prices go to the display as whole hundredths, truncated by the int cast:
                    // 12.34 becomes 1234, and 12.345 also becomes 1234. Type and quantity pass
                    // through unchanged, and the rounding argument is fixed at 0.
                    int unitPrice = (int)(custDisplayData._itemPrice * 100);
                    StringBuilder unit = new StringBuilder(custDisplayData._itemUnit);
                    ShowProduct(pluName, unitPrice, custDisplayData._itemType, custDisplayData._itemQty, unit, 0);
                    break;
                case DisplayType.合计和付款情况:
                // The totals view and the payment-and-change view both send the same three amounts
                // to ShowBalance, each scaled by 100 and truncated. Any other display type does
                // nothing.
                case DisplayType.付款和找零情况:
                    int tatolPrice = (int)(custDisplayData._totAmt * 100);
                    int charge = (int)(custDisplayData._payAmt * 100);
                    int change = (int)(custDisplayData._chgAmt * 100);
                    ShowBalance(tatolPrice, charge, change);
                    break;
                default:
                    break;
            }

        }

        public override string GetCardID(string passWord)
        {
            return string.Empty;
        }
    }
}
