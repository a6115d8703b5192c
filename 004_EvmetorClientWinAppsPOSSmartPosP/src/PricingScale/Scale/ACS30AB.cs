/*
 * Reads a weight from a scale that sends data without being asked, because nothing is written to
 * the port. GetData resets its state, sleeps ResponseTime, attaches the DataReceived handler and
 * polls isgetdate for up to five seconds, then detaches the handler in finally. Each event's text
 * is parsed on its own, with no buffer kept across events. The read must hold at least 22
 * characters and the two-byte delimiter. The five characters after the delimiter are trimmed and
 * divided by 1000.
 */
using System;
using System.Text;
using System.Threading;
using System.IO.Ports;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.PricingScale.Base;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.SystemParm;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.PricingScale.Scale
{
    public class ACS30AB : BalanceBase
    {
        private decimal decValues = 0m;
        private bool isgetdate = false;
        private bool isbusy = false;
        private string retmsgs = "";
        public ACS30AB()
        {

        }

        public override string GetName()
        {
            return "ACS-30-Ab大华计价秤";
        }

        public override bool GetData(ref decimal decValue, ref string retmsg, ref bool durableFlag)
        {
            durableFlag = true;
            decValues = 0m;
            retmsgs = "";
            isgetdate = false;
            isbusy = false;
            decValue = 0m;
            retmsg = "";
            DateTime tmBybegin = DateTime.Now;
            Thread.Sleep(ResponseTime);
            _portCom.DataReceived += new SerialDataReceivedEventHandler(_portCom_DataReceived);
            try
            {
                 
                DateTime dd = DateTime.Now;
                while ((DateTime.Now - dd).TotalSeconds < 5)
                {                    
                    if (isgetdate)
                    {
                        decValue = decValues;
                        return true;
                    }
                }
                retmsg = retmsgs;
                return false;
            }
            finally
            {
                _portCom.DataReceived -= new SerialDataReceivedEventHandler(_portCom_DataReceived);
            }
        }
        private void _portCom_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (isbusy)
            {
                return;
            }
            string dd = _portCom.ReadExisting();            
            byte[] begin = new byte[2] { 10, 13 };
            // All checks apply to this single read. Example: a 22-character read with the
            // delimiter at index 3 passes because 3+7=10 ≤ 22, and characters 5 to 9 are parsed.
            if (dd.Length >= 22 && dd.IndexOf(System.Text.Encoding.ASCII.GetString(begin)) >= 0 && dd.IndexOf(System.Text.Encoding.ASCII.GetString(begin)) + 7 <= dd.Length)
            {
                // Trim accepts padded digits. Example: " 1250" becomes 1250, then 1.25.
                dd = dd.Substring(dd.IndexOf(System.Text.Encoding.ASCII.GetString(begin)) + 2, 5).Trim();
                if (!decimal.TryParse(dd, out decValues))
                {
                    retmsgs = "未知数据！" + dd;
                    // A failed parse keeps the call waiting, so a later event can still supply a
                    // value within the five seconds.
                    isgetdate = false;
                    return;
                }
                
                decValues /= 1000m;
                // The flag stays true until the next GetData resets it, so the polling loop
                // returns on its next check.
                isgetdate = true;
            }
            else
            {
                isbusy = false;
                // This message is kept only for the timeout case; a later valid event still
                // produces a value.
                retmsgs = "超时,未取到数据！";
            }
        }
    }
}
