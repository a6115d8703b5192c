/*
 * Reads a weight from a serial price scale. GetData clears the shared fields, hooks a DataReceived
 * handler on the base class port, sends the single byte 0x52 and then polls a flag for up to five
 * seconds. The handler runs on the port's event thread and collects text until a reply looks
 * complete. It then records an underload message, an overload message or the parsed weight, and
 * sets the flag only for a parsed weight. The handler is removed in finally, so subscriptions do
 * not pile up across calls.
 */
using System;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using EVMETOR.Hardware.Balance;

namespace EVMETOR.Hardware
{
    public class XK3190_A12E : BalanceBase
    {
        //锁
        private static readonly object lockprint = new object();
         /// <summary>
         /// Error text set by the event handler; GetData copies it out when no weight arrives in
         /// time.
         /// </summary>
         string retmsgs = "";
        /// <summary>
        /// 称重
        /// </summary>
        /// <returns></returns>
        public override string GetName()
        {
            return "耀华A12 (E)计价秤";
        }

        /// <summary>
        /// 获取称重值
        /// </summary>
        /// <param name="decValue"> 重量</param>
        /// <param name="retmsg">失败信息</param>
        /// <returns></returns>
        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            // Handler state is reset before subscribing, so leftover text or a flag from an
            // earlier call cannot satisfy this one.
            decValues = 0;
            retmsgs = "";
            isgetdate = false;
            isbusy = false;
            recvbuf = "";
            decValue = 0;
            retmsg = "";
            // Listens for the reply, then sends the one-byte request to the scale and waits 900 ms.
            byte[] cmd56 = { 0x52 };
            _portCom.DataReceived += _portCom_DataReceived;
            try
            {
                _portCom.Write(cmd56, 0, cmd56.Length);
                Thread.Sleep(900);
                DateTime date1 = DateTime.Now;
                // Polls isgetdate for up to 5 s after the 900 ms pause. Underload, overload and
                // unparseable replies never set it, so those cases end here with retmsg holding
                // the handler's message.
                while ((DateTime.Now - date1).TotalSeconds < 5)
                {
                    if (isgetdate)
                    {
                        decValue = decValues;
                        return true;
                    }

                }
                retmsg = retmsgs;
                return false;

            }
            finally
            {
                // Runs on every exit, including when Write throws, so the handler never stays
                // attached after the call.
                _portCom.DataReceived -= _portCom_DataReceived;
            }


        }

        /// <summary>
        /// 是否已获取数据
        /// </summary>
        private bool isgetdate;
        /// <summary>
        /// Weight parsed by the handler; GetData copies it only once isgetdate is true.
        /// </summary>
        private decimal decValues;
        /// <summary>
        /// Once set, makes the handler ignore every later event until the next GetData clears it.
        /// </summary>
        private bool isbusy;
        /// <summary>
        /// Collects ReadExisting text across events, because one reply can arrive in several
        /// pieces.
        /// </summary>
        private string recvbuf = "";

        void _portCom_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {

            if (isbusy)
            {
                return;
            }
            recvbuf += _portCom.ReadExisting();
            string str = recvbuf;

            byte[] cmd570 = { 0x0A };
            // A reply counts as complete once at least 12 characters have arrived and a line feed
            // is present; for example "wn0001.250kg\n" is 13 characters.
            if (str.Length >= 12 && str.IndexOf(Encoding.ASCII.GetString(cmd570)) >= 0)
            {
                ///欠载
                if (regOwe.IsMatch(str))
                {

                    // A minus sign anywhere in the buffer is read as underload. It is checked
                    // before the weight, so a negative reading is never returned as a value.
                    retmsgs = "欠载";
                    isgetdate = false;
                    decValues = 0;
                    return;
                }
                if (regOL.IsMatch(str))
                {
                    retmsgs = "超载";
                    isgetdate = false;
                    decValues = 0;
                    return;
                }
                // Uses the last weight token, so the newest of several accumulated readings wins.
                // For example, "wn0001.250kg" yields "0001.250", which parses as 1.250.
                MatchCollection mcol = regValue.Matches(str);
                if (mcol != null && mcol.Count > 0)
                {
                    _match = regGetValue.Match(mcol[mcol.Count - 1].Value);
                    if (_match.Success)
                    {

                        if (!decimal.TryParse(_match.Value, out decValues))
                        {
                            retmsgs = "未知数据！" + str;
                            isgetdate = false;
                            return;
                        }
                        isgetdate = true;
                        return;
                    }
                }

            }
            else
            {
                // Wait for the rest of the reply in later events.
                retmsgs = "超时,未取到数据！";
                return;
            }
            // This is reached when a complete buffer has no weight pattern.
            isbusy = true;
            retmsgs = "超时,未取到数据！";


        }

        /// <summary>
        /// Matches a wn, ww or wt prefix, then digits, any one character, digits, and a kg or lb
        /// unit.
        /// </summary>
        Regex regValue = new Regex(@"(wn|ww|wt)\d+.\d+(kg|lb)");
        private Match _match;
        Regex regGetValue = new Regex(@"\d+.\d+");
        /// <summary>
        /// Both patterns are tested as plain substrings of the whole buffer.
        /// </summary>
        Regex regOwe = new Regex("-");
        Regex regOL = new Regex("OL");

    }
}
