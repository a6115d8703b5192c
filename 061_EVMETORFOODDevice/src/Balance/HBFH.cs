/*
 * Talks to a touch scale by writing text commands, each sent twice between LF and CR. SetWeight
 * sends one command and always reports success. GetData sends another and reads its reply one
 * character at a time.
 */
using System;
using System.IO.Ports;
using EVMETOR.FOOD.Device;
namespace EVMETOR.FOOD.Device.Balance
{
    /// <summary>
    /// 鸿宝丰触摸秤(取重量都两次)
    /// </summary>
    public class HBFH : BalanceBase
    {

        public override string GetName()
        {
            return "鸿宝丰触摸秤";
        }

        /// <summary>
        /// 置零(通过蜂鸣替代)
        /// </summary>
        public override bool SetWeight()
        {
            _portCom.Write("\nTtH\r\nTtH\r");
            return true;
        }
        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            decValue = 0;
            retmsg = "";
            string readValue = "";
            DateTime dtStart = DateTime.Now;
            _portCom.Write("\nKk6\r\nKk6\r");
            // Reads until 21 characters arrive or the port's read timeout passes; any reply that
            // is not exactly 21 characters is reported as a timeout.
            try
            {
                while (readValue.Length < 21)
                {
                    // With no read timeout set on the port, ReadChar waits until a character
                    // arrives.
                    readValue += (char)_portCom.ReadChar();
                }
            }
            catch (System.TimeoutException)
            {
            }
            if (readValue.Length == 21)
            {
                // The weight is the seven characters after the first two of the 21-character
                // reply, and it is parsed as is, with no scaling.
                readValue = readValue.Substring(2, 7);
                if (!decimal.TryParse(readValue, out decValue))
                {
                    retmsg = "未知数据！" + readValue;
                    return false;
                }
                return true;
            }
            retmsg = "超时,未取到数据！";
            return false;
        }
    }
}
