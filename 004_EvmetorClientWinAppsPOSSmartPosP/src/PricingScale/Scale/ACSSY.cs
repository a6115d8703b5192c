/*
 * Reads a weight from a scale whose replies are frames bounded by 0x02 and 0x03, with fields
 * separated by 0x1B. GetData sends a fixed request through SendData once. Up to three times, it
 * then sleeps ResponseTime, appends the buffered text and tries the stable, changing, underload
 * and overload patterns in that order. From a stable or changing frame it extracts the first
 * five-digit field and divides it by 1000. LoadData and ListenData run the same synchronous steps:
 * they split one read on 0x03 and scan the pieces from newest to oldest. portCom_DataReceived
 * parses the first long piece into decValues and isgetdate.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Text.RegularExpressions;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.PricingScale.Base;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.SystemParm;
using System.Threading;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.PricingScale.Scale
{
    public class ACSSY : BalanceBase
    {
        //数据帧始末		0x02 ～ 0x03
        //数据区分隔		0x1B
        private static string startFlag = ((char)0x02).ToString();
        private static string endflag = ((char)0x03).ToString();
        private static string esc = ((char)0x1B).ToString();
        private static string overloadFlag = ((char)'^').ToString();

        /// <summary>
        /// Stable frame: start byte, "02", separator, status 0, then fields of 5, 6 and 6 digits,
        /// each after a separator, then the end byte.
        /// </summary>
        Regex checkRealValueReg = new Regex(startFlag + "02" + esc + "0" + esc + @"\d{5}" + esc + @"\d{6}" + esc + @"\d{6}" + endflag);//稳定数据验证正则表达式
        /// <summary>
        /// Same layout as the stable frame, but with status 1.
        /// </summary>
        Regex checkMutativeValueReg = new Regex(startFlag + "02" + esc + "1" + esc + @"\d{5}" + esc + @"\d{6}" + esc + @"\d{6}" + endflag);//实时数据验证正则表达式
        /// <summary>
        /// Matches the frame up to and including the separator after the first field, with any
        /// status digit.
        /// </summary>
        Regex getValueReg1 = new Regex(startFlag + "02" + esc + @"\d" + esc + @"\d{5}" + esc);//取数据第一步正则表达式
        /// <summary>
        /// Runs on the step-one match and finds its first five-digit run; "02" and the status are
        /// shorter, so this run is always the first field.
        /// </summary>
        Regex getValueReg2 = new Regex(@"\d{5}");//取数据第二步正则表达式
        /// <summary>
        /// Underload and overload frames hold five u characters or five ^ characters in the first
        /// field.
        /// </summary>
        Regex checkOweReg = new Regex(startFlag + "02" + esc + @"\d" + esc + @"u{5}" + esc);//检查是否欠载
        Regex checkOverloadReg = new Regex(startFlag + "02" + esc + @"\d" + esc + @"\^{5}" + esc);//检查是否超载     

        /// <summary>
        /// Shared by the steps of GetData. After the pattern chain it holds the last match tried,
        /// which has failed when no frame pattern matched.
        /// </summary>
        Match _match;

        StringBuilder valueStr;
        /// <summary>
        /// Number of read attempts left in GetData.
        /// </summary>
        int num;
        bool isbusy = false;
        decimal decValues = 0m;
        bool isgetdate = false;
        string tempStr = string.Empty;

        private string retmsgs = "";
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
                decValue = 0m;
                // retmsg starts as a failure message and is cleared only when a value parses, so
                // three unmatched reads return it.
                retmsg = "未取到数据";
                durableFlag = false;

                num = 3;
                tempStr = string.Empty;
                valueStr = new StringBuilder();
                // The request is sent once; the loop below only reads.
                this.SendData(new byte[] { 0x04, 0x02, 0x31, 0x30, 0x03 });
                do
                {
                    Thread.Sleep(ResponseTime);
                    // Reads accumulate, so a frame split across attempts can still match on a
                    // later attempt.
                    valueStr.Append(this._portCom.ReadExisting());
                    if (valueStr.Length > 0)
                    {
                        tempStr = valueStr.ToString();
                        // Match returns the first frame in the text, which may be the oldest. A
                        // stable frame wins even if a changing frame is also present.
                        if ((_match = checkRealValueReg.Match(tempStr)).Success)
                            durableFlag = true;
                        else if ((_match = checkMutativeValueReg.Match(tempStr)).Success) { }
                        else if (checkOweReg.IsMatch(tempStr))
                        {
                            // Underload and overload count only when the text has no stable or
                            // changing frame.
                            retmsg = "uuuuuu";
                            return false;
                        }
                        else if (checkOverloadReg.IsMatch(tempStr))
                        {
                            retmsg = "^^^^^^";
                            return false;
                        }
                        if (_match.Success)
                        {
                            tempStr = _match.Value;
                            if ((_match = getValueReg1.Match(_match.Value)).Success)
                            {
                                if ((_match = getValueReg2.Match(_match.Value)).Success)
                                {
                                    tempStr = _match.Value;
                                    if (decimal.TryParse(tempStr, out decValue))
                                    {
                                        // Example: the field 01250 parses to 1250, which becomes
                                        // 1.25.
                                        decValue = decValue / 1000m;
                                        retmsg = "";
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                    // An attempt that matched nothing, or whose digits did not parse, uses up one
                    // of the three tries; the total wait is about three times ResponseTime.
                    num--;

                } while (num > 0);
                
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 发送命令代码
        /// </summary>
        /// <param name="bytes"></param>
        public void SendData(byte[] bytes)
        {
            try
            {
                // Does nothing when the port is missing or closed, and reports no error in that
                // case.
                if (this._portCom != null && _portCom.IsOpen)
                {
                    this._portCom.Write(bytes, 0, bytes.Length);
                    // DTR, RTS and the read timeout are set again after every command is written.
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
        /// 从缓冲区加载数据
        /// </summary>
        /// <param name="value">返回数值</param>
        /// <param name="ret">提示消息</param>
        public void LoadData(ref decimal value, ref string ret)
        {
            // Unlike GetData, this sends nothing and reads only what is already buffered.
            if (this._portCom != null && _portCom.IsOpen)
            {
                string buffer = _portCom.ReadExisting();

                byte[] begin = new byte[1] { 0x3 };

                decimal num;
                num = 0m;

                // Needs at least 26 characters and an end byte within this single read.
                if (buffer.Length >= 26 && buffer.IndexOf(System.Text.Encoding.ASCII.GetString(begin)) >= 0)
                {
                    // Splitting on the end byte leaves each frame with its start byte at index 0;
                    // empty pieces are dropped.
                    string[] arr = buffer.Split(new string[] { System.Text.Encoding.ASCII.GetString(begin) }, StringSplitOptions.RemoveEmptyEntries);
                    string ddd = "";

                    // The newest piece is checked first, so the latest complete frame wins.
                    for (int j = arr.Length - 1; j >= 0; j--)
                    {
                        string dd = arr[j];
                        // A piece must be at least 25 characters long and start with the start
                        // byte; shorter or unframed pieces are skipped.
                        if (dd.Length >= 25 && dd.StartsWith(System.Text.Encoding.ASCII.GetString(new byte[1] { 0x2 })))
                        {
                            // Indexes 6 to 10 hold the first field, after the start byte, "02",
                            // the separators and the status. Example: 01250 there gives 1.25.
                            ddd = dd.Substring(0, 11).Substring(6, 5).Trim();
                            if (ddd == "uuuuu")//欠载
                            {
                                // Underload is reported as the value 0.1 with a message, not as
                                // zero.
                                value = 0.1m;
                                ret = "负载";
                                return;
                            }
                            else if (!decimal.TryParse(ddd, out num))
                            {
                                // A bad field records the message, and the scan continues with
                                // older pieces, so an earlier good frame can still win.
                                ret = "未知数据" + ddd;
                            }
                            else
                            {
                                value = num / 1000m;
                                // "Over" is the message for a successful read here.
                                ret = "Over";
                                return;
                            }
                        }
                    }
                }
            }
            else
            {
                // A closed or missing port gives the value 0.1 and a port-closed message. An open
                // port with no matching frame leaves value and ret as they were passed in.
                value = 0.1m;
                ret = "端口关闭";
            }
        }

        /// <summary>
        /// Runs the same steps as LoadData and gives the same results.
        /// </summary>
        public void ListenData(ref decimal value, ref string ret)
        {
            if (this._portCom != null && _portCom.IsOpen)
            {
                string buffer = _portCom.ReadExisting();

                byte[] begin = new byte[1] { 0x3 };

                decimal num;
                num = 0m;

                if (buffer.Length >= 26 && buffer.IndexOf(System.Text.Encoding.ASCII.GetString(begin)) >= 0)
                {
                    string[] arr = buffer.Split(new string[] { System.Text.Encoding.ASCII.GetString(begin) }, StringSplitOptions.RemoveEmptyEntries);
                    string ddd = "";

                    for (int j = arr.Length - 1; j >= 0; j--)
                    {
                        string dd = arr[j];
                        if (dd.Length >= 25 && dd.StartsWith(System.Text.Encoding.ASCII.GetString(new byte[1] { 0x2 })))
                        {
                            ddd = dd.Substring(0, 11).Substring(6, 5).Trim();
                            if (ddd == "uuuuu")//欠载
                            {
                                value = 0.1m;
                                ret = "负载";
                                return;
                            }
                            else if (!decimal.TryParse(ddd, out num))
                            {
                                ret = "未知数据" + ddd;
                            }
                            else
                            {
                                value = num / 1000m;
                                ret = "Over";
                                return;
                            }
                        }
                    }
                }
            }
            else
            {
                value = 0.1m;
                ret = "端口关闭";
            }
        }
        /// <summary>
        /// isbusy is set as soon as one read has 26 characters and an end byte, so only the first
        /// such read is parsed.
        /// </summary>
        private void portCom_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (isbusy)
            {
                return;
            }
            string dd = _portCom.ReadExisting();
            byte[] begin = new byte[1] { 0x3 };
            if (dd.Length >= 26 && dd.IndexOf(System.Text.Encoding.ASCII.GetString(begin)) >= 0)
            {
                string[] arr = dd.Split(new string[] { System.Text.Encoding.ASCII.GetString(begin) }, StringSplitOptions.RemoveEmptyEntries);
               
                isbusy = true;
                string ddd = "";
                // Takes the first piece of 25 or more characters, starting from the oldest, and
                // does not check for a start byte.
                for (int i = 0; i < arr.Length; i++)
                {
                    string dddd = arr[i];
                    if (dddd.Length >= 25)
                    {
                        ddd = dddd.Substring(0, 11).Substring(6, 5).Trim();
                        break;
                    }
                }

                // Underload here sets decValues to 0 and marks the data as obtained.
                if (ddd == "uuuuu")//欠载
                {
                    decValues = 0m;//设置稳定
                    isgetdate = true;
                    return;
                }

                // If no piece was long enough, ddd is empty, and the failed parse records the
                // message.
                if (!decimal.TryParse(ddd, out decValues))
                {
                    retmsgs = "未知数据！" + ddd;
                    return;
                }

                decValues /= 1000m;
                isgetdate = true;
            }
            else
            {
                // A short read also sets isbusy, so later events are ignored.
                isbusy = true;
                retmsgs = "超时,未取到数据！";
            }
        }
    }
}
