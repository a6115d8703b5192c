/*
 * Reads a weight from a serial scale without sending a request: it waits ResponseTime and parses
 * whatever has arrived. Overflow is signalled by a leading "1" in the weight field.
 */
using System;
using System.Text;
using System.Threading;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Scale
{
    /// <summary>
    /// 顶尖(DS1X)
    /// </summary>
    public class DS1X:Base.BalanceBase
    {
        public DS1X()
        {

        }

        public override string GetName()
        {
            return "顶尖(DS1X)";
        }

        public override bool GetData(ref decimal decValue,ref string retmsg, ref bool durableFlag)
        {
             durableFlag= false;
            decValue= 0.0M;
            retmsg= "";

            string tempStr = "";
            DateTime WeighTimer = DateTime.Now;
            
            _portCom.DtrEnable = true;
            
            Thread.Sleep(ResponseTime);
            if (!_portCom.IsOpen)
            {
                return false;
            }
            tempStr = _portCom.ReadExisting();

            // These two bytes are searched for to find where a frame starts.
            byte[] endFlg = { 0x01, 0x02 };//启始符
            // At least 10 characters must exist from the marker onward, so the seven-character
            // field read below is complete.
            if (tempStr.Length > 10 && tempStr.IndexOf(Encoding.ASCII.GetString(endFlg)) >= 0 && tempStr.Length - tempStr.IndexOf(Encoding.ASCII.GetString(endFlg)) >= 10)
            {
                tempStr = tempStr.Substring(tempStr.IndexOf(Encoding.ASCII.GetString(endFlg)));
                // Skips the two marker bytes and one more character, then takes seven. With the
                // marker at index 0, the field is characters 3 to 9.
                tempStr = tempStr.Substring(3, 7);
                // A leading "1" in the field is treated as overflow.
                if (tempStr.Substring(0, 1) == "1")
                {
                    retmsg = "重量溢出！" + tempStr;
                    return false;
                }

                if (!Decimal.TryParse(tempStr, out decValue))
                {
                    retmsg = "未知数据！" + tempStr;
                    return false;
                }
                durableFlag= true;
                return true;
            }
            retmsg = "超时,未取到数据！";
            return false;
        }
    }
}
