/*
 * Reads a scale through static imports from a native library rather than through a port, so Open
 * reports success and Close does nothing. GetData calls read_standard into a 50-byte buffer,
 * accepts only a return code of 240, and converts bytes 1 to 7 from ASCII text into the weight.
 * SetTare and ClearTare pass the native return codes back unchanged. Other imports cover a
 * display, a printer and a cash drawer.
 */
using System;
using System.Text;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Device.Balance
{
    public class DIGI5800 : BalanceBase
    {
        /// <summary>
        /// Every import binds to the same native library, and each int result is a raw code from
        /// it.
        /// </summary>
        [DllImport("pos_ad_dll_stdcall.dll")]
        public static extern int read_standard(byte[] rbuf);
        [DllImport("pos_ad_dll_stdcall.dll")]
        public static extern int ShowBalance(int total_price, int charge, int change);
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
        public static extern int ShowDisplayText(int x_pos, int y_pos, int font_size, string Text);
        [DllImport("pos_ad_dll_stdcall.dll")]
        public static extern int ClearDisplayText();
        [DllImport("pos_ad_dll_stdcall.dll")]
        public static extern int send_zero();
        [DllImport("pos_ad_dll_stdcall.dll")]
        public static extern int send_tare(string rbuf);
        [DllImport("pos_ad_dll_stdcall.dll")]
        public static extern int clear_tare();

        /// <summary>
        /// Ignores all port settings and always returns true.
        /// </summary>
        public override bool Open(String printerPort, int BaudRate, char cParity, byte ByteSize, byte StopBits1)
        {
            return true;
        }

        public override void Close()
        {
        }

        public override string GetName()
        {
            return "寺冈RM-5800/RM-5801";
        }

        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            try
            {
                byte[] rBuf = new byte[50];
                int iRtn = 0;
                iRtn = read_standard(rBuf);
                // Only a code of 240 is accepted. Any other code sets the failure message and a
                // zero weight.
                if (iRtn == 240)
                {
                    // A failure while copying or converting is swallowed, and the method then
                    // returns false without setting retmsg.
                    try
                    {
                        byte[] rBuf1 = new byte[7];
                        byte[] rBuf2 = new byte[8];
                        // Copies buffer positions 1 to 7 into rBuf1 and 9 to 16 into rBuf2.
                        // Positions 0 and 8 are skipped.
                        for (int i = 1; i <= 16; i++)
                        {
                            if (i <= 7)
                            {
                                rBuf1[i - 1] = rBuf[i];
                            }
                            else if (i > 8)
                            {
                                rBuf2[i - 9] = rBuf[i];
                            }
                        }
                        decValue = SIString.TryDec(Encoding.ASCII.GetString(rBuf1));
                        return true;
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    retmsg = "读取数据失败！";
                    decValue = 0;
                }
            }
            catch (Exception ex)
            {
                // Any other exception, including a failure of the native call itself, is shown in
                // a message box, and the method returns false.
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
            return false;
        }
        public override int SetTare()
        {
            int iRtn = 0;
            // Returns the native tare result code unchanged.
            iRtn = send_tare("");
            return iRtn;
        }
        public override int ClearTare()
        {
            int iRtn = 0;
            iRtn = clear_tare();
            return iRtn;
        }
    }
}
