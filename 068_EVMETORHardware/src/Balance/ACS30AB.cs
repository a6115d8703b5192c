/*
 * Waits up to 5 s for a weight line the scale sends on its own; nothing is written to the port.
 * GetData pauses 900 ms, attaches the DataReceived handler, and then checks isgetdate in a loop
 * with no pause. The handler parses each chunk separately and sets decValues and isgetdate once
 * one chunk holds a complete value.
 */
using System;
using System.IO.Ports;
using System.Threading;

namespace EVMETOR.Hardware.Balance
{
    /// <summary>
    /// 大华 ACS-30-Ab
    /// </summary>
    public class ACS30AB : BalanceBase
    {
        string retmsgs = "";
        public override string GetName()
        {
            return "ACS-30-Ab大华计价秤";
        }

        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            decValues = default(decimal);
            retmsgs = "";
            isgetdate = false;
            isbusy = false;

            decValue = default(decimal);
            retmsg = "";
            DateTime beginDt = DateTime.Now;
            // The pause comes before the handler is attached, so it only delays the start of the 5
            // s wait.
            Thread.Sleep(900);
            _portCom.DataReceived += new SerialDataReceivedEventHandler(_portCom_DataReceived);
            try
            {
                var d = DateTime.Now;
                while ((DateTime.Now - d).TotalSeconds < 5)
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

        private decimal decValues;
        private bool isgetdate;
        private bool isbusy;
        void _portCom_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (isbusy)
            {
                return;
            }
            string str = _portCom.ReadExisting();
            byte[] sendhz = new byte[2] { 0x0a, 0x0d };
            // Each chunk is judged alone. It needs at least 22 characters and room for five
            // characters after the LF CR pair, so a value split across two chunks is not joined.
            if (str.Length >= 22 && str.IndexOf(System.Text.Encoding.ASCII.GetString(sendhz)) >= 0 && str.IndexOf(System.Text.Encoding.ASCII.GetString(sendhz)) + 7 <= str.Length)
            {
                // Example: with the pair at index 10 the slice covers 12 to 16. " 1234" trims to
                // "1234" and becomes 1.234 after the division.
                str = str.Substring(str.IndexOf(System.Text.Encoding.ASCII.GetString(sendhz))+2, 5).Trim();

                if (!decimal.TryParse(str, out decValues))
                {
                    retmsgs = "未知数据！" + str;
                    isgetdate = false;
                    return;
                }
                decValues /= 1000;
                isgetdate = true;
                return;
            }
            // A rejected chunk does not stop later chunks from being read during the same call.
            isbusy = false;
            retmsgs = "超时,未取到数据！";
        }




    }
}
