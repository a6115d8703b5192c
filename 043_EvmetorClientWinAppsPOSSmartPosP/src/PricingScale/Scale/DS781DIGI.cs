/*
 * Reads a weight from a serial scale that sends frames made of '@', a status character, CR, a
 * number and CR. Up to three polls, ResponseTime apart, add to one buffer. Once any frame is
 * present, the last one is classified: status B marks a stable weight, while A, C and any other
 * status are returned without the stable flag. When no frame is present, OF or UF text ends the
 * call with that code.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Scale
{
    public class DS781DIGI : Base.BalanceBase
    {
        static string r = ((char)0x0d).ToString();
        /// <summary>
        /// The '.' in the number pattern matches any single character between the two digit runs,
        /// not only a decimal point.
        /// </summary>
        Regex ckeckReg = new Regex(@"(@@|@\w)" + r + @"\d+.\d+" + r);
        Regex getRealValueReg = new Regex(@"@B" + r + @"\d+.\d+" + r);
        Regex getMutativeValueReg = new Regex(@"@A" + r + @"\d+.\d+" + r);
        Regex getEmptyValueReg = new Regex(@"@C" + r + @"\d+.\d+" + r);
        Regex getOtherValueReg = new Regex(@"(@@|@\w)" + r + @"\d+.\d+" + r);
        Regex ValueReg = new Regex(@"\d+.\d+");
        Regex checkOweReg = new Regex(@"UF");
        Regex checkOverloadReg = new Regex(@"OF");
        Match _match;
        StringBuilder getvalue;
        string tempStr;
        int num;
        Byte[] dc;

        public DS781DIGI()
        {

        }

        public override string GetName()
        {
            return "寺岗DS-781 DIGI";
        }

        public override bool GetData(ref decimal decValue, ref string retmsg, ref bool durableFlag)
        {
            durableFlag = false;
            decValue = 0.0M;
            retmsg = "未取到数据";

            // The buffer and match are instance fields, so they are reset at the start of each
            // call.
            getvalue = new StringBuilder();
            tempStr = string.Empty;
            _match = null;

            num = 3;

            do
            {
                Thread.Sleep(ResponseTime);
                if (!_portCom.IsOpen)
                {
                    return false;
                }
                getvalue.Append(_portCom.ReadExisting());
                dc = Encoding.ASCII.GetBytes(getvalue.ToString());

                if (getvalue.Length > 0)
                {
                    tempStr = getvalue.ToString();
                    if (ckeckReg.IsMatch(tempStr))
                    {
                        // Takes the last frame, so the newest reading wins. Example:
                        // "@A\r1.230\r@B\r1.234\r" gives "@B\r1.234\r", which returns a stable
                        // 1.234.
                        MatchCollection frames = ckeckReg.Matches(tempStr);
                        tempStr = frames[frames.Count - 1].Value;
                        if ((_match = getRealValueReg.Match(tempStr)).Success)
                        {
                            durableFlag = true;
                        }
                        else if (!(_match = getMutativeValueReg.Match(tempStr)).Success)
                        {
                            if (!(_match = getEmptyValueReg.Match(tempStr)).Success)
                            {
                                _match = getOtherValueReg.Match(tempStr);
                            }
                        }

                        if (_match.Success)
                        {
                            tempStr = ValueReg.Match(_match.Value).Value;
                            if (decimal.TryParse(tempStr, out decValue))
                            {
                                retmsg = "";
                                return true;
                            }
                        }
                    }
                    else
                    {
                        // Checked only when no frame matched. Overload is tested before underload.
                        if (checkOverloadReg.IsMatch(tempStr))
                        {
                            retmsg = "OF";
                            return false;
                        }
                        else if (checkOweReg.IsMatch(tempStr))
                        {
                            retmsg = "UF";
                            return false;
                        }
                    }
                }
                // When there is no frame, or the number does not parse, the method polls again
                // until the three attempts are used.
                num--;
            }
            while (num > 0);
            return false;
        }
    }
}
