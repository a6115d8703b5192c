/*
 * Asks for a reading by writing one byte, waits ResponseTime, reads exactly the bytes available at
 * that moment, and decodes them with the system default code page. Characters 1 to 8 of the reply
 * are reversed and then parsed as the weight. On a parse failure, decValue goes back to the
 * caller's value. GetData always sets durableFlag to true, including when the read fails.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.PricingScale.Scale
{
    using System;
    using System.IO.Ports;
    using System.Threading;
    using System.Text;
    /// <summary>
    /// 建宇TCS_1530
    ///描述：    电子称式样目录 XKC-Y40F
    ///标签打印机型号 TSC-TTP247
    ///电源 AC220V+6%, 50Hz+8%
    /// </summary>
    public class TCS_1530 : Base.BalanceBase
    {
        public TCS_1530()
        {
        }
        public override String GetName()
        {
            return "建宇TCS-1530";
        }

        public override bool GetData(ref decimal decValue, ref string retmsg, ref bool durableFlag)
        {
            // durableFlag is set after the read whatever the read returns.
            bool Flag = GetXk3190Data(ref decValue, ref retmsg);
            durableFlag = true;
            return Flag;
        }

        /// <summary>
        /// 正序转反序
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private string Reverse(string text)
        {
            // The string is built by adding characters one at a time. Example: "052.1000" becomes
            // "0001.250".
            char[] charArray = text.ToCharArray();
            string reverseText = string.Empty;
            for (int i = charArray.Length - 1; i > -1; i--)
            {
                reverseText += charArray[i];
            }
            return reverseText;
        }

        /// <summary>
        /// 通用，前面加1个字符如:"&"才可以读数据
        /// 返回值:格式0000005kg
        /// </summary>
        /// <param name="decValue">当前值</param>
        /// <param name="retmsg">返回信息</param>
        /// <returns>成功或否</returns>
        private bool GetXk3190Data(ref decimal decValue, ref string retmsg)
        {
            decimal OldDecValue = decValue;
            retmsg = "";
            string Zjz = "";
            byte[] buff = new byte[] { 0x24 };
            this._portCom.DtrEnable = true;
            try
            {
                _portCom.Write(buff, 0, 1);
                Thread.Sleep(ResponseTime);

                // BytesToRead is read once, so bytes that arrive after this point stay in the
                // buffer for the next call.
                int len = _portCom.BytesToRead;
                Byte[] bytes = new Byte[len];
                _portCom.Read(bytes, 0, len);
                Zjz = System.Text.Encoding.Default.GetString(bytes, 0, len);
                // At least nine characters are needed because the first one is skipped and the
                // next eight are used. Example: "=052.1000" gives "052.1000", which reverses to
                // "0001.250" and parses as 1.250.
                if (Zjz.Length >= 9)
                {
                    Zjz = Reverse(Zjz.Substring(1, 8));
                    if (!decimal.TryParse(Zjz, out decValue))
                    {
                        retmsg = "未知数据！" + Zjz;
                        decValue = OldDecValue;
                        return false;
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                // An exception from the write or the read, for example on a port that is not open,
                // becomes retmsg and leads to false.
                retmsg = ex.Message;
            }
            return false;
        }
    }
}
