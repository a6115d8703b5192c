/*
 * Works with a scale through a native library instead of a serial port, so Open reports success
 * without opening anything and Close does nothing. GetData, SetTare, ClearTare and SetZero each
 * call one native function and treat the return code 0xf0 as success. The same library
 * declarations also cover printer, customer display and cash drawer entry points.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Evmetor.Client.WinApps.POS.Common.Tools;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Scale
{
    public class DIGI5800 : Base.BalanceBase
    {

        /// <summary>
        /// read_standard is declared twice, once with a byte buffer and once with a StringBuilder.
        /// GetData calls the StringBuilder form.
        /// </summary>
        [DllImport("pos_ad_dll_stdcall.dll")]
        public static extern int read_standard(byte[] rbuf);

        [DllImport("pos_ad_dll_stdcall.dll")]
        private static extern int read_standard(StringBuilder sb);

        [DllImport("pos_ad_dll_stdcall.dll")]
        public static extern int ShowBalance(int total_price, int charge,
                int change);

        [DllImport("pos_ad_dll_stdcall.dll")]
        public static extern int PrintText(string rbuf, int FontSize);

        [DllImport("pos_ad_dll_stdcall.dll")]
        public static extern int OpenPrinter();

        [DllImport("pos_ad_dll_stdcall.dll")]
        public static extern int ClosePrinterEx();

        [DllImport("pos_ad_dll_stdcall.dll")]
        public static extern int CutPaper();

        [DllImport("pos_ad_dll_stdcall.dll")]
        public static extern int OpenCashDrawerEx();

        [DllImport("pos_ad_dll_stdcall.dll")]
        public static extern int ShowDisplayText(int x_pos, int y_pos,
                int font_size, string Text);

        [DllImport("pos_ad_dll_stdcall.dll")]
        public static extern int ClearDisplayText();

        [DllImport("pos_ad_dll_stdcall.dll")]
        public static extern int send_zero();

        [DllImport("pos_ad_dll_stdcall.dll")]
        public static extern int send_tare(string rbuf);

        [DllImport("pos_ad_dll_stdcall.dll")]
        public static extern int clear_tare();

        public DIGI5800()
        {

        }

        public override string GetName()
        {
            return "寺岗DIGI-5800收银称";
        }

        public override bool GetData(ref decimal decValue, ref string retmsg, ref bool durableFlag)
        {
            durableFlag = false;
            try
            {

                // A buffer with capacity 50 is passed for the native call to fill.
                StringBuilder sb = new StringBuilder(50);
                if (read_standard(sb) == 0xf0)
                {
                    // The first character is dropped and the rest is trimmed before conversion. A
                    // reply of one character or less is read as zero and still reported as stable.
                    if (sb.Length > 1)
                    {
                        decValue = TryDec(sb.ToString().Substring(1, sb.Length - 1).Trim());
                        durableFlag = true;
                        return true;
                    }
                    else
                    {
                        decValue = 0;
                        durableFlag = true;
                        return true;
                    }
                }

                // Any other return code is a failed read, with the value set to zero.
                retmsg = "读取数据失败！";
                decValue = 0;
                return false;

            }
            catch (Exception ex)
            {
                //无秤
                retmsg = ex.Message;
            }

            // Reached only after an exception. decValue is not reset before the try, so it keeps
            // whatever value the caller passed in.
            return false;
        }
        public override bool Open(string printerPort,
            int BaudRate,
            char cParity,
            byte ByteSize,
            byte StopBits1)
        {
            //无端口
            return true;

        }

        public override void Close()
        {
        }

        /// <summary>
        /// 设定去皮
        /// </summary>
        /// <returns></returns>
        public override bool SetTare()
        {
            // Requests tare with an empty string argument and succeeds only on the 0xf0 return
            // code.
            int tpRe = send_tare("");
            if (0xf0 == tpRe)
            {
                return true;
            }
            return false;
        }

        public bool ClearTare()
        {
            int tpRe = clear_tare();
            if (0xf0 == tpRe)
            {
                return true;
            }
            return false;
        }

        public override bool SetZero()
        {
            int tpRe = send_zero();
            if (0xf0 == tpRe)
            {
                return true;
            }
            return false;
        }
        private decimal TryDec(string _obj)
        {
            return StringTool.TryDec(_obj);
        }

    }
}
