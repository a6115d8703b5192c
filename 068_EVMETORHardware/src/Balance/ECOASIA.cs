/*
 * Reads a weight from a serial price scale through the port held by BalanceBase: GetData sends a
 * fixed request, reads one reply line and parses the number between an "ST,GS," prefix and a "kg"
 * suffix, returning false with a message in retmsg for any other reply.
 */
using System;

namespace EVMETOR.Hardware.Balance
{
    /// <summary>
    /// 碧彩数显秤(ECO ASIA)
    /// </summary>
    public class ECOASIA : BalanceBase
    {

        public override string GetName()
        {
            return "碧彩(ECO ASIA)计价秤(串口)";
        }
        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            decValue = 0;
            retmsg = "";
            string str = "";
            _portCom.Write("eco000000"); 
            // ReadLine waits for a newline; if the port's read timeout passes first it throws, and
            // GetData does not catch that.
            str = _portCom.ReadLine().Trim();
            // A reply missing the prefix or the suffix, including an empty line, takes the timeout
            // branch.
            if (str.Length > 6 && str.Substring(0, 6) == "ST,GS," && str.Substring(str.Length - 2, 2) == "kg")
            {
                if (str.Length > 8)
                {
                    // E.g. "ST,GS,0.247kg" becomes "0.247" and decValue 0.247.
                    str = str.Replace("ST,GS,", "");
                    str = str.Replace("kg", "");
                    if (str.IndexOf("kg")>0)
                    {
                        str = str.Replace("kg", "");
                    }
                    if (!decimal.TryParse(str, out decValue))
                    {
                        retmsg = "未知数据！" + str;
                        return false;
                    }
                    return true;
                }
                else
                {
                    retmsg = "未取到数据！请重试！";
                    return false;
                }
            }
            else
            {
                retmsg = "超时,未取到数据！";
                return false;
            }
        }
    }
}
