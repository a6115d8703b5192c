/*
 * Polls a serial scale with a text command and reads one line back. ReadLine blocks until a
 * newline or the port's read timeout, and a TimeoutException from it is not caught here. SetTare
 * writes a fixed byte command and returns true without reading a reply.
 */
using System;
using System.Text;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Scale
{
    /// <summary>
    /// 顶尖(DS2X)
    /// </summary>
    public class DS2X:Base.BalanceBase
    {
        public DS2X()
        {

        }

        public override string GetName()
        {
            return "顶尖(DS2X)";
        }

        public override bool GetData(ref decimal decValue,ref string retmsg,ref bool durableFlag)
        {
             durableFlag = false;
            decValue = 0.0M;
            retmsg = "";

            string tempStr = "";
            
            byte[] end = { 0x04 }; //结束符
            byte[] end1 = { 0x01 };

            _portCom.Write("#05\r");
            tempStr = _portCom.ReadLine();
            // A reply starting with 0x01 is rejected.
            if (tempStr.Length > 0 && tempStr.Substring(0, 1) == Encoding.ASCII.GetString(end1))
            {
                return false;
            }
            // The reply must be longer than 15 characters and have byte 0x04 at index 14.
            if (tempStr.Length >= 10 && tempStr.Length > 15 && tempStr.Substring(14, 1) == Encoding.ASCII.GetString(end) )
            {
                // A reply that starts with 'F' is treated as overflow.
                if (tempStr.Substring(0, 1) == "F")
                {
                    retmsg = "重量溢出！" + tempStr;
                    return false;
                }
                // The weight is characters 3 to 9 of the reply.
                tempStr = tempStr.Substring(3, 7);
                if (!Decimal.TryParse(tempStr, out decValue))
                {
                    retmsg = "未知数据！" + tempStr;
                    return false;
                }
                 durableFlag = true;
                return true;
            }
            retmsg = "超时,未取到数据！";
            return false;
           
        }

        public override bool SetTare()
        {
            byte[] requestTare = { 0x3c, 0x54, 0x4b, 0x3e, 0x09 };//去皮命令
            _portCom.Write(requestTare, 0, requestTare.Length);
            // Returns true as soon as the write completes; no reply from the scale is checked.
            return true;
        }

    }
}
