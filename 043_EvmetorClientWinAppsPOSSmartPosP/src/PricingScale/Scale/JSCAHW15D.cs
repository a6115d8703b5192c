/*
 * Parses a weight from text that a serial scale sends without a request; the method waits
 * ResponseTime and reads what has arrived. Rejection checks run first. Then the last stable
 * "ST,GS" record wins, with the last unstable "US,GS" record as the fallback.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Scale
{
    /// <summary>
    /// 台衡JSC-AHW-15-D
    /// </summary>
    public class JSCAHW15D:Base.BalanceBase
    {
        private Regex regRealValue = new Regex(@"ST,GS,\s*\d+.\d+,");
        private Regex regMutativeValue = new Regex(@"US,GS,\s*\d+.\d+,");
        private Regex regValue = new Regex(@"\d+.\d+");
        /// <summary>
        /// Any '%', "tj" or "hj" anywhere in the read makes the whole read unknown data.
        /// </summary>
        private Regex regGJ_Per_TJData = new Regex(@"%|tj|hj");
        /// <summary>
        /// Any '-' anywhere in the read is reported as a load error, so a negative weight is never
        /// returned.
        /// </summary>
        private Regex regOwe= new Regex("-");
        public JSCAHW15D()
        {

        }

        public override string GetName()
        {
            return "台衡JSC-AHW-15-D";
        }

        public override bool GetData(ref decimal decValue, ref string retmsg, ref bool durableFlag)
        {
            durableFlag = false;
            decValue = 0.0M;
            retmsg = "";

            string tempStr = "";
            Thread.Sleep(ResponseTime);
            if (!_portCom.IsOpen)
            {
                return false;
            }
            tempStr = _portCom.ReadExisting();

            if (string.IsNullOrEmpty(tempStr))
            {
                retmsg = "未取到数据";
                return false;
            }
            if (regGJ_Per_TJData.IsMatch(tempStr))
            {
                retmsg = "未知数据！";
                return false;
            }
            if (regOwe.IsMatch(tempStr))
            {
                retmsg = "负载";
                return false;
            }
            string value = string.Empty;

            // The last record is the newest. Example: "ST,GS, 1.230,ST,GS, 1.234," gives a stable
            // 1.234.
            var match = regRealValue.Matches(tempStr);
            if (match != null && match.Count > 0)
            {
                value = match[match.Count - 1].Value;
                durableFlag = true;
            }
            else
            {
                match = regMutativeValue.Matches(tempStr);

                if (match != null && match.Count > 0)
                {
                    value = match[match.Count - 1].Value;
                }
            }

            if (!string.IsNullOrEmpty(value))
            {
                // The '.' in regValue matches any character between the two digit runs.
                var m = regValue.Match(value);
                if (m.Success)
                {
                    if (Decimal.TryParse(m.Value, out decValue))
                    {
                        return true;
                    }
                }
            }

            // Clears the flag, so a stable record whose number fails to parse is not reported as
            // stable.
            durableFlag = false;
            retmsg = "未知数据！";
            return false;
        }
    }
}
