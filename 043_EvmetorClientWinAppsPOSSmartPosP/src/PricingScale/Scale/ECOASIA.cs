/*
 * Polls a serial scale up to three times with a text command, reading one line each time. A line
 * whose "kg" appears after index 6 gives the weight. A read timeout only counts as a failed
 * attempt.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Scale
{
    public class ECOASIA: Base.BalanceBase
    {
        public ECOASIA()
        {

        }

        public override string GetName()
        {
            return "碧彩(ECO ASIA)计价秤(串口)";
        }

        public override bool GetData(ref decimal decValue, ref string retmsg, ref bool durableFlag)
        {
            durableFlag = false;
            decValue = 0.0M;
            retmsg = "";

            string tempStr = "";
            int i = 3;
            int nlen = 0;
            // Matches every character that is not a digit, '.' or '-', so those characters can be
            // removed from the weight text.
            Regex reg = new Regex(@"[^0-9.\-]");
            do
            {
                _portCom.Write("eco000000");
                try
                {
                    tempStr = _portCom.ReadLine().Trim();
                }
                catch (TimeoutException)
                {
                    tempStr = "";
                }
                nlen = tempStr.IndexOf("kg");
                // The weight is the text from index 6 up to "kg". Everything except digits, '.' and '-'
                // is stripped, so spaces are dropped.
                if (nlen > 6)
                {
                    // Example: if "kg" is found at index 12, characters 6 to 11 are taken; "
                    // 1.234" becomes "1.234" once stripped, and 1.234 is returned as stable.
                    tempStr = tempStr.Substring(6, nlen - 6);
                    if (!string.IsNullOrEmpty(tempStr))
                    {
                        tempStr = reg.Replace(tempStr, "");
                    }
                    if (Decimal.TryParse(tempStr.Trim(), out decValue))
                    {
                        durableFlag = true;
                        return true;
                    }
                }
                // The wait comes after a failed attempt, so three failures take about three times
                // ResponseTime plus any read timeouts.
                Thread.Sleep(ResponseTime);
                i--;
            } while (i > 0);
            retmsg = "未取到数据！";
            return false;
        }
    }
}
