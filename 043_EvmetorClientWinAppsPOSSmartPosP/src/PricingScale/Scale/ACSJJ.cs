/*
 * Talks to the scale by polling. GetData writes a one-byte request, raises DTR, waits
 * ResponseTime, reads whatever has arrived in one go, and judges the reply by its length and a
 * carriage return. SetTare writes a fixed five-byte command and reports success without reading
 * any reply.
 */
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Base;
using System;
using System.Threading;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Scale
{
    /// <summary>
    /// 托力多ACS-JJ(VIVA)
    /// </summary>
    public class ACSJJ : BalanceBase
    {
        public ACSJJ() { }

        public override string GetName()
        {
            return "托力多ACS-JJ(VIVA)";
        }

        public override bool SetTare()
        {
            byte[] bTK = new byte[] { 0x3c, 0x54, 0x4b, 0x3e, 0x09 };
            // The port must be open; no reply is read, so true only means the bytes were written.
            _portCom.Write(bTK, 0, bTK.Length);
            return true;
        }
        public override bool GetData(ref decimal decValue, ref string retmsg, ref bool durableFlag)
        {
            durableFlag = false;
            decValue = default;/*返回值*/
            retmsg = "";/*返回描述*/
            string strRead = "";
            var outbyte = new byte[] { 0x57 };
            // A closed port returns false with an empty retmsg.
            if (!_portCom.IsOpen)
                return false;
            _portCom.Write(outbyte, 0, 1);
            // DTR is raised after the request is written, and it stays on after the call.
            _portCom.DtrEnable = true;
            Thread.Sleep(ResponseTime);
            strRead = _portCom.ReadExisting();
            // A reply shorter than 8 characters with a carriage return after index 0 counts as
            // success, with the cleared weight 0 and durableFlag false.
            if (strRead.Length < 8 && strRead.IndexOf('\r') > 0)
            {
                strRead = "0.00";
                return true;
            }
            else
                if (strRead.Length >= 8 && strRead.IndexOf('\r') > 0)
            {
                // Takes the seven characters after the first one and parses them from the third
                // onward; for example "\x02 01.250\r" gives " 01.250", which is read as 1.250.
                strRead = strRead.Substring(1, 7);
                if (!decimal.TryParse(strRead.Substring(2), out decValue))
                {
                    retmsg = "未知数据！" + strRead;
                    return false;
                }
                durableFlag = true;
                return true;
            }
            else
            {
                // Anything else, such as an empty read or a reply whose carriage return is at
                // index 0, is reported as a timeout.
                retmsg = "超时,未取到数据！";
                return false;
            }
        }
    }
}
