/*
 * Reads a weight by sleeping ResponseTime and taking whatever text is already in the serial
 * buffer. It sends no request and uses no event handler. A minus sign anywhere in the text reports
 * underload. Otherwise the last ST frame is taken as a stable reading, or, if none exists, the
 * last US frame as a changing one. The digits of the chosen frame are divided by 1000. The
 * constructor builds the regexes once and every call reuses them.
 */
using System.Text.RegularExpressions;
using System.Threading;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.PricingScale.Base;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.PricingScale.Scale
{
    public class ACSATP15 : BalanceBase
    {
        private Regex regRealValue;
        private Regex regMutativeValue;
        private Regex regValue;
        private Regex regOwe;

        public ACSATP15()
        {
            // An ST frame sets the reading stable and a US frame leaves it unstable; each frame is
            // a digit run followed by kg, with optional whitespace after the prefix.
            regRealValue = new Regex(@"ST\s*\d+kg");
            regMutativeValue = new Regex(@"US\s*\d+kg");
            // Takes the first digit run of a matched frame; the prefix has no digits, so this run
            // is the weight.
            regValue = new Regex(@"\d+");
            // A hyphen anywhere in the read, even inside an older frame, counts as underload.
            regOwe = new Regex("-");
        }

        public override string GetName()
        {
            return "台衡ACS-ATP-15";
        }

        public override bool GetData(ref decimal decValue, ref string retmsg, ref bool durableFlag)
        {
            bool suc = false;
            decValue = 0m;
            retmsg = string.Empty;
            // durableFlag starts false, and only an ST match sets it to true.
            durableFlag = false;

            Thread.Sleep(ResponseTime);
            // Takes everything buffered since the last read at once, so several frames may be
            // present.
            string vals = _portCom.ReadExisting();

            if (!string.IsNullOrEmpty(vals))
            {
                if (regOwe.IsMatch(vals))
                {
                    retmsg = "欠载";
                }
                else
                {
                    //ST
                    var valueCol = regRealValue.Matches(vals);
                    Match valueRes;
                    if (valueCol != null && valueCol.Count > 0)
                    {
                        // The last match is the newest frame. Example: "ST 01250kg" gives the
                        // digits 01250, parsed as 1250 and divided to 1.25.
                        valueRes = regValue.Match(valueCol[valueCol.Count - 1].Value);
                        if (valueRes.Success && decimal.TryParse(valueRes.Value, out decValue))
                        {
                            decValue = decValue / 1000.00m;
                            durableFlag = true;
                            suc = true;
                        }
                    }
                    //US
                    else
                    {
                        // US frames are tried only when the read contains no ST frame at all.
                        valueCol = regMutativeValue.Matches(vals);
                        if (valueCol != null && valueCol.Count > 0)
                        {
                            valueRes = regValue.Match(valueCol[valueCol.Count - 1].Value);
                            if (valueRes.Success && decimal.TryParse(valueRes.Value, out decValue))
                            {
                                decValue = decValue / 1000.00m;
                                durableFlag = false;
                                suc = true;
                            }
                        }
                        else
                        {
                            durableFlag = false;
                            retmsg = "未知数据";
                        }
                    }
                }
            }
            else
            {
                // An empty buffer returns false with this message.
                retmsg = "未取到数据";
            }

            return suc;
        }


    }
}
