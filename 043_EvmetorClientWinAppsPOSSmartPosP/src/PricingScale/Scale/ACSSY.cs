/*
 * Reads a weight from a serial scale. The code sends one fixed request frame and polls the port up
 * to three times, adding each read to one buffer and testing it with regular expressions for a
 * stable frame, a changing frame, or an underload or overload frame. The five-digit weight field
 * is parsed and divided by 1000. LoadData and ListenData send nothing: they parse what the port
 * already holds, splitting on the end marker and scanning frames from newest to oldest.
 * portCom_DataReceived parses the first frame that is long enough into its own fields. The
 * regexes, buffer, attempt counter and match are instance fields that every GetData call reuses,
 * so concurrent calls on one instance share them.
 */
using System;
using System.IO.Ports;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Scale
{
    public class ACSSY : Base.BalanceBase
    {
        /// <summary>
        /// These control characters are built once per type and are the pieces every frame pattern
        /// below is made of.
        /// </summary>
        static string startFlag = ((char)0x02).ToString();
        static string endflag = ((char)0x03).ToString();
        static string esc = ((char)0x1b).ToString();
        static string overloadFlag = ((char)0x5e).ToString();
        /// <summary>
        /// A frame has this layout: startFlag, "02", ESC, a status digit, ESC, five digits, ESC,
        /// six digits, ESC, six digits, endflag. Status "0" here marks a stable reading, and status
        /// "1" in the next pattern marks a reading that is still changing.
        /// </summary>
        Regex checkRealValueReg = new Regex(startFlag + "02" + esc + "0" + esc + @"\d{5}" + esc + @"\d{6}" + esc + @"\d{6}" + endflag);
        Regex checkMutativeValueReg = new Regex(startFlag + "02" + esc + "1" + esc + @"\d{5}" + esc + @"\d{6}" + esc + @"\d{6}" + endflag);
        /// <summary>
        /// getValueReg1 cuts a matched frame down to the part that ends with the five-digit weight
        /// field. getValueReg2 then takes the first run of five digits from it, and that run is the
        /// weight, because "02" and the status digit are too short to match.
        /// </summary>
        Regex getValueReg1 = new Regex(startFlag + "02" + esc + @"\d" + esc + @"\d{5}" + esc);
        Regex getValueReg2 = new Regex(@"\d{5}");
        Match _match;
        /// <summary>
        /// The weight field holds five 'u' characters on underload; the next pattern matches five
        /// '^' characters on overload.
        /// </summary>
        Regex checkOweReg = new Regex(startFlag + "02" + esc + @"\d" + esc + "u{5}" + esc);
        Regex checkOverloadReg = new Regex(startFlag + "02" + esc + @"\d" + esc + @"\^{5}" + esc);
        StringBuilder valueStr;
        string tempStr = string.Empty;
        /// <summary>
        /// The number of polling attempts left in the current GetData call.
        /// </summary>
        int num = 0;
        /// <summary>
        /// Holds the message set by portCom_DataReceived when its data cannot be parsed or is
        /// missing.
        /// </summary>
        string retmsgs = "";

        public ACSSY()
        {

        }

        public override string GetName()
        {
            return "托利多ACS-SY(VIVA)";
        }

        public override bool GetData(ref decimal decValue, ref string retmsg, ref bool durableFlag)
        {
            try
            {
                decValue = 0.0M;
                retmsg = "未取到数据";
                durableFlag = false;

                // Allows three attempts, each after a ResponseTime sleep, so a call with no answer
                // takes about three times ResponseTime.
                num = 3;

                tempStr = string.Empty;
                // Each call starts with an empty buffer, so nothing left from earlier calls is
                // matched. Within a call the reads accumulate, so a frame that arrives split over
                // two reads can still match.
                valueStr = new StringBuilder();

                // The request is written once, before polling starts. SendData writes nothing when
                // the port is null or closed.
                byte[] normalData = { 0x04, 0x02, 0x31, 0x30, 0x03 };
                SendData(normalData);
                do
                {
                    Thread.Sleep(ResponseTime);
                    if (!_portCom.IsOpen)
                    {
                        return false;
                    }

                    valueStr.Append(_portCom.ReadExisting());

                    if (valueStr.Length > 0)
                    {
                        tempStr = valueStr.ToString();

                        // A stable match sets durableFlag. If neither the stable nor the changing
                        // pattern matches, the underload and overload checks may end the call.
                        // Otherwise _match holds a failed match, the parse below is skipped and
                        // the loop tries again.
                        if ((_match = checkRealValueReg.Match(tempStr)).Success)
                        {
                            durableFlag = true;
                        }
                        else if (!(_match = checkMutativeValueReg.Match(tempStr)).Success)
                        {
                            if (checkOweReg.IsMatch(tempStr))
                            {
                                retmsg = "uuuuuu";
                                return false;
                            }
                            else if (checkOverloadReg.IsMatch(tempStr))
                            {
                                retmsg = "^^^^^^";
                                return false;
                            }
                        }

                        if (_match.Success)
                        {
                            tempStr = _match.Value;

                            // _match is reassigned twice: first to the prefix that ends with the
                            // weight field, then to the five digits inside it.
                            if ((_match = getValueReg1.Match(_match.Value)).Success)
                            {
                                if ((_match = getValueReg2.Match(_match.Value)).Success)
                                {
                                    tempStr = _match.Value;

                                    if (decimal.TryParse(tempStr, out decValue))
                                    {
                                        // The field is in thousandths: "01250" parses as 1250 and
                                        // is returned as 1.250.
                                        decValue = decValue / 1000;
                                        retmsg = "";
                                        return true;
                                    }
                                }
                            }
                        }
                    }

                    // When all attempts fail, the method returns false and retmsg keeps the "not
                    // found" message set at the start.
                    num--;
                }
                while (num > 0);

                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes the bytes and only then turns on DTR and RTS and sets a 5000 ms read timeout, so
        /// these settings apply to later port operations.
        /// </summary>
        public void SendData(byte[] bytes)
        {
            try
            {
                if (_portCom != null && _portCom.IsOpen)
                {
                    _portCom.Write(bytes, 0, bytes.Length);
                    _portCom.DtrEnable = true;
                    _portCom.RtsEnable = true;
                    _portCom.ReadTimeout = 5000;
                }
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 只取单次数据
        /// </summary>
        /// <param name="value">取到的重量</param>
        public void LoadData(ref decimal value, ref string ret)
        {
            // Makes one read of what is buffered and sends no request. It needs at least 26
            // characters and an end marker. The text is split on the end marker, empty pieces are
            // dropped, and pieces are scanned from last to first, so the newest frame wins.
            if (_portCom != null && _portCom.IsOpen)
            {
                string tempStr = _portCom.ReadExisting();
                byte[] end = { 0x03 };  //结束符

                decimal tpNum;
                string tpStr = "";
                tpNum = 0;
                if (tempStr.Length >= 26 && tempStr.IndexOf(Encoding.ASCII.GetString(end)) >= 0)
                {
                    string[] strArry = tempStr.Split(new string[] { Encoding.ASCII.GetString(end) }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = strArry.Length - 1; i >= 0; i--)
                    {
                        string str = strArry[i];
                        if (str.Length >= 25 && str.StartsWith(Encoding.ASCII.GetString(new byte[] { 0x02 })))
                        {
                            // The weight is characters 6 to 10, the same field the GetData
                            // patterns read. For example, a frame with "01250" at that place gives
                            // 1.250.
                            tpStr = str.Substring(0, 11).Substring(6, 5).Trim();
                            if (tpStr == "uuuuu")
                            {
                                value = 0.0M;
                                ret = "负载";
                                break;
                            }
                            else
                            {
                                // An unparsable frame only records a message, and the scan goes on
                                // to older frames.
                                if (!decimal.TryParse(tpStr, out tpNum))
                                {
                                    ret = "未知数据" + tpStr;
                                }
                                else
                                {
                                    value = tpNum / 1000;
                                    // "Over" marks success here, and break stops at the newest
                                    // parsable frame. An underload frame also stops the scan.
                                    ret = "Over";
                                    break;
                                }
                            }
                        }
                    }
                }//end if
            }
            else
            {
                // On a null or closed port the value is set to zero and the message reports a
                // closed port.
                value = 0.0M;
                ret = "端口关闭";
            }
        }

        /// <summary>
        /// 连续取值
        /// </summary>
        public void ListenData(ref decimal value, ref string ret)
        {
            // Parses in the same way as LoadData: a single read, newest frame first, weight in
            // thousandths, underload reported as zero.
            if (_portCom != null && _portCom.IsOpen)
            {
                string tempStr = _portCom.ReadExisting();
                byte[] end = { 0x03 };  //结束符

                decimal tpNum;
                string tpStr = "";
                tpNum = 0;
                if (tempStr.Length >= 26 && tempStr.IndexOf(Encoding.ASCII.GetString(end)) >= 0)
                {
                    string[] strArry = tempStr.Split(new string[] { Encoding.ASCII.GetString(end) }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = strArry.Length - 1; i >= 0; i--)
                    {
                        string str = strArry[i];
                        if (str.Length >= 25 && str.StartsWith(Encoding.ASCII.GetString(new byte[] { 0x02 })))
                        {
                            tpStr = str.Substring(0, 11).Substring(6, 5).Trim();
                            if (tpStr == "uuuuu")
                            {
                                value = 0.0M;
                                ret = "负载";
                                break;
                            }
                            else
                            {
                                if (!decimal.TryParse(tpStr, out tpNum))
                                {
                                    ret = "未知数据" + tpStr;
                                }
                                else
                                {
                                    value = tpNum / 1000;
                                    ret = "Over";
                                    break;
                                }
                            }
                        }
                    }
                }//end if
            }
            else
            {
                value = 0.0M;
                ret = "端口关闭";
            }
        }

        /// <summary>
        /// Once isbusy is true the handler returns as soon as it is entered; within this class it
        /// is only ever set to true.
        /// </summary>
        bool isbusy = false;
        decimal decValues = 0.0M;
        bool isgetdate = false;
        /// <summary>
        /// Unlike LoadData, this takes the first piece of 25 or more characters, scanning from
        /// oldest to newest and without checking the start marker. It puts its result in decValues
        /// and isgetdate and returns nothing.
        /// </summary>
        private void portCom_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (isbusy) return;
            if (!_portCom.IsOpen)
            {
                return;
            }
            string tempStr = _portCom.ReadExisting();

            byte[] end = { 0x03 };  //结束符
            if (tempStr.Length >= 26 && tempStr.IndexOf(Encoding.ASCII.GetString(end)) >= 0)
            {
                string[] strArry = tempStr.Split(new string[] { Encoding.ASCII.GetString(end) }, StringSplitOptions.RemoveEmptyEntries);
                isbusy = true;

                string str;
                string tpStr = "";
                for (int i = 0; i < strArry.Length; i++)
                {
                    str = strArry[i];
                    if (str.Length >= 25)
                    {
                        tpStr = str.Substring(0, 11).Substring(6, 5).Trim();
                        break;
                    }
                }//end for
                // An underload is stored as zero and still counts as data received.
                if (tpStr == "uuuuu")
                {
                    decValues = 0.0M;
                    isgetdate = true;
                    return;
                }
                // A failed parse sets the message and leaves isgetdate unchanged.
                if (!decimal.TryParse(tpStr, out decValues))
                {
                    retmsgs = "未知数据！" + tpStr;
                    return;
                }
                decValues = decValues / 1000;
                isgetdate = true;
            }//end if
            else
            {
                // A read that is too short or has no end marker is treated as a timeout.
                isbusy = true;
                retmsgs = "超时,未取到数据！";
            }
        }
    }
}
