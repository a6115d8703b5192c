/*
 * Reads a weight from a scale on the shared serial port: GetData resets the shared fields,
 * attaches a DataReceived handler, then waits up to five seconds for the handler to set isgetdate.
 * The handler parses a five-character field after a line-feed/carriage-return pair and converts it
 * to decimal; the handler is detached on every exit.
 */
using System;
using System.Text;
using System.IO.Ports;

namespace EVMETOR.FOOD.Device.Balance
{
    /// <summary>
    /// 电子秤
    /// </summary>
    public class ACS30AB : BalanceBase
    {

        /// <summary>
        /// Written by the serial event handler and read by the waiting GetData loop.
        /// </summary>
        private string retmsgs = "";
        private decimal decValues = 0;
        private bool isgetdate = false;
        private bool isbusy = false;

        public override string GetName()
        {         

            return "ACS-30-Ab大华计价秤";
        }

        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            // Reset first so a weight or message from an earlier call is never returned.
            decValues = 0;
            retmsgs = "";
            isgetdate = false;
            isbusy = false;
            decValue = 0;
            retmsg = "";

            DateTime now = DateTime.Now;
            System.Threading.Thread.Sleep(900);
            // The 900 ms pause comes before subscribing, so the handler only sees data arriving
            // after it.
            _portCom.DataReceived += new SerialDataReceivedEventHandler(_portCom_DataReceived);            
            try
            {
                DateTime kn = DateTime.Now;
                // Busy-polls with no sleep until the handler flags a value or five seconds pass.
                while ((DateTime.Now - kn).TotalSeconds < 5)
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
                // Removal with a fresh delegate works because delegate equality compares target
                // and method.
                _portCom.DataReceived -= new SerialDataReceivedEventHandler(_portCom_DataReceived);
            }
        }

        private void _portCom_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // A rejected chunk does not stop later chunks from being read during the same call.
            if (isbusy) return;

            string text = _portCom.ReadExisting();
            byte[] mychar1 = new byte[] { 0x0A, 0x0D };

            // Example: separator at index 10 needs a length of at least 17 and reads characters 12
            // to 16.
            if (text.Length >= 22 && text.IndexOf(ASCIIEncoding.ASCII.GetString(mychar1)) >= 0 && text.IndexOf(ASCIIEncoding.ASCII.GetString(mychar1)) + 7 <= text.Length)
            {
                text = text.Substring(text.IndexOf(ASCIIEncoding.ASCII.GetString(mychar1)) + 2, 5).Trim();
                if (!decimal.TryParse(text, out decValues))
                {
                    retmsgs = "未知数据！"+text; isgetdate = false; return;
                }
                // Example: "01234" parses to 1234, stored as 1.234.
                decValues = decValues / 1000;
                isgetdate = true;
            }
            else
            {
                isbusy = false;
                retmsgs = "超时,未取到数据！";
            }
        }
    }
}
