/*
 * Reads a weight from a DS-788 DIGI scale through the _portCom serial port, which this class
 * inherits rather than declares. GetData waits half a second, takes whatever text has arrived and
 * keeps the last complete line. It then parses that line's first seven characters as a decimal and
 * passes a reason back through retmsg on each failure.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO.Ports;
using System.Threading;
using EVMETOR.Renbenor.Common.Utils;

namespace EVMETOR.Renbenor.Device.Balance
{
    public class DS788DIGI : BalanceBase
    {
        [DllImport(@"Libraries\pos_ad_dll_stdcall.dll")]
        private static extern Int64 read_standard(ref string sb);

        public override string GetName()
        {
            return "DS-788 DIGI";
        }

        /// <summary>
        /// Both outputs are reset first, so a failed read leaves decValue at 0 and retmsg holding a
        /// reason.
        /// </summary>
        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            decValue = 0;
            retmsg = "";
            string buffer = "";


            // The pause lets frames arrive before ReadExisting, which returns only what is already
            // buffered.
            System.Threading.Thread.Sleep(500);
            try
            {
                buffer = _portCom.ReadExisting();
            }
            catch (InvalidOperationException)
            {
                // SerialPort raises InvalidOperationException when the port is not open. That case
                // is not logged, unlike the other two.
                retmsg = "未取到数据！请重试！";
                return false;
            }
            catch (TimeoutException ex)
            {
                EVMETOR.Renbenor.Common.Utils.Logger.Instance.Error(ex);
                retmsg = "未取到数据！请重试！";
                return false;
            }
            catch (Exception ex)
            {
                EVMETOR.Renbenor.Common.Utils.Logger.Instance.Error(ex);
                retmsg = "未取到数据！请重试！";
                return false;
            }

            if (buffer.Length < 9 && buffer.IndexOf('\n') > 0)
            {
                retmsg = "未取到数据！请重试！";
                return false;
            }
            else if (buffer.Length > 0 && buffer.IndexOf('\n') >= 8)
            {
                // The weight is read from the 9 characters ending at the last line break, so the final
                // complete frame wins when several have arrived. Its first 7 characters are the value; for
                // "0012.34\r\n" that gives "0012.34".
                int lastEnd = buffer.LastIndexOf('\n');
                buffer = buffer.Substring(lastEnd - 8, 9);
                buffer = buffer.Substring(0, 7);
                if (buffer.Substring(0, 1) == "1")
                {
                    retmsg = "重量溢出！" + buffer;
                    return false;
                }
                // decimal.TryParse uses the current culture, so the frame's decimal separator must
                // match it.
                if (!decimal.TryParse(buffer, out decValue))
                {
                    retmsg = "未知数据！" + buffer;
                    return false;
                }
                return true;
            }
            else
            {
                retmsg = "超时,未取到数据！";
                return false;
            }
        }



    }
}
