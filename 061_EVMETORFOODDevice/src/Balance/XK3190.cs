/*
 * Reads the bytes the XK3190 scale has already sent, without sending a request, and decodes a
 * weight whose digits arrive in reverse order. GetData takes the eight characters after the first
 * one, reverses them with Reverse, and parses the result.
 */
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;

namespace EVMETOR.FOOD.Device.Balance
{
    public class XK3190 : BalanceBase
    {
        public override string GetName()
        {
            return "维肯XK3190-A15";
        }

        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            // Keeps the caller's value so that a failed parse can restore it. A short read or an
            // exception also leaves decValue unchanged.
            decimal price = decValue;
            retmsg = "";
            string strQ = "";
            _portCom.DtrEnable = true;
            try
            {
                // Reads only bytes that are already buffered, so an empty or partial frame fails
                // the length check below.
                int iCount = _portCom.BytesToRead;
                byte[] buffer = new byte[iCount];
                _portCom.Read(buffer, 0, iCount);
                strQ = Encoding.Default.GetString(buffer, 0, iCount);

                if (strQ.Length >= 9)
                {
                    // For example, if characters 1 to 8 are "05.21000", reversing gives
                    // "00012.50", which parses as 12.50.
                    strQ = Reverse(strQ.Substring(1, 8));
                    if (!decimal.TryParse(strQ, out decValue))
                    {
                        retmsg = "未知数据！" + strQ;
                        decValue = price;
                        return false;
                    }
                    else
                    {
                        return true;
                    }

                }
                else
                {
                    return false;
                }
            }
            catch
            {
                // Any exception from the port returns false and leaves retmsg empty.
                return false;
            }
        }
        /// <summary>
        /// 反转字符串
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public string Reverse(string text)
        {
            // Builds the result one character at a time, from the last index down to 0. An empty
            // input returns an empty string.
            char[] array = text.ToCharArray();
            string reversed = string.Empty;
            for (int i = array.Length - 1; i > -1; i--)
            {
                reversed += array[i];
            }
            return reversed;
        }
    }
}
