/*
 * Drives a touch scale over the BalanceBase serial port with fixed text commands: SetWeight sends
 * one command string and reports success, while GetData sends another, collects a fixed-length
 * reply and parses a 7-character weight field from it.
 */
using System;

namespace EVMETOR.Hardware.Balance
{
    /// <summary>
    /// 鸿宝丰重量读取类
    /// </summary>
    public class HBFH : BalanceBase
    {

        public override string GetName()
        {
            return "鸿宝丰触摸秤";
        }
        public override bool SetWeight()
        {
            // Nothing is read back, so true only means the write did not throw.
            _portCom.Write("\nTtH\r\nTtH\r");
            return true;
        }
        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            decValue = 0;
            retmsg = "";
            string str = "";
            DateTime startdate = DateTime.Now;
            byte[] getgrossweights = new byte[] { 0x0A, 0x4B, 0x6B, 0x36, 0x0D,0x4B, 0x6B, 0x36, 0x0A, 0x0D};
            // Reads until 21 characters arrive or the port's read timeout passes. The reply must
            // be exactly 21 characters, and the 7 characters from index 2 are parsed with no
            // scaling.
            _portCom.Write("\nKk6\r\nKk6\r");
            try
            {
                while (str.Length < 21)
                {
                    str += (char)_portCom.ReadChar();
                }
            }
            catch (System.TimeoutException)
            {
            }
            // A swallowed timeout leaves str short, so that case reaches the else branch with
            // decValue still 0.
            if (str.Length == 21)
            {
                // E.g. if characters 2 to 8 are "001.250", decValue becomes 1.250.
                str = str.Substring(2, 7);
                if (!decimal.TryParse(str, out decValue))
                {
                    retmsg = "未知数据！" + str;
                    return false;
                }
                return true;
            }
            else
            {
                retmsg = "超时,未取到数据！";
                return false;
            }
        }
    }
}
