/*
 * Requests a weight from a serial scale with a text command and reads characters one at a time
 * until 21 have arrived or the read times out. It then parses seven characters starting at index
 * 2. SetTare sends a similar text command and returns true without checking any reply.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Scale
{
    public class HBFH : Base.BalanceBase
    {
        public HBFH()
        {

        }

        public override string GetName()
        {
            return "鸿宝丰触摸秤";
        }

        public override bool GetData(ref decimal decValue,ref string retmsg, ref bool durableFlag)
        {
            durableFlag= false;
            decValue = 0.0M;
            retmsg = "";

            string tempStr = "";
            DateTime WeighTimer = DateTime.Now;

            byte[] responseCommond = { 0x0A, 0x4B, 0x6B, 0x36,
                                    0x0D, 0x4B, 0x6B, 0x36,
                                    0x0A, 0x0D };//重量请求命令kk6
            if (!_portCom.IsOpen)
            {
                return false;
            }

            _portCom.Write("\nKk6\r\nKk6\r");

            // Reads until 21 characters arrive or the port's read timeout passes. Only a reply of
            // exactly 21 characters is accepted, and the weight is at index 2.
            try
            {
                while (tempStr.Length < 21)
                {
                    tempStr += (char)_portCom.ReadChar();
                }
            }
            catch (TimeoutException)
            {
            }
            if (tempStr.Length == 21)
            {
                // The weight is characters 2 to 8 of the 21-character reply.
                tempStr = tempStr.Substring(2, 7);

                if (!Decimal.TryParse(tempStr, out decValue))
                {
                    retmsg = "未知数据！" + tempStr;
                    return false;
                }
                durableFlag= true;
                return true;
            }
            // Any reply shorter than 21 characters, caused by a read timeout, ends here.
            retmsg = "超时,未取到数据！";
            return false;
        }

        /// <summary>
        /// 设定去皮
        /// </summary>
        /// <returns></returns>
        public override bool SetTare()
        {
            _portCom.Write("\nTtH\r\nTtH\r");
            return true;
        }
    }
}
