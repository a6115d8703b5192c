/*
 * Reads a price-scale weight through the native read_port call, using the port number taken from
 * BalanceFatory.PrinterPort, logs any non-empty reading, and parses it to decimal.
 */
using System;
using System.Runtime.InteropServices;

namespace EVMETOR.FOOD.Device.Balance
{
    public class ACS_150 : BalanceBase
    {
        [DllImport("myport.dll", EntryPoint="read_port")]
        public static extern string read_port(int port, string str);


        public override string GetName()
        {         
            return "太航邮政150计价秤";
        }

        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            decValue = 0;
            int port = 0;
            string readStr = string.Empty;
            // Skips the first three characters, e.g. "COM3" gives port 3; if parsing fails readStr
            // stays empty.
            if (int.TryParse(BalanceFatory.PrinterPort.Substring(3), out port))
            {
                readStr = read_port(port, "com");

                if (!string.IsNullOrEmpty(readStr))
                {
                    GDLog.WriteLog(false, "太航邮政150计价秤:" + readStr);
                }
            }
            if (string.IsNullOrEmpty(readStr))
            {
                retmsg = "empty string";
            }
            else if (decimal.TryParse(readStr, out decValue))
            {
                // Example: a reading of "1.25" becomes 12.5.
                decValue = decValue * 10;
                retmsg = "parse succeed";
            }
            else
            {
                retmsg = "parse failed";
            }
            // Success is signalled only by the message set on the parse path.
            return retmsg.Equals("parse succeed");
            
   
        }

    }
}
