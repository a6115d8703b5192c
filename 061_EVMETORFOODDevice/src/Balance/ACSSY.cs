/*
 * Reads a weight from a serial balance. ListenData sends a fixed request frame once, then polls
 * the port up to three times, collecting text and matching it against frame patterns built from
 * the STX, ESC and ETX strings declared at the end of the class. A matched frame yields its first
 * five-digit field divided by 1000. GetData wraps ListenData and returns its success flag. A
 * separate DataReceived handler parses the same field from one ReadExisting result and stores it
 * in instance fields, and SendData writes bytes only when the port is open.
 */
using System;
using System.IO.Ports;
using System.Text;
using System.Text.RegularExpressions;

namespace EVMETOR.FOOD.Device.Balance
{
    public class ACSSY : BalanceBase
    {
        /// <summary>
        /// Whole frame: STX, 02, ESC, a 0 flag, ESC, five digits, ESC, six digits, ESC, six digits,
        /// ETX. ListenData sets durableFlag only for this variant.
        /// </summary>
        private Regex checkRealValueReg = new Regex(startFlag + "02" + esc + "0" + esc + "\\d{5}" + esc + "\\d{6}" + esc + "\\d{6}" + endflag);

        /// <summary>
        /// Same layout as checkRealValueReg but with a 1 flag; the value is still parsed, but
        /// durableFlag stays false.
        /// </summary>
        private Regex checkMutativeValueReg = new Regex(startFlag + "02" + esc + "1" + esc + "\\d{5}" + esc + "\\d{6}" + esc + "\\d{6}" + endflag);

        /// <summary>
        /// Cuts a matched frame down to its header plus the five-digit field, so getValueReg2 can
        /// then pick that field out.
        /// </summary>
        private Regex getValueReg1 = new Regex(startFlag + "02" + esc + "\\d" + esc + "\\d{5}" + esc);

        /// <summary>
        /// The first run of five digits in the cut-down header is the weight field, because the 02
        /// and the flag are shorter than five digits.
        /// </summary>
        private Regex getValueReg2 = new Regex("\\d{5}");

        /// <summary>
        /// Five 'u' characters in the weight field; ListenData reports the underload message for
        /// it, while DataReceived treats the same text as zero.
        /// </summary>
        private Regex checkOweReg = new Regex(startFlag + "02" + esc + "\\d" + esc + "u{5}" + esc);

        /// <summary>
        /// Five '^' characters in the weight field, reported as overload.
        /// </summary>
        private Regex checkOverloadReg = new Regex(startFlag + "02" + esc + "\\d" + esc + "\\^{5}" + esc);

        private Match _match;

        private StringBuilder valueStr = new StringBuilder();

        private string tempStr = String.Empty;

        private int num;

        private bool success;

        private bool isbusy;

        private decimal decValues;

        private string retmsgs = "";

        private bool isgetdate;

        public override string GetName()
        {
            return "托利多ACS-SY(VIVA)";
        }


        /// <summary>
        /// The durable flag from ListenData goes into a local and is dropped; only the success
        /// field reaches the caller.
        /// </summary>
        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            bool ret = true;

            ListenData(ref decValue, ref retmsg, ref ret);

            return success;
        }

        /// <summary>
        /// 开启读取数据事件
        /// </summary>
        private void _portCom_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            // Once isbusy has been set by either branch below, every later event returns here.
            if (isbusy) return;

            string temp = _portCom.ReadExisting();

            byte[] n = { 0x03 };

            // A usable reply needs at least 26 characters and an ETX; anything else is reported as
            // a timeout.
            if (temp.Length >= 26 && temp.IndexOf(System.Text.Encoding.ASCII.GetString(n)) >= 0)
            {
                string[] strss = temp.Split(new string[] { System.Text.Encoding.ASCII.GetString(n) },
                    StringSplitOptions.RemoveEmptyEntries);

                isbusy = true;

                string strValue = "";

                foreach (string s in strss)
                {
                    // Takes the first ETX-split segment that starts with STX and has flag 0 at
                    // index 4. Indexes: 0 STX, 1 and 2 the 02, 3 ESC, 4 flag, 5 ESC, 6 to 10 the
                    // weight.
                    if (s.Length >= 25 && s.StartsWith(System.Text.Encoding.ASCII.GetString(new byte[] { 0x02 })) && s.Substring(4, 1) == "0")
                    {
                        // Substring(0, 11) then (6, 5) yields characters 6 to 10, the five-digit
                        // weight.
                        strValue = s.Substring(0, 11).Substring(6, 5).Trim();
                        break;
                    }
                }

                if (strValue == "uuuuu")
                {
                    decValues = 0;
                    isgetdate = true;
                    return;
                }

                // An empty strValue, when no segment qualified, also fails TryParse and ends up
                // here.
                if (!decimal.TryParse(strValue, out decValues))
                {
                    retmsgs = "未知数据！" + strValue;
                    return;
                }
                else
                {
                    // Example: "01250" parses to 1250 and becomes 1.25.
                    decValues = decValues / 1000;
                    isgetdate = true;
                }
            }
            else
            {
                isbusy = true;
                retmsgs = "超时,未取到数据！";
            }

        }

        public override void ListenData(ref  decimal value, ref  string ret, ref bool durableFlag)
        {
            // Resets outputs and buffers, so a call that finds no frame returns 0 with the no-data
            // message.
            success = false;
            value = 0;
            ret = "未取到数据";
            num = 3;
            tempStr = string.Empty;
            valueStr = new StringBuilder();
            // The request goes out once; the loop below only reads.
            SendData(new byte[] { 0x04, 0x02, 0x31, 0x30, 0x03 });
            durableFlag = false;
            do
            {
                // Three polls 190 ms apart, about 570 ms in total. Text accumulates across polls,
                // so a frame split over several reads still matches.
                System.Threading.Thread.Sleep(190);
                valueStr.Append(_portCom.ReadExisting());
                if (valueStr.Length > 0)
                {
                    tempStr = valueStr.ToString();
                    if ((_match = checkRealValueReg.Match(tempStr)).Success)
                    {
                        durableFlag = true;
                    }
                    else if ((_match = checkMutativeValueReg.Match(tempStr)).Success)
                    {
                    }
                    else if (checkOweReg.IsMatch(tempStr))
                    {
                        ret = "欠载";
                    }
                    else if (checkOverloadReg.IsMatch(tempStr))
                    {
                        ret = "过载";
                    }
                    // After the underload or overload branch, _match still holds the failed
                    // mutative match, so only the message is set and polling continues.
                    if (_match.Success)
                    {
                        tempStr = _match.Value;
                        if ((_match = getValueReg1.Match(_match.Value)).Success)
                        {
                            if ((_match = getValueReg2.Match(_match.Value)).Success)
                            {
                                tempStr = _match.Value;
                                if (decimal.TryParse(tempStr, out value))
                                {
                                    // Returns on the first parsed value; for example "00850"
                                    // becomes 0.85.
                                    value = value / 1000;
                                    ret = "";
                                    success = true;
                                    return;
                                }
                            }
                        }
                    }
                }
                num--;
            } while (num > 0);
        }

        public override void SendData(byte[] bytes)
        {
            try
            {
                if (_portCom != null && _portCom.IsOpen)
                {
                    // DTR and RTS are raised before each write.
                    _portCom.DtrEnable = true;
                    _portCom.RtsEnable = true;
                    // Read timeout is 5000 ms. If the port is null or closed, nothing is written
                    // and no error is raised.
                    _portCom.ReadTimeout = 5000;
                    _portCom.Write(bytes, 0, bytes.Length);
                }
            }
            catch
            {
                throw;
            }
        }

        private string c = "";

        /// <summary>
        /// Static initializers run before instance field initializers, so the Regex fields above
        /// can use these strings even though they are declared earlier.
        /// </summary>
        private static string startFlag = '\u0002'.ToString();//报文开始符(STX)

        private static string endflag = '\u0003'.ToString();//报文结束符(ETX)

        private static string esc = '\u001B'.ToString();//字段分隔符(ESC)

        private static string overloadFlag = '^'.ToString();

    }
}
