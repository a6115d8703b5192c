/*
 * Reads a weight from a serial scale by sending a one-byte request and waiting for a reply that
 * holds a two-byte delimiter. GetData resets the shared fields, attaches the DataReceived handler,
 * writes the request, sleeps ResponseTime and then polls isgetdate for up to five seconds. The
 * handler runs on the port's event thread and collects text in bufs. It parses the five characters
 * after the delimiter, divides them by 1000, and sets isgetdate and isbusy. GetData detaches the
 * handler in finally, so replies are only seen while a call is waiting.
 */
using System;
using System.Text;
using System.Threading;
using System.IO.Ports;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.PricingScale.Base;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.SystemParm;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.PricingScale.Scale
{
    public class ACS15Ab : BalanceBase
    {
        /// <summary>
        /// Weight parsed by the handler; it is copied to the caller only after isgetdate turns
        /// true.
        /// </summary>
        private decimal decValues = 0m;
        private bool isgetdate = false;
        private bool isbusy = false;
        /// <summary>
        /// Collects reply chunks across DataReceived events, so a frame split over several reads
        /// can still be found.
        /// </summary>
        private string bufs = "";

        private string retmsgs = "";
        public ACS15Ab()
        {

        }

        public override string GetName()
        {
            return "大华ACS-15A-b";
        }

        public override bool GetData(ref decimal decValue, ref string retmsg, ref bool durableFlag)
        {
           
            // durableFlag is never changed after this, so every return reports a stable reading.
            durableFlag = true;
            decValues = 0m;
            retmsgs = "";
            isgetdate = false;
            isbusy = false;
            bufs = "";
            decValue = 0m;
            retmsg = "";
            DateTime tmBybegin = DateTime.Now;

            byte[] bytePara = new byte[1] { 0x50 };
            // The handler is attached before the write so that a quick reply is not missed.
            _portCom.DataReceived += new SerialDataReceivedEventHandler(_portCom_DataReceived);
            
            try
            {
                _portCom.Write(bytePara, 0, bytePara.Length);
                Thread.Sleep(ResponseTime);
                DateTime dd = DateTime.Now;
                // Polls until the flag is set or five seconds pass, so the longest wait is about
                // ResponseTime plus five seconds.
                while ((DateTime.Now - dd).TotalSeconds < 5)
                {
                    if (isgetdate)
                    {
                        decValue = decValues;
                        return true;
                    }
                }
                // On timeout the caller gets the last message the handler stored, or an empty
                // string if no chunk arrived.
                retmsg = retmsgs;
                return false;
            }
            finally
            {
                // Removing a new delegate instance works because delegates for the same method and
                // target compare equal.
                _portCom.DataReceived -= new SerialDataReceivedEventHandler(_portCom_DataReceived);
            }
        }
        private void _portCom_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Chunks are collected until a framed reply is parsed; later chunks are then ignored
            // until the next GetData resets the flag.
            if (isbusy)
            {
                return;
            }
            bufs += _portCom.ReadExisting();
            string dd = bufs;
            byte[] begin = new byte[2] { 10, 13 };            
            int intIndexBg = dd.IndexOf(System.Text.Encoding.ASCII.GetString(begin));
            // Needs seven characters from the delimiter's start: two for the delimiter and five
            // for the digits. Example: with the delimiter at index 0 of a 7-character buffer, 0+7
            // ≤ 7 passes and indexes 2 to 6 are read.
            if (dd.Length >= 7 && intIndexBg >= 0 && intIndexBg + 7 <= dd.Length)
            {
                dd = dd.Substring(intIndexBg+2, 5);
                if (!decimal.TryParse(dd, out decValues))
                {
                    retmsgs = "未知数据！" + dd;
                    // isbusy stays false, so later chunks keep being appended and the buffer is
                    // parsed again.
                    isgetdate = false;
                    return;
                }
               
                // Example: the digits 01250 parse to 1250, which becomes 1.25.
                decValues /=1000m;
                isgetdate = true;
                isbusy = true;
            }
            else
            {
                // The frame is still incomplete here; this message reaches the caller only if no
                // frame completes before the timeout.
                retmsgs = "超时,未取到数据！";
            }
        }
    }
}
