/*
 * Controls a scale that has its own printer, cash drawer and customer display, all through static
 * calls into one native library. GetPCScaleWeight reads a 32-byte frame and decodes three flag
 * bits and two fixed-width text columns. It reports failure when the read status is not 0xF0 or
 * when either column fails to parse. Print hands every line to the native text call and then
 * starts printing once. Init, page cut and display setup do nothing here, so this class opens no
 * port itself.
 */
using System.Collections.Generic;
using System.Text;

using System.Runtime.InteropServices;
using System.Drawing.Printing;

namespace EVMETOR.Balance
{
    /// <summary>
    /// 中科英泰ACS-363 智能型电子称控制
    /// </summary>
    class EvmetorZKYT_ACS_S363 : EvmetorBalanceBase
    {
        #region WinPrinter.dll DLL输入指令
        [DllImport("pos_ad_dll_zkyt.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int OpenPrinter();

        [DllImport("pos_ad_dll_zkyt.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int ClosePrinterEx();

        [DllImport("pos_ad_dll_zkyt.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int PrintText(StringBuilder str, int FontSize);

        [DllImport("pos_ad_dll_zkyt.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int PrintTextByPaperWidth_stdcall(StringBuilder str, int FontSize, int PaperWidth);

        [DllImport("pos_ad_dll_zkyt.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int BeginPrint();

        [DllImport("pos_ad_dll_zkyt.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int send_zero();

        [DllImport("pos_ad_dll_zkyt.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int send_tare(StringBuilder a);

        [DllImport("pos_ad_dll_zkyt.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int read_standard(byte[] str);

        [DllImport("pos_ad_dll_zkyt.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int OpenCashDrawerEx();

        [DllImport("pos_ad_dll_zkyt.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int ShowProduct(StringBuilder plu_name, int unit_price, int price_type, int count, StringBuilder unit, int roundtype);

        [DllImport("pos_ad_dll_zkyt.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int ShowBalance(int total_price, int charge, int change);
        #endregion
        public EvmetorZKYT_ACS_S363()
        {
            ArgumentVisible = false;
        }

        public override string GetName()
        {
            return "中科英泰ACS-S363";
        }

        /// <summary>
        /// 获得称度得重量
        /// </summary>
        /// <returns></returns>
        public override EVMETORWeightData GetPCScaleWeight()
        {
            EVMETORWeightData weightData = new EVMETORWeightData();
            decimal parseReslt = 0.000m;
            // Byte 0 of the buffer is the status byte, and bytes 1 to 31 are the weight text.
            byte[] a = new byte[32];
            if (read_standard(a) == 240)
            {
                // Success is set before parsing and cleared again if a weight field will not parse.
                weightData._isSuecess = true;
                //稳定标志
                byte sta = a[0];
                // Flag bits map as follows: 0x01 sets _isWD, 0x02 sets _isLW and 0x04 sets _isPZ.
                // A status of 0x03 sets the first two flags and clears _isPZ.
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

                // The net value sits in characters 0 to 6 of the text and the tare value in
                // characters 8 to 14; character 7 is skipped.
                string weightStr = Encoding.Default.GetString(a, 1, a.Length - 1);

                // The parsed decimal is stored as read, without rounding to a fixed number of
                // places. A failed TryParse leaves parseReslt at 0, so the value becomes 0 and
                // success is cleared.
                if (decimal.TryParse(weightStr.Substring(0, 7), out parseReslt))
                    weightData._net = parseReslt;
                else
                {
                    weightData._isSuecess = false;
                    weightData._net = parseReslt;
                }

                // The tare column is handled the same way. A bad tare alone therefore marks the
                // whole read as failed, while a good net value is kept.
                if (decimal.TryParse(weightStr.Substring(8, 7), out parseReslt))
                    weightData._trae = parseReslt;
                else
                {
                    weightData._isSuecess = false;
                    weightData._trae = parseReslt;
                }

            }
            else
            {
                // A status other than 0xF0 zeroes both weights. The flag bits stay as constructed,
                // and no message is set.
                weightData._isSuecess = false;
                weightData._net = 0.00M;
                weightData._trae = 0.00M;
            }
            weightData._netStr = weightData._net.ToString();
            weightData._traeStr = weightData._trae.ToString();
            return weightData;
        }

        public override int SetZero()
        {
            int result = 0;
            // A 0xF0 status from the device maps to 0, and any other status maps to 1.
            if (send_zero() == 0xf0)
                result = 0;
            else
                result = 1;
            return result;
        }

        public override int SetTare()
        {
            int result = 0;
            // send_tare gets an empty buffer and uses the same status mapping as SetZero.
            if (send_tare(new StringBuilder("")) == 0xf0)
                result = 0;
            else
                result = 1;
            return result;
        }

        public override int ClearTare()
        {
            // No clear-tare command is sent to the device; it returns 2.
            return 2;
        }

        public override void Print(List<EVMETORPrintString> listPrt)
        {
            foreach (EVMETORPrintString prtStr in listPrt)
            {
                // Every line is passed unchanged with font size 24. No newline is added and no
                // padding is applied.
                PrintText(new StringBuilder(prtStr.PrtSrt), 24);
            }
            // BeginPrint is called once after all the lines, including when the list is empty. Its
            // result is ignored.
            BeginPrint();
        }

        public override void CutPage()
        {
            //切页
        }

        public override void OpenCashBox()
        {
            //开钱箱
            OpenCashDrawerEx();
        }

        /// <summary>
        /// No port is opened here.
        /// </summary>
        public override void Init()
        {
            //初始化称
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
                    // The unit price is sent in whole hundredths and truncated, so 8.99 gives 899.
                    int unitPrice = (int)(custDisplayData._itemPrice * 100);
                    StringBuilder unit = new StringBuilder(custDisplayData._itemUnit);
                    ShowProduct(pluName, unitPrice, custDisplayData._itemType, custDisplayData._itemQty, unit, 0);
                    break;
                case DisplayType.合计和付款情况:
                case DisplayType.付款和找零情况:
                    // The totals view and the payment view both send the total, paid and change
                    // amounts in hundredths, each truncated by the int cast. Other display types
                    // are ignored.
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
