/*
 * Polls the scale over the inherited serial port by writing the single request byte 0x24 and
 * reading whatever arrives within ResponseTime. The reply must be at least nine characters long.
 * Characters one to eight are reversed to form the number, for example "=052.1000" gives
 * "0001.250", which is 1.250. Success also sets durableFlag.
 */
using System.Text;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Base;
using System.Threading;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Scale
{
    public class TCS_1530 : BalanceBase
    {
        public override string GetName()
        {
            return "建宇TCS-1530";
        }

        public override bool GetData(ref decimal decValue, ref string retmsg, ref bool durableFlag)
        {
            bool reuslt = GetXk3190Data(ref decValue, ref retmsg);
            // A reading counts as stable exactly when it was read and parsed successfully.
            durableFlag = reuslt;
            return reuslt;
        }
        #region XK_3190

        /// <summary>
        /// Builds the reversed string one character at a time, so "052.1000" becomes "0001.250".
        /// </summary>
        private string Reverse(string text)
        {
            char[] chars = text.ToCharArray();
            string reverse = string.Empty;
            for (int i = chars.Length - 1; i > -1; i--)
            {
                reverse += chars[i];
            }
            return reverse;
        }

        /// <summary>
        /// 取xk3190的重量
        /// </summary>
        /// <returns></returns>
        private bool GetXk3190Data(ref decimal decValue, ref string retmsg)
        {
            // Keeps the caller's value so that a failed parse restores it.
            decimal last = decValue;
            retmsg = "";
            string buffStr = "";
            //调用7N的读取命令： 24H-- 表示读取称的实时数据
            byte[] send07 = new byte[]{ 0x24 };
            _portCom.DtrEnable = true;

            try
            {
                _portCom.Write(send07, 0, 1);

                // The reply is read only after this wait, so any bytes arriving later are left for
                // the next call.
                System.Threading.Thread.Sleep(ResponseTime);
                int countAvailable = _portCom.BytesToRead;
                byte[] tmep = new byte[countAvailable];
                // Reads only the bytes already buffered, so the read does not block waiting for
                // more.
                _portCom.Read(tmep, 0, countAvailable);
                buffStr = Encoding.Default.GetString(tmep, 0, countAvailable);
                // A reply shorter than nine characters fails with an empty message and leaves
                // decValue unchanged.
                if (buffStr.Length >= 9)
                {
                    buffStr = buffStr.Substring(1, 8);
                    buffStr = Reverse(buffStr);
                    if (!decimal.TryParse(buffStr, out decValue))
                    {
                        retmsg = "未知数据！" + buffStr;
                        decValue = last;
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
            catch (System.Exception ex)
            {
                // Port errors such as a timeout or a closed port are reported through retmsg
                // instead of being thrown.
                retmsg = ex.Message;
                return false;
            }
        }
        #endregion
    }
}
