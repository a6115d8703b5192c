/*
 * Sends a one-byte request to a serial scale, waits ResponseTime, and parses the six characters
 * after a two-byte marker as the weight. Any value that parses is reported as stable.
 */
using System;
using System.Text;
using System.Threading;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Scale
{
    public class Fox_III : Base.BalanceBase
    {
        public Fox_III() { }

        public override string GetName()
        {
            return "台衡FoxIII计价秤";
        }

        public override bool GetData(ref decimal decValue, ref string retmsg, ref bool durableFlag)
        {
            decValue = 0.0M;
            retmsg = string.Empty;
            durableFlag = false;

            string tempStr = "";
            byte[] responseCommand = { 0x50 };
            if (!_portCom.IsOpen)
            {
                return false;
            }
            _portCom.Write(responseCommand, 0, 1);
            Thread.Sleep(ResponseTime);
            tempStr = _portCom.ReadExisting();

            byte[] end = { 0x02, 0x20 };
            int nlen = tempStr.IndexOf(Encoding.ASCII.GetString(end));
            // The six-character weight field follows the 0x02 0x20 marker.
            if (tempStr.Length >= 7 && nlen >= 0 && nlen + 8 <= tempStr.Length)
            {
                // Example: with the marker at index 3, the length check needs at least 11
                // characters, and characters 5 to 10 are parsed.
                tempStr = tempStr.Substring(nlen + 2, 6);
                if (!Decimal.TryParse(tempStr, out decValue))
                {
                    retmsg = "未知数据！" + tempStr;
                    return false;
                }
                durableFlag = true;
                return true;
            }
            // Reached when the marker is missing or fewer than six characters follow it.
            retmsg = "超时,未取到数据！";
            return false;
        }
    }
}
