/*
 * Reads one weight from a scale through the native read_port function and parses it as a decimal.
 * GetData takes the port number from BalanceFatory.PrinterPort, logs any non-empty reply, and
 * reports the outcome both as its bool result and as one of three fixed retmsg texts.
 */
using System;
using System.Runtime.InteropServices;

namespace EVMETOR.FOOD.Device.Balance
{
    //太航电脑秤模块
    public class ACS_40D_XB : BalanceBase
    {
        [DllImport("myport.dll")]
        public static extern String read_port(int port, string str);

        public override string GetName()
        {
            return "太航ACS-40D-XB";
        }

        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            decValue = 0;
            int port = 0;
            string strval = string.Empty;
            // Substring(3) drops the first three characters, so a setting of "COM3" gives port 3;
            // a setting shorter than three characters throws, and one that leaves no integer skips
            // the read and ends in "empty string".
            if (int.TryParse(BalanceFatory.PrinterPort.Substring(3), out port))
            {
                strval = read_port(port, "com");
                if (!string.IsNullOrEmpty(strval))
                {
                    GDLog.WriteLog(false, "太航ACS-40D-XB:" + strval);
                }
            }
            if (string.IsNullOrEmpty(strval))
            {
                retmsg = "empty string";
            }
            else if (decimal.TryParse(strval, out decValue))
            {
                retmsg = "parse succeed";
            }
            else
            {
                retmsg = "parse failed";
            }
            // True only on a successful parse; on a failed parse TryParse leaves decValue at 0.
            return retmsg.Equals("parse succeed");
        }
    }
}
