/*
 * Talks to the scale synchronously, with no event handler. GetData writes a one-byte request,
 * raises DTR, sleeps ResponseTime and parses whatever text has arrived. SetWeight writes a fixed
 * five-byte command and returns true without reading any reply.
 */
using System;
using System.Threading;
using System.IO.Ports;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.PricingScale.Base;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.SystemParm;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.PricingScale.Scale
{
    public class ACSJJ : BalanceBase
    {
        public ACSJJ()
        {

        }

        public override string GetName()
        {
            return "托力多ACS-JJ(VIVA)";
        }

        public override bool SetWeight()
        {

            byte[] bytePara = new byte[5]{0x3c,0x54,0x4b,0x3e,0x9};
            _portCom.Write(bytePara, 0, bytePara.Length);
            return true;
        }
        public override bool GetData(ref decimal decValue, ref string retmsg, ref bool durableFlag)
        {
  

            durableFlag = true;
           decValue = 0m;
           retmsg = "";
            
            string dd = "";
            byte[] bytePara = new byte[1] { 0x57 };
            _portCom.Write(bytePara, 0, bytePara.Length); 
            // DTR is raised after the write, on every call.
            _portCom.DtrEnable = true;

            Thread.Sleep(ResponseTime);
            dd = _portCom.ReadExisting();
            // A reply shorter than 8 characters with a carriage return after its first character
            // counts as success, and decValue stays 0.
            if (dd.Length < 8 && dd.IndexOf('\r') > 0)
            {
                dd = "0.00";
                return true;
            }
            if (dd.Length >= 8 && dd.IndexOf('\r') > 0)
            {
                // Takes seven characters after the first, then drops two, so five characters are
                // parsed as the weight with no scaling.
                dd = dd.Substring(1, 7);
                if (!decimal.TryParse(dd.Substring(2), out decValue))
                {
                    retmsg = "未知数据！" + dd;
                    // The message shows all seven extracted characters, not just the five that
                    // were parsed.
                    return false;
                }
                return true;
            }
            else
            {
                // Any reply without a carriage return after its first character ends up here,
                // including an empty read.
                retmsg = "超时,未取到数据！";
                return false;
            }
        }


    }
}
